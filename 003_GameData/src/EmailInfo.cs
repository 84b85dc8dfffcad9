// Thrift-generated form, written from its callers: one email
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Six fields: 64-bit email_id_ and received_time_, string subject_, signed bytes
/// contain_attachment_ and be_read_, and 32-bit get_attachment_.
/// </summary>
public class EmailInfo : TBase
{
  public long email_id_ = 0;
  /// <summary>
  /// Defaults to an empty string, so a new object reading a stream without field 2 never holds null
  /// here.
  /// </summary>
  public string subject_ = "";
  public long received_time_ = 0;
  public sbyte contain_attachment_ = 0;
  public sbyte be_read_ = 0;
  public int get_attachment_ = 0;

  public EmailInfo() {
  }

  public EmailInfo(EmailInfo src) {
    Clone(src);
  }

  /// <summary>
  /// .NET strings are immutable, so sharing the subject_ reference is harmless. Every other field
  /// is a value type, making the copy independent of src.
  /// </summary>
  public void Clone(EmailInfo src) {
    this.email_id_ = src.email_id_;
    this.subject_ = src.subject_;
    this.received_time_ = src.received_time_;
    this.contain_attachment_ = src.contain_attachment_;
    this.be_read_ = src.be_read_;
    this.get_attachment_ = src.get_attachment_;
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
      // Fields are matched by ID and expected type; anything unknown or mistyped is skipped whole.
      // Fields absent from the stream keep their current values, so reading into a reused object
      // can mix old and new data.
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
          // ReadString decodes the stream's string bytes; a field 2 sent as another type is
          // skipped and subject_ stays as it was.
          if (field.Type == TType.String) {
            subject_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I64) {
            received_time_ = iprot.ReadI64();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // contain_attachment_ and be_read_ are signed bytes, limited to -128..127, and are read as
        // sbyte.
        case 4:
          if (field.Type == TType.Byte) {
            contain_attachment_ = iprot.ReadByte();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.Byte) {
            be_read_ = iprot.ReadByte();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.I32) {
            get_attachment_ = iprot.ReadI32();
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

  /// <summary>
  /// Every field except subject_ is always written, even at 0. subject_ is written only when
  /// non-null; a freshly built reader then keeps its default empty string.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("EmailInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "email_id_";
    field.Type = TType.I64;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(email_id_);
    oprot.WriteFieldEnd();
    if (subject_ != null) {
      field.Name = "subject_";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(subject_);
      oprot.WriteFieldEnd();
    }
    // The same TField object is reused, so name, type and ID must all be set again before each
    // WriteFieldBegin.
    field.Name = "received_time_";
    field.Type = TType.I64;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(received_time_);
    oprot.WriteFieldEnd();
    field.Name = "contain_attachment_";
    field.Type = TType.Byte;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(contain_attachment_);
    oprot.WriteFieldEnd();
    field.Name = "be_read_";
    field.Type = TType.Byte;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(be_read_);
    oprot.WriteFieldEnd();
    field.Name = "get_attachment_";
    field.Type = TType.I32;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(get_attachment_);
    oprot.WriteFieldEnd();
    // Ends the field sequence; without it the reader's loop would not stop.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// A new object with email_id_ 7 prints EmailInfo(email_id_: 7,subject_: ,received_time_: 0,…).
  /// An empty or null subject_ leaves nothing after its label.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("EmailInfo(");
    __sb.Append("email_id_: ");
    __sb.Append(email_id_);
    __sb.Append(",subject_: ");
    __sb.Append(subject_);
    __sb.Append(",received_time_: ");
    __sb.Append(received_time_);
    __sb.Append(",contain_attachment_: ");
    __sb.Append(contain_attachment_);
    __sb.Append(",be_read_: ");
    __sb.Append(be_read_);
    __sb.Append(",get_attachment_: ");
    __sb.Append(get_attachment_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
