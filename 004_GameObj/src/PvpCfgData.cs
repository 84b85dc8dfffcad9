// Thrift-generated form, written from its callers: PvP settings table
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Three ints, three strings and one map, read and written by the fixed IDs 1 to 7; entries of the
/// map are PvpData structs.
/// </summary>
public class PvpCfgData : TBase
{
  /// <summary>
  /// The three int fields (IDs 1 to 3) are always written, even when 0, so a reader cannot tell an
  /// explicit 0 from a value never set.
  /// </summary>
  public int reward_item_classid_ = 0;
  public int left_time = 0;
  public int battle_point_decline = 0;
  /// <summary>
  /// The three string fields default to "" and are written only when non-null.
  /// </summary>
  public string point_stronger = "";
  public string point_weaker = "";
  public string point_equal = "";
  /// <summary>
  /// Keyed by a signed byte, so at most 256 distinct keys, from -128 to 127; the key goes over the
  /// wire with WriteByte and comes back with ReadByte.
  /// </summary>
  public Map<sbyte, PvpData> pvp_datas_ = new Map<sbyte, PvpData>(0);

  public PvpCfgData() {
  }

  /// <summary>
  /// Each case checks the wire type before reading; a field of the wrong type is skipped and keeps
  /// its earlier value, which on a fresh object is the initializer.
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
          if (field.Type == TType.I32) {
            reward_item_classid_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            left_time = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            battle_point_decline = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.String) {
            point_stronger = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.String) {
            point_weaker = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.String) {
            point_equal = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.Map) {
            // Replaced with a fresh map before reading, so entries from an earlier Read into this
            // object are not kept.
            pvp_datas_ = new Map<sbyte, PvpData>(0);
            TMap _map1 = iprot.ReadMapBegin();
            for (int _i2 = 0; _i2 < _map1.Count; ++_i2)
            {
              sbyte _key3;
              PvpData _val4;
              // The key is one byte, then the nested PvpData consumes its struct; Write emits each
              // pair in the same order.
              _key3 = iprot.ReadByte();
              _val4 = new PvpData();
              _val4.Read(iprot);
              pvp_datas_[_key3] = _val4;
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

  /// <summary>
  /// Fields go out in ID order 1 to 7: the int fields unconditionally, then the null-guarded string
  /// and map fields.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("PvpCfgData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "reward_item_classid_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(reward_item_classid_);
    oprot.WriteFieldEnd();
    field.Name = "left_time";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(left_time);
    oprot.WriteFieldEnd();
    field.Name = "battle_point_decline";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(battle_point_decline);
    oprot.WriteFieldEnd();
    // A null string is left out; on the reading side the field then stays "".
    if (point_stronger != null) {
      field.Name = "point_stronger";
      field.Type = TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(point_stronger);
      oprot.WriteFieldEnd();
    }
    if (point_weaker != null) {
      field.Name = "point_weaker";
      field.Type = TType.String;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(point_weaker);
      oprot.WriteFieldEnd();
    }
    if (point_equal != null) {
      field.Name = "point_equal";
      field.Type = TType.String;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(point_equal);
      oprot.WriteFieldEnd();
    }
    if (pvp_datas_ != null) {
      field.Name = "pvp_datas_";
      field.Type = TType.Map;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      // The header declares Byte keys and Struct values; the count given here must equal the
      // number of pairs the loop writes.
      oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, pvp_datas_.Count));
      foreach (KeyValuePair<sbyte, PvpData> _iter5 in pvp_datas_)
      {
        oprot.WriteByte(_iter5.Key);
        _iter5.Value.Write(oprot);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
