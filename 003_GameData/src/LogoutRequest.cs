// Thrift-generated form, written from its callers: logs out
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Single-field request carrying a 64-bit account id. Field id 1 is the only one Read accepts, and
/// every other id is skipped.
/// </summary>
public class LogoutRequest : TBase
{
  public long account_id_ = 0;

  public LogoutRequest() {
  }

  public LogoutRequest(LogoutRequest src) {
    Clone(src);
  }

  public void Clone(LogoutRequest src) {
    this.account_id_ = src.account_id_;
  }

  /// <summary>
  /// If the stream has no i64 field 1, account_id_ keeps its current value, which is 0 for a new
  /// instance.
  /// </summary>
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
        default:
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("LogoutRequest");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "account_id_";
    field.Type = TType.I64;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    // Written unconditionally, so a zero id still appears on the wire as field 1.
    oprot.WriteI64(account_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("LogoutRequest(");
    __sb.Append("account_id_: ");
    __sb.Append(account_id_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
