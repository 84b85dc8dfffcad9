// Thrift-generated form, written from its callers: item resource paths
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class ItemResCfg : TBase
{
  /// <summary>
  /// Maps a 32-bit id to a string; Write omits the field when this is null, and a reader then keeps
  /// its empty default.
  /// </summary>
  public Map<int, string> res_map_ = new Map<int, string>(0);

  public ItemResCfg() {
  }

  /// <summary>
  /// Fields are matched by ID and type, and anything else is skipped. Field 1 replaces res_map_
  /// with a new map rather than adding to it.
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
          if (field.Type == TType.Map) {
            res_map_ = new Map<int, string>(0);
            TMap _map1 = iprot.ReadMapBegin();
            for (int _i2 = 0; _i2 < _map1.Count; ++_i2)
            {
              int _key3;
              string _val4;
              _key3 = iprot.ReadI32();
              // Values are read inline as strings, with no nested struct, so each entry is just a
              // key followed by a string.
              _val4 = iprot.ReadString();
              res_map_[_key3] = _val4;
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
    TStruct struc = new TStruct("ItemResCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (res_map_ != null) {
      field.Name = "res_map_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // Declares I32 keys, String values and the count. Read relies on that count, so the foreach
      // must write exactly that many pairs.
      oprot.WriteMapBegin(new TMap(TType.I32, TType.String, res_map_.Count));
      foreach (KeyValuePair<int, string> _iter5 in res_map_)
      {
        oprot.WriteI32(_iter5.Key);
        oprot.WriteString(_iter5.Value);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
