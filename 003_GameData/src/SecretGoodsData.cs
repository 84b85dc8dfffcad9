// Thrift-generated form, written from its callers: one mystery shop good
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Describes one goods entry as Thrift fields 1 to 5: a commodity id, a count, a price, a
/// half-state value and a buy-times limit.
/// </summary>
public class SecretGoodsData : TBase
{
  public int commodity_id_ = 0;
  public int count_ = 0;
  public int price_ = 0;
  public int half_state_ = 0;
  /// <summary>
  /// An sbyte on the wire as a Thrift byte, so the limit ranges from -128 to 127.
  /// </summary>
  public sbyte buy_times_limit_ = 0;

  public SecretGoodsData() {
  }

  public SecretGoodsData(SecretGoodsData src) {
    Clone(src);
  }

  /// <summary>
  /// All five fields are value types, so the copy is complete and shares no state with src.
  /// </summary>
  public void Clone(SecretGoodsData src) {
    this.commodity_id_ = src.commodity_id_;
    this.count_ = src.count_;
    this.price_ = src.price_;
    this.half_state_ = src.half_state_;
    this.buy_times_limit_ = src.buy_times_limit_;
  }

  /// <summary>
  /// Read leaves any field missing from the input at its earlier value, so a reused instance can
  /// mix data from two messages.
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
        // Ids 1 to 5 here must match the ids Write assigns. Reordering the fields in the class
        // doesn't matter, but changing an id does.
        case 1:
          if (field.Type == TType.I32) {
            commodity_id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            count_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            price_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            half_state_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 5 must arrive as a byte. An i32 limit from a peer is skipped, and buy_times_limit_
        // stays unchanged.
        case 5:
          if (field.Type == TType.Byte) {
            buy_times_limit_ = iprot.ReadByte();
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
  /// All five fields are written in id order, zeros included, and then Stop. Ids and types must
  /// stay in step with Read and with the peer.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("SecretGoodsData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "commodity_id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(commodity_id_);
    oprot.WriteFieldEnd();
    field.Name = "count_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(count_);
    oprot.WriteFieldEnd();
    field.Name = "price_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(price_);
    oprot.WriteFieldEnd();
    field.Name = "half_state_";
    field.Type = TType.I32;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(half_state_);
    oprot.WriteFieldEnd();
    field.Name = "buy_times_limit_";
    field.Type = TType.Byte;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(buy_times_limit_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// For example, commodity 101, count 2, price 50, half_state 0 and limit 1 print as
  /// "SecretGoodsData(commodity_id_: 101,count_: 2,price_: 50,half_state_: 0,buy_times_limit_: 1)".
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("SecretGoodsData(");
    __sb.Append("commodity_id_: ");
    __sb.Append(commodity_id_);
    __sb.Append(",count_: ");
    __sb.Append(count_);
    __sb.Append(",price_: ");
    __sb.Append(price_);
    __sb.Append(",half_state_: ");
    __sb.Append(half_state_);
    __sb.Append(",buy_times_limit_: ");
    __sb.Append(buy_times_limit_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
