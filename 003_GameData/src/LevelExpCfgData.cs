// Thrift-generated form, written from its callers: experience of one level
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Holds one long, a map from sbyte to long, and a string. The long is always written; the map and
/// the string are written only when non-null.
/// </summary>
public class LevelExpCfgData : TBase
{
  public long player_exp_ = 0;
  public Map<sbyte, long> servant_exp_ = new Map<sbyte, long>(0);
  public string event_str_ = "";

  public LevelExpCfgData() {
  }

  public LevelExpCfgData(LevelExpCfgData src) {
    Clone(src);
  }

  /// <summary>
  /// The map values are longs, so copying entry by entry gives a map independent of src's.
  /// event_str_ shares the same string, which cannot change in place.
  /// </summary>
  public void Clone(LevelExpCfgData src) {
    this.player_exp_ = src.player_exp_;
    if (src.servant_exp_ != null) {
      this.servant_exp_ = new Map<sbyte, long>(src.servant_exp_.Count);
      foreach (KeyValuePair<sbyte, long> _kv1 in src.servant_exp_) {
        this.servant_exp_[_kv1.Key] = _kv1.Value;
      }
    } else {
      this.servant_exp_ = null;
    }
    this.event_str_ = src.event_str_;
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
            player_exp_ = iprot.ReadI64();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Map) {
            // Replacing the map when field 2 arrives means that a Read into a reused instance
            // drops the entries it held before.
            servant_exp_ = new Map<sbyte, long>(0);
            TMap _map2 = iprot.ReadMapBegin();
            // Each entry is a byte key followed by an I64 value, matching the Byte and I64 types
            // Write puts in the map header; for a count of 3 the loop reads six values.
            for (int _i3 = 0; _i3 < _map2.Count; ++_i3) {
              sbyte _key4;
              long _val5;
              _key4 = iprot.ReadByte();
              _val5 = iprot.ReadI64();
              servant_exp_[_key4] = _val5;
            }
            iprot.ReadMapEnd();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.String) {
            event_str_ = iprot.ReadString();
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
    TStruct struc = new TStruct("LevelExpCfgData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "player_exp_";
    field.Type = TType.I64;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(player_exp_);
    oprot.WriteFieldEnd();
    if (servant_exp_ != null) {
      field.Name = "servant_exp_";
      field.Type = TType.Map;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteMapBegin(new TMap(TType.Byte, TType.I64, servant_exp_.Count));
      foreach (KeyValuePair<sbyte, long> _iter6 in servant_exp_) {
        oprot.WriteByte(_iter6.Key);
        oprot.WriteI64(_iter6.Value);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    // Skipped when null; the reader then keeps its own event_str_, which is an empty string on a
    // new instance.
    if (event_str_ != null) {
      field.Name = "event_str_";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(event_str_);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("LevelExpCfgData(");
    __sb.Append("player_exp_: ");
    __sb.Append(player_exp_);
    __sb.Append(",servant_exp_: ");
    // Cast to object so Append prints the map through the map's own ToString.
    __sb.Append((object)servant_exp_);
    __sb.Append(",event_str_: ");
    __sb.Append(event_str_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
