/*
 * Holds two 64-bit amounts, silver_ and gold_, that copy and serialize as Thrift fields 1 and 2;
 * DragonTowerRespawnData keeps one of these for each key. Both fields are always written, and Read
 * skips any other field ID.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// 重置场景花费
/// </summary>
public class RespawnExpendData : TBase
{

  public long silver_ = 0;
  public long gold_ = 0;

  public RespawnExpendData()
  {
  }

  public RespawnExpendData(RespawnExpendData src)
  {
    Clone(src);
  }

  public void Clone(RespawnExpendData src)
  {
    // A plain value copy of two longs; the result shares nothing with src.
    this.silver_ = src.silver_;
    this.gold_ = src.gold_;
  }

  public virtual void Read (TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          // Only I64 is accepted. A value sent as a narrower integer type is skipped, and the
          // previous amount stays.
          if (field.Type == TType.I64) {
            silver_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I64) {
            gold_ = iprot.ReadI64();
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
    TStruct struc = new TStruct("RespawnExpendData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "silver_";
    field.Type = TType.I64;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(silver_);
    oprot.WriteFieldEnd();
    field.Name = "gold_";
    field.Type = TType.I64;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(gold_);
    oprot.WriteFieldEnd();
    // The stop marker closes this nested struct, so an enclosing map read can move on to its next
    // key.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("RespawnExpendData(");
    __sb.Append("silver_: ");
    __sb.Append(silver_);
    __sb.Append(",gold_: ");
    __sb.Append(gold_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
