/*
 * Holds three numbers, index_ and type_ as shorts and value_ as an int, and converts them to and
 * from a Thrift protocol as fields 1, 2 and 3; ItemBuyCondition reads, writes and clones these as
 * the elements of its condition list.
 */
using System;
using System.Text;
using Thrift.Protocol;
public class ItemBuyConditionData : TBase
{
  public short index_ = 0;
  public short type_ = 0;
  public int value_ = 0;

  public ItemBuyConditionData()
  {
  }

  public ItemBuyConditionData(ItemBuyConditionData src)
  {
    this.Clone(src);
  }

  /// <summary>
  /// All three fields are value types, so field-by-field assignment gives a copy that shares
  /// nothing with src.
  /// </summary>
  public void Clone(ItemBuyConditionData src)
  {
    this.index_ = src.index_;
    this.type_ = src.type_;
    this.value_ = src.value_;
  }

  public virtual void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField tfield = iprot.ReadFieldBegin();
      if (tfield.Type == Thrift.Protocol.TType.Stop)
      {
        break;
      }
      // Each field is read only when its ID and wire type match (1 and 2 as I16, 3 as I32);
      // anything else is skipped, so a mismatched field leaves the old value in place.
      switch (tfield.ID)
      {
        case 1:
          if (tfield.Type == Thrift.Protocol.TType.I16)
          {
            this.index_ = iprot.ReadI16();
          }
          else
          {
            TProtocolUtil.Skip(iprot, tfield.Type);
          }
          break;
        case 2:
          if (tfield.Type == Thrift.Protocol.TType.I16)
          {
            this.type_ = iprot.ReadI16();
          }
          else
          {
            TProtocolUtil.Skip(iprot, tfield.Type);
          }
          break;
        case 3:
          if (tfield.Type == Thrift.Protocol.TType.I32)
          {
            this.value_ = iprot.ReadI32();
          }
          else
          {
            TProtocolUtil.Skip(iprot, tfield.Type);
          }
          break;
        default:
          TProtocolUtil.Skip(iprot, tfield.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot)
  {
    TStruct structure = new TStruct("ItemBuyConditionData");
    oprot.WriteStructBegin(structure);
    // All three fields are written unconditionally in ID order; for example index_ 1, type_ 2,
    // value_ 500 becomes I16 1, I16 2, I32 500 between field headers, then Stop.
    TField field = default(TField);
    field.Name = "index_";
    field.Type = Thrift.Protocol.TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(this.index_);
    oprot.WriteFieldEnd();
    field.Name = "type_";
    field.Type = Thrift.Protocol.TType.I16;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(this.type_);
    oprot.WriteFieldEnd();
    field.Name = "value_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.value_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString()
  {
    StringBuilder sb = new StringBuilder("ItemBuyConditionData(");
    sb.Append("index_: ");
    sb.Append(this.index_);
    sb.Append(",type_: ");
    sb.Append(this.type_);
    sb.Append(",value_: ");
    sb.Append(this.value_);
    sb.Append(")");
    return sb.ToString();
  }
}
