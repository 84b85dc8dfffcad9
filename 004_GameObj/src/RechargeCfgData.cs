// Thrift-generated form, written from its callers: one recharge offer
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class RechargeCfgData : TBase
{
  /// <summary>
  /// A 16-bit signed id, -32768 to 32767; it is a field of its own, separate from the key under
  /// which RechargeCfg stores this entry, and nothing here checks that the two agree.
  /// </summary>
  public short id_ = 0;
  /// <summary>
  /// Signed byte, -128 to 127, carried with ReadByte and WriteByte.
  /// </summary>
  public sbyte type_ = 0;
  /// <summary>
  /// price_, discount_ and volume_ are plain 32-bit ints, always written; nothing here derives one
  /// from another.
  /// </summary>
  public int price_ = 0;
  public int discount_ = 0;
  public int volume_ = 0;
  /// <summary>
  /// Key and value are both primitives, so each entry is read inline with no nested struct: one
  /// byte, then one 16-bit value.
  /// </summary>
  public Map<sbyte, short> extra_data_ = new Map<sbyte, short>(0);
  /// <summary>
  /// List of nested RechargeLimitReward structs, kept in wire order.
  /// </summary>
  public List<RechargeLimitReward> limit_reward_ = new List<RechargeLimitReward>();

  public RechargeCfgData() {
  }

  /// <summary>
  /// Fields 1 to 7 are matched by ID and checked by wire type; a mismatch is skipped and that field
  /// keeps what it held.
  /// </summary>
  public virtual void Read(TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true) {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      switch (field.ID) {
        case 1:
          if (field.Type == TType.I16) {
            id_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Byte) {
            type_ = iprot.ReadByte();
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
            discount_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I32) {
            volume_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.Map) {
            // A new map replaces the old one, so keys from an earlier Read do not survive.
            extra_data_ = new Map<sbyte, short>(0);
            TMap _map1 = iprot.ReadMapBegin();
            for (int _i2 = 0; _i2 < _map1.Count; ++_i2)
            {
              sbyte _key3;
              short _val4;
              // Byte key first, then the I16 value, the same order Write uses.
              _key3 = iprot.ReadByte();
              _val4 = iprot.ReadI16();
              extra_data_[_key3] = _val4;
            }
            iprot.ReadMapEnd();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.List) {
            // The list is rebuilt from scratch on each read of field 7, then filled element by
            // element.
            limit_reward_ = new List<RechargeLimitReward>();
            TList _list5 = iprot.ReadListBegin();
            for (int _i6 = 0; _i6 < _list5.Count; ++_i6)
            {
              RechargeLimitReward _elem7;
              _elem7 = new RechargeLimitReward();
              _elem7.Read(iprot);
              limit_reward_.Add(_elem7);
            }
            iprot.ReadListEnd();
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
  /// The five value fields are written unconditionally in ID order; the map and list after them are
  /// skipped when null.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("RechargeCfgData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "id_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(id_);
    oprot.WriteFieldEnd();
    field.Name = "type_";
    field.Type = TType.Byte;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(type_);
    oprot.WriteFieldEnd();
    field.Name = "price_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(price_);
    oprot.WriteFieldEnd();
    field.Name = "discount_";
    field.Type = TType.I32;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(discount_);
    oprot.WriteFieldEnd();
    field.Name = "volume_";
    field.Type = TType.I32;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(volume_);
    oprot.WriteFieldEnd();
    if (extra_data_ != null) {
      field.Name = "extra_data_";
      field.Type = TType.Map;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      // The header declares Byte keys and I16 values, matching the WriteByte and WriteI16 pair in
      // the loop.
      oprot.WriteMapBegin(new TMap(TType.Byte, TType.I16, extra_data_.Count));
      foreach (KeyValuePair<sbyte, short> _iter8 in extra_data_)
      {
        oprot.WriteByte(_iter8.Key);
        oprot.WriteI16(_iter8.Value);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    if (limit_reward_ != null) {
      field.Name = "limit_reward_";
      field.Type = TType.List;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      // Struct element type and count precede the elements, so the count must equal the number
      // written.
      oprot.WriteListBegin(new TList(TType.Struct, limit_reward_.Count));
      foreach (RechargeLimitReward _iter9 in limit_reward_)
      {
        _iter9.Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
