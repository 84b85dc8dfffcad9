// Thrift-generated form, written from its callers: creates a player
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Sends an account ID, an sbyte job_ and a name_ as fields 1 to 3; name_ is the only one written
/// conditionally.
/// </summary>
public class LoginCreatePlayerRequestCG : TBase
{
  public long account_id_ = 0;
  public sbyte job_ = 0;
  public string name_ = "";

  public LoginCreatePlayerRequestCG() {
  }

  public LoginCreatePlayerRequestCG(LoginCreatePlayerRequestCG src) {
    Clone(src);
  }

  /// <summary>
  /// Copies all three fields; name_ ends up sharing the same string object, which is immutable.
  /// </summary>
  public void Clone(LoginCreatePlayerRequestCG src) {
    this.account_id_ = src.account_id_;
    this.job_ = src.job_;
    this.name_ = src.name_;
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
            account_id_ = iprot.ReadI64();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          // job_ must arrive as a Thrift Byte. Its sbyte range is -128 to 127, and a value sent as
          // I16 or I32 is skipped instead of narrowed.
          if (field.Type == TType.Byte) {
            job_ = iprot.ReadByte();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.String) {
            name_ = iprot.ReadString();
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
    TStruct struc = new TStruct("LoginCreatePlayerRequestCG");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "account_id_";
    field.Type = TType.I64;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(account_id_);
    oprot.WriteFieldEnd();
    field.Name = "job_";
    field.Type = TType.Byte;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(job_);
    oprot.WriteFieldEnd();
    // A null name_ is left out. The reader then keeps its own name_, which is an empty string on a
    // new instance, so null and empty cannot be told apart after a round trip.
    if (name_ != null) {
      field.Name = "name_";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(name_);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("LoginCreatePlayerRequestCG(");
    __sb.Append("account_id_: ");
    __sb.Append(account_id_);
    __sb.Append(",job_: ");
    __sb.Append(job_);
    __sb.Append(",name_: ");
    __sb.Append(name_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
