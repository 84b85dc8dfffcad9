// Thrift-generated form, written from its callers: an email's body
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Holds an email id (field 1, I64), its text (field 2, string) and an EmailAttachment struct
/// (field 3). The receiver matches each field by id and type.
/// </summary>
public class GetEmailInfoBodyDataRsp : TBase
{
  public long email_id_ = 0;
  public string email_text_ = "";
  public EmailAttachment attachment_data_ = new EmailAttachment();

  public GetEmailInfoBodyDataRsp() {
  }

  public GetEmailInfoBodyDataRsp(GetEmailInfoBodyDataRsp src) {
    Clone(src);
  }

  public void Clone(GetEmailInfoBodyDataRsp src) {
    this.email_id_ = src.email_id_;
    this.email_text_ = src.email_text_;
    // The attachment is deep-copied through EmailAttachment's copy constructor, so the two objects
    // do not share it. The text string is shared, which is harmless because strings cannot change.
    this.attachment_data_ = src.attachment_data_ == null ? null : new EmailAttachment(src.attachment_data_);
  }

  public virtual void Read(TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I64) {
            email_id_ = iprot.ReadI64();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            email_text_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          // A fresh EmailAttachment is made before its Read is handed the nested struct, so
          // nothing from an earlier attachment survives.
          if (field.Type == TType.Struct) {
            attachment_data_ = new EmailAttachment();
            attachment_data_.Read(iprot);
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default:
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("GetEmailInfoBodyDataRsp");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "email_id_";
    field.Type = TType.I64;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(email_id_);
    oprot.WriteFieldEnd();
    // Only the id is written unconditionally. Text and attachment are left out when null; for
    // example, a body with null text writes fields 1 and 3 only.
    if (email_text_ != null) {
      field.Name = "email_text_";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(email_text_);
      oprot.WriteFieldEnd();
    }
    if (attachment_data_ != null) {
      field.Name = "attachment_data_";
      field.Type = TType.Struct;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      attachment_data_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("GetEmailInfoBodyDataRsp(");
    __sb.Append("email_id_: ");
    __sb.Append(email_id_);
    __sb.Append(",email_text_: ");
    __sb.Append(email_text_);
    __sb.Append(",attachment_data_: ");
    // The cast to object makes Append call the attachment's own ToString. A null attachment adds
    // nothing after the label.
    __sb.Append((object)attachment_data_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
