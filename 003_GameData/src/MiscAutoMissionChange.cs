// Thrift-generated form, written from its callers: mission limit changes
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Holds two change maps keyed by 16-bit ids: one maps to mission-limit records, the other to plain
/// 16-bit values. Each map can be null on its own; Write omits a null map and Clone reproduces it
/// as null.
/// </summary>
public class MiscAutoMissionChange : TBase
{
  public Map<short, MissionLimit> mission_limit_changes_ = new Map<short, MissionLimit>(0);
  public Map<short, short> mission_reset_limit_changes_ = new Map<short, short>(0);

  public MiscAutoMissionChange() {
  }

  public MiscAutoMissionChange(MiscAutoMissionChange src) {
    Clone(src);
  }

  /// <summary>
  /// The limit map gets a new MissionLimit for each non-null value through the copy constructor.
  /// Null values stay null.
  /// </summary>
  public void Clone(MiscAutoMissionChange src) {
    if (src.mission_limit_changes_ != null) {
      this.mission_limit_changes_ = new Map<short, MissionLimit>(src.mission_limit_changes_.Count);
      foreach (KeyValuePair<short, MissionLimit> _kv1 in src.mission_limit_changes_) {
        this.mission_limit_changes_[_kv1.Key] = _kv1.Value == null ? null : new MissionLimit(_kv1.Value);
      }
    } else {
      this.mission_limit_changes_ = null;
    }
    if (src.mission_reset_limit_changes_ != null) {
      // The reset map copies its short values directly, since they are value types.
      this.mission_reset_limit_changes_ = new Map<short, short>(src.mission_reset_limit_changes_.Count);
      foreach (KeyValuePair<short, short> _kv2 in src.mission_reset_limit_changes_) {
        this.mission_reset_limit_changes_[_kv2.Key] = _kv2.Value;
      }
    } else {
      this.mission_reset_limit_changes_ = null;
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
          if (field.Type == TType.Map) {
            // Replaced with a new map when field 1 arrives, so keys from a previous state don't
            // remain.
            mission_limit_changes_ = new Map<short, MissionLimit>(0);
            TMap _map3 = iprot.ReadMapBegin();
            for (int _i4 = 0; _i4 < _map3.Count; ++_i4) {
              short _key5;
              MissionLimit _val6;
              _key5 = iprot.ReadI16();
              _val6 = new MissionLimit();
              // Each value body is read right after its key, matching Write's key-then-value
              // order.
              _val6.Read(iprot);
              mission_limit_changes_[_key5] = _val6;
            }
            iprot.ReadMapEnd();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Map) {
            // Same replace-then-fill pattern as field 1, but each value is a bare i16 read
            // straight after its key.
            mission_reset_limit_changes_ = new Map<short, short>(0);
            TMap _map7 = iprot.ReadMapBegin();
            for (int _i8 = 0; _i8 < _map7.Count; ++_i8) {
              short _key9;
              short _val10;
              _key9 = iprot.ReadI16();
              _val10 = iprot.ReadI16();
              mission_reset_limit_changes_[_key9] = _val10;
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
    TStruct struc = new TStruct("MiscAutoMissionChange");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // Each map is written only when non-null; if both are null, the struct holds only the Stop
    // marker.
    if (mission_limit_changes_ != null) {
      field.Name = "mission_limit_changes_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, mission_limit_changes_.Count));
      foreach (KeyValuePair<short, MissionLimit> _iter11 in mission_limit_changes_) {
        oprot.WriteI16(_iter11.Key);
        _iter11.Value.Write(oprot);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    if (mission_reset_limit_changes_ != null) {
      field.Name = "mission_reset_limit_changes_";
      field.Type = TType.Map;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // The header declares i16 keys, i16 values and the entry count. For example, {3: 1, 8: 2}
      // enumerated in that order writes count 2, then 3, 1, 8, 2.
      oprot.WriteMapBegin(new TMap(TType.I16, TType.I16, mission_reset_limit_changes_.Count));
      foreach (KeyValuePair<short, short> _iter12 in mission_reset_limit_changes_) {
        oprot.WriteI16(_iter12.Key);
        oprot.WriteI16(_iter12.Value);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MiscAutoMissionChange(");
    __sb.Append("mission_limit_changes_: ");
    // Both maps are appended as objects through their own ToString.
    __sb.Append((object)mission_limit_changes_);
    __sb.Append(",mission_reset_limit_changes_: ");
    __sb.Append((object)mission_reset_limit_changes_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
