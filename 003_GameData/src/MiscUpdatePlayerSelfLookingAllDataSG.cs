// Thrift-generated form, written from its callers: the player's own values
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class MiscUpdatePlayerSelfLookingAllDataSG : TBase
{
  /// <summary>
  /// Two byte-keyed tables, split by value width: 64-bit values here and 16-bit values in
  /// short_data_. Both start empty, not null.
  /// </summary>
  public Map<sbyte, long> long_data_ = new Map<sbyte, long>(0);
  public Map<sbyte, short> short_data_ = new Map<sbyte, short>(0);

  public MiscUpdatePlayerSelfLookingAllDataSG() {
  }

  public MiscUpdatePlayerSelfLookingAllDataSG(MiscUpdatePlayerSelfLookingAllDataSG src) {
    Clone(src);
  }

  /// <summary>
  /// Copies each map entry by entry into a new map sized to the source count. The values are plain
  /// numbers, so the maps end up fully independent. A null source map leaves this one null.
  /// </summary>
  public void Clone(MiscUpdatePlayerSelfLookingAllDataSG src) {
    if (src.long_data_ != null) {
      this.long_data_ = new Map<sbyte, long>(src.long_data_.Count);
      foreach (KeyValuePair<sbyte, long> _kv1 in src.long_data_) {
        this.long_data_[_kv1.Key] = _kv1.Value;
      }
    } else {
      this.long_data_ = null;
    }
    if (src.short_data_ != null) {
      this.short_data_ = new Map<sbyte, short>(src.short_data_.Count);
      foreach (KeyValuePair<sbyte, short> _kv2 in src.short_data_) {
        this.short_data_[_kv2.Key] = _kv2.Value;
      }
    } else {
      this.short_data_ = null;
    }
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
          // Replaces long_data_ with a new map and reads count pairs of byte key and I64 value. A
          // field of another type is skipped and the old map is kept.
          if (field.Type == TType.Map) {
            long_data_ = new Map<sbyte, long>(0);
            TMap _map3 = iprot.ReadMapBegin();
            for (int _i4 = 0; _i4 < _map3.Count; ++_i4) {
              sbyte _key5;
              long _val6;
              _key5 = iprot.ReadByte();
              _val6 = iprot.ReadI64();
              long_data_[_key5] = _val6;
            }
            iprot.ReadMapEnd();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Map) {
            // Same pattern as field 1 but with I16 values. The two maps are independent, so the
            // same key may appear in both.
            short_data_ = new Map<sbyte, short>(0);
            TMap _map7 = iprot.ReadMapBegin();
            for (int _i8 = 0; _i8 < _map7.Count; ++_i8) {
              sbyte _key9;
              short _val10;
              _key9 = iprot.ReadByte();
              _val10 = iprot.ReadI16();
              short_data_[_key9] = _val10;
            }
            iprot.ReadMapEnd();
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
    TStruct struc = new TStruct("MiscUpdatePlayerSelfLookingAllDataSG");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // Each map is written only when non-null. An empty map still goes out as a header with count
    // 0.
    if (long_data_ != null) {
      field.Name = "long_data_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // The header declares key type Byte, value type I64 and the count, which must equal the
      // number of pairs written after it. For example, {1: 500, 4: -2} writes header (Byte, I64,
      // 2), then 1, 500, 4, -2 in the map's enumeration order.
      oprot.WriteMapBegin(new TMap(TType.Byte, TType.I64, long_data_.Count));
      foreach (KeyValuePair<sbyte, long> _iter11 in long_data_) {
        oprot.WriteByte(_iter11.Key);
        oprot.WriteI64(_iter11.Value);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    if (short_data_ != null) {
      field.Name = "short_data_";
      field.Type = TType.Map;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // Same layout with I16 values, so each value must fit in -32768 to 32767, which the short
      // type already enforces.
      oprot.WriteMapBegin(new TMap(TType.Byte, TType.I16, short_data_.Count));
      foreach (KeyValuePair<sbyte, short> _iter12 in short_data_) {
        oprot.WriteByte(_iter12.Key);
        oprot.WriteI16(_iter12.Value);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MiscUpdatePlayerSelfLookingAllDataSG(");
    __sb.Append("long_data_: ");
    __sb.Append((object)long_data_);
    __sb.Append(",short_data_: ");
    __sb.Append((object)short_data_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
