/*
 * Carries one short result code as Thrift field 1 of type I16. Write always emits it, followed by
 * the stop marker; Read takes it back only when it arrives as I16 and skips anything else; Clone
 * copies it from another instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using CoreSystem.Basis;

public class LoginDeletePlayerResponeGC : TBase
{
  public short result_ = (short)0;

  public LoginDeletePlayerResponeGC() {
  }

  public LoginDeletePlayerResponeGC(LoginDeletePlayerResponeGC src) {
    Clone(src);
  }

  public void Clone(LoginDeletePlayerResponeGC src) {
    this.result_ = src.result_;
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
          // A result sent with any other wire type is skipped, which leaves result_ at its current
          // value, 0 on a new instance.
          if (field.Type == TType.I16) {
            result_ = iprot.ReadI16();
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
  /// With a single value field there is no null case, so the output is always the same field
  /// header, two bytes of value under I16, and the stop marker.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("LoginDeletePlayerResponeGC");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "result_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(result_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("LoginDeletePlayerResponeGC(");
    __sb.Append("result_: ");
    __sb.Append(result_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
