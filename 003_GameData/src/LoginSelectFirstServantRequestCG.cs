// Thrift-generated form, written from its callers: picks the first servant
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Request carrying two 64-bit ids and a 16-bit class id. All three are scalars, so Clone is a
/// plain field copy and Write emits every field.
/// </summary>
public class LoginSelectFirstServantRequestCG : TBase
{
  public long account_id_ = 0;
  public long player_id_ = 0;
  public short class_id_ = 0;

  public LoginSelectFirstServantRequestCG() {
  }

  public LoginSelectFirstServantRequestCG(LoginSelectFirstServantRequestCG src) {
    Clone(src);
  }

  public void Clone(LoginSelectFirstServantRequestCG src) {
    this.account_id_ = src.account_id_;
    this.player_id_ = src.player_id_;
    this.class_id_ = src.class_id_;
  }

  /// <summary>
  /// Reads field ids 1 to 3, each only when it has its expected type. A field missing from the
  /// stream keeps its current value, which is 0 for a new instance. Mismatched types and unknown
  /// ids are skipped.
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
        case 2:
          if (field.Type == TType.I64) {
            player_id_ = iprot.ReadI64();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I16) {
            class_id_ = iprot.ReadI16();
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
  /// Writes all three fields unconditionally in id order, then the Stop marker that ends the loop
  /// in Read. For example, account 5, player 7 and class 2 become i64 5, i64 7, i16 2, then Stop.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("LoginSelectFirstServantRequestCG");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "account_id_";
    field.Type = TType.I64;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(account_id_);
    oprot.WriteFieldEnd();
    field.Name = "player_id_";
    field.Type = TType.I64;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(player_id_);
    oprot.WriteFieldEnd();
    field.Name = "class_id_";
    field.Type = TType.I16;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(class_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Gives a one-line debug form such as LoginSelectFirstServantRequestCG(account_id_:
  /// 5,player_id_: 7,class_id_: 2).
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("LoginSelectFirstServantRequestCG(");
    __sb.Append("account_id_: ");
    __sb.Append(account_id_);
    __sb.Append(",player_id_: ");
    __sb.Append(player_id_);
    __sb.Append(",class_id_: ");
    __sb.Append(class_id_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
