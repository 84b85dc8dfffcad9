// Thrift-generated form, written from its callers: fight point weight per attribute
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class AttributeMarkCfg : TBase
{
  /// <summary>
  /// Keyed by an sbyte attribute id. Each value is a nested AttributeMarkData.
  /// </summary>
  public Map<sbyte, AttributeMarkData> attribute_mark_map = new Map<sbyte, AttributeMarkData>(0);

  public AttributeMarkCfg() {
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
            // A fresh map replaces the old one. Each entry is then read as a byte key followed by
            // a struct read in place.
            attribute_mark_map = new Map<sbyte, AttributeMarkData>(0);
            TMap _map1 = iprot.ReadMapBegin();
            for (int _i2 = 0; _i2 < _map1.Count; ++_i2)
            {
              sbyte _key3;
              AttributeMarkData _val4;
              _key3 = iprot.ReadByte();
              _val4 = new AttributeMarkData();
              _val4.Read(iprot);
              attribute_mark_map[_key3] = _val4;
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
    TStruct struc = new TStruct("AttributeMarkCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // The map field is left out when it is null. The header declares Byte keys, Struct values and
    // the entry count that the reader loops on.
    if (attribute_mark_map != null) {
      field.Name = "attribute_mark_map";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, attribute_mark_map.Count));
      foreach (KeyValuePair<sbyte, AttributeMarkData> _iter5 in attribute_mark_map)
      {
        oprot.WriteByte(_iter5.Key);
        // Each value writes itself right after its key, which is the same order in which Read
        // takes them back.
        _iter5.Value.Write(oprot);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
