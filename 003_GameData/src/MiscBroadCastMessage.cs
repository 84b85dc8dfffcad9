// Thrift-generated form, written from its callers: a broadcast message
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Carries one text message as Thrift string field 1.
/// </summary>
public class MiscBroadCastMessage : TBase
{
  public string msg_ = "";

  public MiscBroadCastMessage() {
  }

  public MiscBroadCastMessage(MiscBroadCastMessage src) {
    Clone(src);
  }

  public void Clone(MiscBroadCastMessage src) {
    // Strings are immutable, so sharing the reference with src still gives an independent copy.
    this.msg_ = src.msg_;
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
          if (field.Type == TType.String) {
            // Only a string-typed field 1 replaces msg_; otherwise the previous text remains.
            msg_ = iprot.ReadString();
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
    TStruct struc = new TStruct("MiscBroadCastMessage");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null msg_ is omitted from the stream, and a reader then keeps whatever msg_ it held
    // before.
    if (msg_ != null) {
      field.Name = "msg_";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(msg_);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MiscBroadCastMessage(");
    __sb.Append("msg_: ");
    __sb.Append(msg_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
