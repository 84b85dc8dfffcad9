// Thrift-generated form, written from its callers: pvp result
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Holds a winner id (i64, field 1) and a Map from long keys to PvpPlayerRewardInfo (field 2).
/// </summary>
public class ScenePvpOver : TBase
{
  public long winner_id_ = 0;
  /// <summary>
  /// Starts as an empty Map, so by default Write sends a map of size 0.
  /// </summary>
  public Map<long, PvpPlayerRewardInfo> pvp_rewards_ = new Map<long, PvpPlayerRewardInfo>(0);

  public ScenePvpOver() {
  }

  public ScenePvpOver(ScenePvpOver src) {
    Clone(src);
  }

  /// <summary>
  /// Builds a new Map, passing src's Count, and fills it key by key with a new PvpPlayerRewardInfo
  /// made through the copying constructor for each value. Null values and a null map stay null.
  /// </summary>
  public void Clone(ScenePvpOver src) {
    this.winner_id_ = src.winner_id_;
    if (src.pvp_rewards_ != null) {
      this.pvp_rewards_ = new Map<long, PvpPlayerRewardInfo>(src.pvp_rewards_.Count);
      foreach (KeyValuePair<long, PvpPlayerRewardInfo> _kv1 in src.pvp_rewards_) {
        this.pvp_rewards_[_kv1.Key] = _kv1.Value == null ? null : new PvpPlayerRewardInfo(_kv1.Value);
      }
    } else {
      this.pvp_rewards_ = null;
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
          if (field.Type == TType.I64) {
            winner_id_ = iprot.ReadI64();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Map) {
            // Any previous map is replaced, so entries from an earlier message are dropped.
            pvp_rewards_ = new Map<long, PvpPlayerRewardInfo>(0);
            TMap _map2 = iprot.ReadMapBegin();
            // Each entry on the wire is an i64 key directly followed by the value struct. The loop
            // reads them in that order exactly TMap.Count times.
            for (int _i3 = 0; _i3 < _map2.Count; ++_i3) {
              long _key4;
              PvpPlayerRewardInfo _val5;
              _key4 = iprot.ReadI64();
              _val5 = new PvpPlayerRewardInfo();
              _val5.Read(iprot);
              pvp_rewards_[_key4] = _val5;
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
    TStruct struc = new TStruct("ScenePvpOver");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "winner_id_";
    field.Type = TType.I64;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(winner_id_);
    oprot.WriteFieldEnd();
    if (pvp_rewards_ != null) {
      field.Name = "pvp_rewards_";
      field.Type = TType.Map;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // The map header names key type I64, value type Struct and the entry count. The reader's
      // loop depends on that count matching the entries that follow.
      oprot.WriteMapBegin(new TMap(TType.I64, TType.Struct, pvp_rewards_.Count));
      foreach (KeyValuePair<long, PvpPlayerRewardInfo> _iter6 in pvp_rewards_) {
        oprot.WriteI64(_iter6.Key);
        _iter6.Value.Write(oprot);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("ScenePvpOver(");
    __sb.Append("winner_id_: ");
    __sb.Append(winner_id_);
    __sb.Append(",pvp_rewards_: ");
    // Passed as object, so Append uses the map's own ToString.
    __sb.Append((object)pvp_rewards_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
