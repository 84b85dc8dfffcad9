// Thrift-generated form, written from its callers: one stage of a buff
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class BuffStageData : TBase
{
  /// <summary>
  /// Both strings start as "" and are written only when non-null, as fields 1 and 2.
  /// </summary>
  public string conditions_str_ = "";
  public string events_str_ = "";
  /// <summary>
  /// Int-to-int map sent as field 3. It starts empty, so a fresh object writes a map header with
  /// count 0 and no entries.
  /// </summary>
  public Map<int, int> effect_ids_ = new Map<int, int>(0);

  public BuffStageData() {
  }

  public BuffStageData(BuffStageData src) {
    Clone(src);
  }

  /// <summary>
  /// The two strings are shared, but the map is rebuilt entry by entry so that later edits to one
  /// object's map do not show in the other; a null map is kept as null.
  /// </summary>
  public void Clone(BuffStageData src) {
    this.conditions_str_ = src.conditions_str_;
    this.events_str_ = src.events_str_;
    if (src.effect_ids_ != null) {
      this.effect_ids_ = new Map<int, int>(src.effect_ids_.Count);
      foreach (KeyValuePair<int, int> _kv1 in src.effect_ids_) {
        // Entries are set through the indexer, so the copy holds the same keys and values as the
        // source. For example, {10:2, 11:5} becomes a second map {10:2, 11:5}.
        this.effect_ids_[_kv1.Key] = _kv1.Value;
      }
    } else {
      this.effect_ids_ = null;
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
          if (field.Type == TType.String) {
            conditions_str_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            events_str_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Map) {
            // A fresh map replaces the old one before filling, so keys left from an earlier Read
            // do not survive.
            effect_ids_ = new Map<int, int>(0);
            TMap _map2 = iprot.ReadMapBegin();
            for (int _i3 = 0; _i3 < _map2.Count; ++_i3) {
              int _key4;
              int _val5;
              // Key and value are read in the same order Write emits them, key first; reading them
              // the other way round would store values as keys.
              _key4 = iprot.ReadI32();
              _val5 = iprot.ReadI32();
              effect_ids_[_key4] = _val5;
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
    TStruct struc = new TStruct("BuffStageData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (conditions_str_ != null) {
      field.Name = "conditions_str_";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(conditions_str_);
      oprot.WriteFieldEnd();
    }
    if (events_str_ != null) {
      field.Name = "events_str_";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(events_str_);
      oprot.WriteFieldEnd();
    }
    if (effect_ids_ != null) {
      field.Name = "effect_ids_";
      field.Type = TType.Map;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      // The header gives key type, value type and entry count, and Read uses that count to know
      // how many pairs follow.
      oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, effect_ids_.Count));
      foreach (KeyValuePair<int, int> _iter6 in effect_ids_) {
        oprot.WriteI32(_iter6.Key);
        oprot.WriteI32(_iter6.Value);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("BuffStageData(");
    __sb.Append("conditions_str_: ");
    __sb.Append(conditions_str_);
    __sb.Append(",events_str_: ");
    __sb.Append(events_str_);
    __sb.Append(",effect_ids_: ");
    // The cast to object makes the map print through its own ToString.
    __sb.Append((object)effect_ids_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
