// Thrift-generated form, written from its callers: inheritance by grade, then quality
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class ServantInheritanceCfg : TBase
{
  /// <summary>
  /// Two-level lookup: the outer sbyte key selects an inner map, whose sbyte key selects one
  /// ServantInheritanceData. Both key levels travel as Thrift bytes, so keys are limited to -128
  /// through 127.
  /// </summary>
  public Map<sbyte, Map<sbyte, ServantInheritanceData>> servant_inheritance_ = new Map<sbyte, Map<sbyte, ServantInheritanceData>>(0);

  public ServantInheritanceCfg() {
  }

  public ServantInheritanceCfg(ServantInheritanceCfg src) {
    Clone(src);
  }

  /// <summary>
  /// Deep copy: new outer and inner maps and a new ServantInheritanceData per entry via its copy
  /// constructor, so editing the clone never touches src. A null outer map, null inner maps and
  /// null leaf entries are kept as null.
  /// </summary>
  public void Clone(ServantInheritanceCfg src) {
    if (src.servant_inheritance_ != null) {
      this.servant_inheritance_ = new Map<sbyte, Map<sbyte, ServantInheritanceData>>(src.servant_inheritance_.Count);
      foreach (KeyValuePair<sbyte, Map<sbyte, ServantInheritanceData>> _kv1 in src.servant_inheritance_) {
        Map<sbyte, ServantInheritanceData> _val2 = new Map<sbyte, ServantInheritanceData>();
        if (_kv1.Value != null) {
          _val2 = new Map<sbyte, ServantInheritanceData>(_kv1.Value.Count);
          foreach (KeyValuePair<sbyte, ServantInheritanceData> _kv3 in _kv1.Value) {
            _val2[_kv3.Key] = _kv3.Value == null ? null : new ServantInheritanceData(_kv3.Value);
          }
        } else {
          _val2 = null;
        }
        this.servant_inheritance_[_kv1.Key] = _val2;
      }
    } else {
      this.servant_inheritance_ = null;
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
            // A present field replaces the whole map instead of merging into the existing one, so
            // entries held before Read are dropped.
            servant_inheritance_ = new Map<sbyte, Map<sbyte, ServantInheritanceData>>(0);
            TMap _map4 = iprot.ReadMapBegin();
            // Nested maps are read depth-first: for each outer entry, the byte key, then the
            // complete inner map with its own begin and end markers, then the next outer entry.
            // Example: {1: {2: data}} reads byte 1, an inner header with count 1, byte 2, the
            // struct, the inner end, then the outer end.
            for (int _i5 = 0; _i5 < _map4.Count; ++_i5) {
              sbyte _key6;
              Map<sbyte, ServantInheritanceData> _val7;
              _key6 = iprot.ReadByte();
              _val7 = new Map<sbyte, ServantInheritanceData>(0);
              TMap _map8 = iprot.ReadMapBegin();
              for (int _i9 = 0; _i9 < _map8.Count; ++_i9) {
                sbyte _key10;
                ServantInheritanceData _val11;
                _key10 = iprot.ReadByte();
                _val11 = new ServantInheritanceData();
                // Each leaf struct reads itself from the same protocol, consuming exactly its own
                // fields up to its stop marker.
                _val11.Read(iprot);
                _val7[_key10] = _val11;
              }
              iprot.ReadMapEnd();
              servant_inheritance_[_key6] = _val7;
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
    TStruct struc = new TStruct("ServantInheritanceCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (servant_inheritance_ != null) {
      field.Name = "servant_inheritance_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // The outer header declares byte keys and map values with the outer count; each inner header
      // below declares byte keys and struct values, mirroring what Read expects.
      oprot.WriteMapBegin(new TMap(TType.Byte, TType.Map, servant_inheritance_.Count));
      foreach (KeyValuePair<sbyte, Map<sbyte, ServantInheritanceData>> _iter12 in servant_inheritance_) {
        oprot.WriteByte(_iter12.Key);
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, _iter12.Value.Count));
        foreach (KeyValuePair<sbyte, ServantInheritanceData> _iter13 in _iter12.Value) {
          oprot.WriteByte(_iter13.Key);
          _iter13.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("ServantInheritanceCfg(");
    __sb.Append("servant_inheritance_: ");
    __sb.Append((object)servant_inheritance_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
