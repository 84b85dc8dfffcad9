// Thrift-generated form, written from its callers: item table
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class ItemCfg : TBase
{
  /// <summary>
  /// Keyed by a 32-bit id and filled by Read; Write omits the field entirely when this is null.
  /// </summary>
  public Map<int, ItemCfgData> item_datas_ = new Map<int, ItemCfgData>(0);

  public ItemCfg() {
  }

  /// <summary>
  /// Loops until the Stop marker and dispatches on field ID, so input order does not matter.
  /// Unknown IDs are skipped, as is field 1 when it arrives with a non-map type, and in those cases
  /// item_datas_ keeps whatever it held.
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
            // The map is replaced, not merged, so entries from an earlier Read are dropped.
            item_datas_ = new Map<int, ItemCfgData>(0);
            TMap _map1 = iprot.ReadMapBegin();
            for (int _i2 = 0; _i2 < _map1.Count; ++_i2)
            {
              int _key3;
              ItemCfgData _val4;
              _key3 = iprot.ReadI32();
              _val4 = new ItemCfgData();
              _val4.Read(iprot);
              item_datas_[_key3] = _val4;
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
    TStruct struc = new TStruct("ItemCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (item_datas_ != null) {
      field.Name = "item_datas_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // The header carries the count that Read will loop over; for two entries the stream is key,
      // struct, key, struct. Every value must be non-null, since Value.Write is called on it.
      oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, item_datas_.Count));
      foreach (KeyValuePair<int, ItemCfgData> _iter5 in item_datas_)
      {
        oprot.WriteI32(_iter5.Key);
        _iter5.Value.Write(oprot);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
