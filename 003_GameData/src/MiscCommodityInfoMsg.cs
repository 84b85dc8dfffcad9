/*
 * Carries a player id, an update time and a list of SecretGoodsData, serialized through a Thrift
 * protocol. Read and Write handle the two integers directly and hand each list element to
 * SecretGoodsData's own Read or Write, so nested structs sit inline inside the list. Clone makes a
 * deep copy: it creates a fresh SecretGoodsData for each source element and clones into it. As a
 * result, later changes to the source list or its elements do not reach the copy.
 */
using System;
using System.Collections.Generic;

public class MiscCommodityInfoMsg : Thrift.Protocol.TBase
{
  public long player_id_ = 0;
  public long update_time_ = 0;
  /// <summary>
  /// The list starts empty, not null; Write leaves out field 3 only when this is null.
  /// </summary>
  public System.Collections.Generic.List<SecretGoodsData> commodity_data_ = new System.Collections.Generic.List<SecretGoodsData>();

  public MiscCommodityInfoMsg()
  {
  }

  public MiscCommodityInfoMsg(MiscCommodityInfoMsg src)
  {
    Clone(src);
  }

  public void Clone(MiscCommodityInfoMsg src)
  {
    this.player_id_ = src.player_id_;
    this.update_time_ = src.update_time_;
    // Clear must come before setting Capacity, because List throws ArgumentOutOfRangeException
    // when Capacity is set below Count; e.g. cloning a 2-item source into a 5-item list would fail
    // without it.
    this.commodity_data_.Clear();
    this.commodity_data_.Capacity = src.commodity_data_.Count;
    for (int _i174 = 0; _i174 < src.commodity_data_.Count; ++_i174)
    {
      // A new element per entry keeps the copy independent of the items in src.
      SecretGoodsData _item175 = new SecretGoodsData();
      _item175.Clone(src.commodity_data_[_i174]);
      this.commodity_data_.Add(_item175);
    }
  }

  public virtual void Read(Thrift.Protocol.TProtocol iprot)
  {
    Thrift.Protocol.TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == Thrift.Protocol.TType.I64) {
            this.player_id_ = iprot.ReadI64();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.I64) {
            this.update_time_ = iprot.ReadI64();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == Thrift.Protocol.TType.List) {
            {
              // The list is replaced, not appended to, so reading into a reused instance, or
              // meeting field 3 twice, leaves only the last list read.
              this.commodity_data_.Clear();
              Thrift.Protocol.TList _list176 = iprot.ReadListBegin();
              // Presizing to the declared count avoids regrowth while adding; elements are then
              // read as nested structs in stream order.
              this.commodity_data_.Capacity = _list176.Count;
              for (int _i177 = 0; _i177 < _list176.Count; ++_i177)
              {
                SecretGoodsData _elem178 = new SecretGoodsData();
                _elem178.Read(iprot);
                this.commodity_data_.Add(_elem178);
              }
              iprot.ReadListEnd();
            }
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MiscCommodityInfoMsg");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "player_id_";
    field.Type = Thrift.Protocol.TType.I64;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(player_id_);
    oprot.WriteFieldEnd();
    field.Name = "update_time_";
    field.Type = Thrift.Protocol.TType.I64;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(update_time_);
    oprot.WriteFieldEnd();
    // When commodity_data_ is null, the whole field is omitted, and a reader then keeps whatever
    // list it already held.
    if (commodity_data_ != null) {
      field.Name = "commodity_data_";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      {
        // The header states the element type Struct and the count up front, so the count must
        // equal the number of elements written after it.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, commodity_data_.Count));
        foreach (SecretGoodsData _iter179 in commodity_data_)
        {
          _iter179.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("MiscCommodityInfoMsg(");
    __sb.Append("player_id_: ");
    __sb.Append(player_id_);
    __sb.Append(",update_time_: ");
    __sb.Append(update_time_);
    __sb.Append(",commodity_data_: ");
    __sb.Append(commodity_data_);
    __sb.Append(")");
    return __sb.ToString();
  }
}
