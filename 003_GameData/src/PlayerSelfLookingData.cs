// Thrift-generated form, written from its callers: the player's money
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Two signed 64-bit amounts under field IDs 1 and 2. Both are always written. If a read lacks one
/// of them, or gets it with a type other than I64, that amount keeps its current value.
/// </summary>
public class PlayerSelfLookingData : TBase
{
  public long silver_money_ = 0;
  public long gold_money_ = 0;

  public PlayerSelfLookingData() {
  }

  public PlayerSelfLookingData(PlayerSelfLookingData src) {
    Clone(src);
  }

  /// <summary>
  /// Plain value copy; nothing is shared with src.
  /// </summary>
  public void Clone(PlayerSelfLookingData src) {
    this.silver_money_ = src.silver_money_;
    this.gold_money_ = src.gold_money_;
  }

  /// <summary>
  /// Read does not reset fields first. Reading into a reused object keeps the old amount for any
  /// field the stream leaves out, while a fresh object gives 0.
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
          // The type check guards against a mismatched sender. An I32 sent as field 1 is skipped
          // whole instead of being read as an I64, which would misalign the rest of the stream.
          if (field.Type == TType.I64) {
            silver_money_ = iprot.ReadI64();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I64) {
            gold_money_ = iprot.ReadI64();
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
    TStruct struc = new TStruct("PlayerSelfLookingData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "silver_money_";
    field.Type = TType.I64;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(silver_money_);
    oprot.WriteFieldEnd();
    field.Name = "gold_money_";
    field.Type = TType.I64;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(gold_money_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("PlayerSelfLookingData(");
    __sb.Append("silver_money_: ");
    __sb.Append(silver_money_);
    __sb.Append(",gold_money_: ");
    __sb.Append(gold_money_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
