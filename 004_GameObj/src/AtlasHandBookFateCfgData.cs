// Thrift-generated form, written from its callers: handbook fates by item type, then item id
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class AtlasHandBookFateCfgData : TBase
{
  /// <summary>
  /// Two levels: an sbyte key selects an inner map, and that map keys fates by int.
  /// </summary>
  public Map<sbyte, Map<int, AtlasHandBookFate>> data_ = new Map<sbyte, Map<int, AtlasHandBookFate>>(0);

  public AtlasHandBookFateCfgData() {
  }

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
          if (field.Type == TType.Map) {
            // The outer map is replaced on read. For each outer entry, Read takes a byte key and
            // then a whole inner map, whose values are nested fate structs read in place.
            data_ = new Map<sbyte, Map<int, AtlasHandBookFate>>(0);
            TMap _map1 = iprot.ReadMapBegin();
            for (int _i2 = 0; _i2 < _map1.Count; ++_i2)
            {
              sbyte _key3;
              Map<int, AtlasHandBookFate> _val4;
              _key3 = iprot.ReadByte();
              // Each outer key gets its own new inner map, filled from its own map header count.
              _val4 = new Map<int, AtlasHandBookFate>(0);
              TMap _map5 = iprot.ReadMapBegin();
              for (int _i6 = 0; _i6 < _map5.Count; ++_i6)
              {
                int _key7;
                AtlasHandBookFate _val8;
                _key7 = iprot.ReadI32();
                _val8 = new AtlasHandBookFate();
                _val8.Read(iprot);
                _val4[_key7] = _val8;
              }
              iprot.ReadMapEnd();
              data_[_key3] = _val4;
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
    TStruct struc = new TStruct("AtlasHandBookFateCfgData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // The field is left out when data_ is null. The reader then keeps its empty default map.
    if (data_ != null) {
      field.Name = "data_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // For example, {1: {100: fate}} writes an outer header (Byte, Map, 1), byte 1, an inner
      // header (I32, Struct, 1), I32 100, the fate struct, the inner end and then the outer end.
      oprot.WriteMapBegin(new TMap(TType.Byte, TType.Map, data_.Count));
      foreach (KeyValuePair<sbyte, Map<int, AtlasHandBookFate>> _iter9 in data_)
      {
        oprot.WriteByte(_iter9.Key);
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, _iter9.Value.Count));
        foreach (KeyValuePair<int, AtlasHandBookFate> _iter10 in _iter9.Value)
        {
          oprot.WriteI32(_iter10.Key);
          _iter10.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
