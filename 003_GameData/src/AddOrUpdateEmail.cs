// Thrift-generated form, written from its callers: a new or changed email
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class AddOrUpdateEmail : TBase
{
  /// <summary>
  /// Starts as an empty EmailInfo rather than null, so a fresh instance writes field 1 even before
  /// anything is assigned.
  /// </summary>
  public EmailInfo email_info_ = new EmailInfo();

  public AddOrUpdateEmail() {
  }

  public AddOrUpdateEmail(AddOrUpdateEmail src) {
    Clone(src);
  }

  public void Clone(AddOrUpdateEmail src) {
    // A new EmailInfo is built from the source's through its copy constructor, so email_info_ is
    // never the same object as src's; a null source email stays null.
    this.email_info_ = src.email_info_ == null ? null : new EmailInfo(src.email_info_);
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
          if (field.Type == TType.Struct) {
            // A fresh EmailInfo is made before reading, so an object another holder took from
            // email_info_ earlier is left untouched.
            email_info_ = new EmailInfo();
            email_info_.Read(iprot);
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
    TStruct struc = new TStruct("AddOrUpdateEmail");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // When email_info_ is null, field 1 is omitted. A reader's fresh object then keeps its default
    // empty EmailInfo, not null.
    if (email_info_ != null) {
      field.Name = "email_info_";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      email_info_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("AddOrUpdateEmail(");
    __sb.Append("email_info_: ");
    __sb.Append((object)email_info_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
