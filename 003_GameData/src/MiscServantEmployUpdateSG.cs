// Thrift-generated form, written from its callers: servant employ update
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class MiscServantEmployUpdateSG : TBase
{
  /// <summary>
  /// Maps a signed byte key to a list of 16-bit values. It starts empty rather than null, so Write
  /// sends field 1 even when there are no entries, as a map with count 0.
  /// </summary>
  public Map<sbyte, List<short>> servant_map_ = new Map<sbyte, List<short>>(0);
  public long update_time_ = 0;

  public MiscServantEmployUpdateSG() {
  }

  public MiscServantEmployUpdateSG(MiscServantEmployUpdateSG src) {
    Clone(src);
  }

  /// <summary>
  /// Builds a fresh map sized to the source count and copies each list element by element, so later
  /// edits to one object's lists do not show in the other. A null map, or a null list value in the
  /// source, is kept as null.
  /// </summary>
  public void Clone(MiscServantEmployUpdateSG src) {
    if (src.servant_map_ != null) {
      this.servant_map_ = new Map<sbyte, List<short>>(src.servant_map_.Count);
      foreach (KeyValuePair<sbyte, List<short>> _kv1 in src.servant_map_) {
        List<short> _val2 = new List<short>();
        if (_kv1.Value != null) {
          _val2 = new List<short>();
          foreach (short _e3 in _kv1.Value) {
            _val2.Add(_e3);
          }
        } else {
          _val2 = null;
        }
        this.servant_map_[_kv1.Key] = _val2;
      }
    } else {
      this.servant_map_ = null;
    }
    this.update_time_ = src.update_time_;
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
            // The map is replaced before reading, so entries from an earlier state are dropped
            // rather than merged. Each entry is a byte key followed by a list header and that many
            // 16-bit values, stored by key through the indexer.
            servant_map_ = new Map<sbyte, List<short>>(0);
            TMap _map4 = iprot.ReadMapBegin();
            for (int _i5 = 0; _i5 < _map4.Count; ++_i5) {
              sbyte _key6;
              List<short> _val7;
              _key6 = iprot.ReadByte();
              _val7 = new List<short>();
              TList _list8 = iprot.ReadListBegin();
              for (int _i9 = 0; _i9 < _list8.Count; ++_i9) {
                short _elem10;
                _elem10 = iprot.ReadI16();
                _val7.Add(_elem10);
              }
              iprot.ReadListEnd();
              servant_map_[_key6] = _val7;
            }
            iprot.ReadMapEnd();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I64) {
            // Only a 64-bit field is accepted; nothing here interprets its unit.
            update_time_ = iprot.ReadI64();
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
    TStruct struc = new TStruct("MiscServantEmployUpdateSG");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (servant_map_ != null) {
      field.Name = "servant_map_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // For example, {2: [10, 11]} writes a map header (Byte, List, 1), then byte 2, then a list
      // header (I16, 2), then 10 and 11.
      oprot.WriteMapBegin(new TMap(TType.Byte, TType.List, servant_map_.Count));
      foreach (KeyValuePair<sbyte, List<short>> _iter11 in servant_map_) {
        oprot.WriteByte(_iter11.Key);
        oprot.WriteListBegin(new TList(TType.I16, _iter11.Value.Count));
        foreach (short _iter12 in _iter11.Value) {
          oprot.WriteI16(_iter12);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    // update_time_ is always written, 0 included. It follows the map, so the fields go out as 1
    // then 2.
    field.Name = "update_time_";
    field.Type = TType.I64;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(update_time_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MiscServantEmployUpdateSG(");
    __sb.Append("servant_map_: ");
    // The map is appended through its own ToString; a null map appends nothing.
    __sb.Append((object)servant_map_);
    __sb.Append(",update_time_: ");
    __sb.Append(update_time_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
