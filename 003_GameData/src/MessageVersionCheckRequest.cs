/*
 * Version check request holding one 32-bit version number, read from and written to a Thrift
 * protocol as field 1. Write always emits the number, and Read replaces it only when field 1
 * arrives as an i32.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using CoreSystem.Basis;

public class MessageVersionCheckRequest : TBase
{
  public int version_ = 0;

  public MessageVersionCheckRequest() {
  }

  public MessageVersionCheckRequest(MessageVersionCheckRequest src) {
    Clone(src);
  }

  public void Clone(MessageVersionCheckRequest src) {
    this.version_ = src.version_;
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
          if (field.Type == TType.I32) {
            // Any other type under id 1 is skipped, and version_ stays unchanged.
            version_ = iprot.ReadI32();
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
    TStruct struc = new TStruct("MessageVersionCheckRequest");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "version_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(version_);
    oprot.WriteFieldEnd();
    // The Stop marker ends the reader's loop; without it, a reader would take the following bytes
    // as further field headers.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MessageVersionCheckRequest(");
    __sb.Append("version_: ");
    __sb.Append(version_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
