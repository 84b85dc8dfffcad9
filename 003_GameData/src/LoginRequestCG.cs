/*
 * Carries login data for Thrift: an int platform ID, three strings and a bool, as fields 1 to 5.
 * Write always sends the int and the bool, and sends each string only when it is non-null. Read
 * fills the fields back from a stream, taking each only with its expected wire type, and stops at
 * the stop marker; Clone copies every field from another instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using CoreSystem.Basis;

public class LoginRequestCG : TBase
{
  public int platform_id_ = 0;
  public string account_name_ = "";
  public string account_password_ = "";
  public string device_model_ = "";
  public bool is_relogin_ = false;

  public LoginRequestCG() {
  }

  public LoginRequestCG(LoginRequestCG src) {
    Clone(src);
  }

  /// <summary>
  /// Every field is a value type or an immutable string, so plain assignment gives a full copy.
  /// </summary>
  public void Clone(LoginRequestCG src) {
    this.platform_id_ = src.platform_id_;
    this.account_name_ = src.account_name_;
    this.account_password_ = src.account_password_;
    this.device_model_ = src.device_model_;
    this.is_relogin_ = src.is_relogin_;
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
            platform_id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            account_name_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.String) {
            account_password_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.String) {
            device_model_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          // The bool must arrive as a Thrift Bool. A 0 or 1 sent as an integer type is skipped,
          // and is_relogin_ keeps its value, false on a new instance.
          if (field.Type == TType.Bool) {
            is_relogin_ = iprot.ReadBool();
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
    TStruct struc = new TStruct("LoginRequestCG");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "platform_id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(platform_id_);
    oprot.WriteFieldEnd();
    // Each of the three strings is checked on its own, so any mix of them may be missing from the
    // stream; for each missing one, a reader keeps its current value.
    if (account_name_ != null) {
      field.Name = "account_name_";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(account_name_);
      oprot.WriteFieldEnd();
    }
    if (account_password_ != null) {
      field.Name = "account_password_";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(account_password_);
      oprot.WriteFieldEnd();
    }
    if (device_model_ != null) {
      field.Name = "device_model_";
      field.Type = TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(device_model_);
      oprot.WriteFieldEnd();
    }
    // Written even when false, so the reader always gets an explicit value for field 5.
    field.Name = "is_relogin_";
    field.Type = TType.Bool;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteBool(is_relogin_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("LoginRequestCG(");
    __sb.Append("platform_id_: ");
    __sb.Append(platform_id_);
    __sb.Append(",account_name_: ");
    __sb.Append(account_name_);
    __sb.Append(",account_password_: ");
    __sb.Append(account_password_);
    __sb.Append(",device_model_: ");
    __sb.Append(device_model_);
    __sb.Append(",is_relogin_: ");
    __sb.Append(is_relogin_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
