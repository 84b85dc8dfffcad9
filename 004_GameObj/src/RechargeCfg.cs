// Thrift-generated form, written from its callers: recharge table (month cards and gold packs)
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class RechargeCfg : TBase
{
  /// <summary>
  /// The two maps share the value type RechargeCfgData and the 16-bit key type but are separate key
  /// spaces, so one key may appear in both.
  /// </summary>
  public Map<short, RechargeCfgData> recharge_card_map_ = new Map<short, RechargeCfgData>(0);
  public Map<short, RechargeCfgData> recharge_good_map_ = new Map<short, RechargeCfgData>(0);

  public RechargeCfg() {
  }

  /// <summary>
  /// ID 1 fills recharge_card_map_ and ID 2 fills recharge_good_map_; each is accepted only as a
  /// Map and otherwise skipped, leaving that map untouched.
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
            // Replaced before filling, so a reused object does not keep cards from an earlier
            // Read.
            recharge_card_map_ = new Map<short, RechargeCfgData>(0);
            TMap _map1 = iprot.ReadMapBegin();
            for (int _i2 = 0; _i2 < _map1.Count; ++_i2)
            {
              short _key3;
              RechargeCfgData _val4;
              // The key is read first, then the nested RechargeCfgData consumes its struct; the
              // same order is used in Write.
              _key3 = iprot.ReadI16();
              _val4 = new RechargeCfgData();
              _val4.Read(iprot);
              recharge_card_map_[_key3] = _val4;
            }
            iprot.ReadMapEnd();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Map) {
            // Handled like field 1 but into its own map; a message may carry either field, both,
            // or neither.
            recharge_good_map_ = new Map<short, RechargeCfgData>(0);
            TMap _map5 = iprot.ReadMapBegin();
            for (int _i6 = 0; _i6 < _map5.Count; ++_i6)
            {
              short _key7;
              RechargeCfgData _val8;
              _key7 = iprot.ReadI16();
              _val8 = new RechargeCfgData();
              _val8.Read(iprot);
              recharge_good_map_[_key7] = _val8;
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
    TStruct struc = new TStruct("RechargeCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // Each map is written only when non-null; if one is absent the reader keeps its empty
    // initializer.
    if (recharge_card_map_ != null) {
      field.Name = "recharge_card_map_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // The header's I16 key type, Struct value type and count must match the pairs written below.
      oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, recharge_card_map_.Count));
      foreach (KeyValuePair<short, RechargeCfgData> _iter9 in recharge_card_map_)
      {
        oprot.WriteI16(_iter9.Key);
        _iter9.Value.Write(oprot);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    // Written after field 1, keeping ascending ID order.
    if (recharge_good_map_ != null) {
      field.Name = "recharge_good_map_";
      field.Type = TType.Map;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, recharge_good_map_.Count));
      foreach (KeyValuePair<short, RechargeCfgData> _iter10 in recharge_good_map_)
      {
        oprot.WriteI16(_iter10.Key);
        _iter10.Value.Write(oprot);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
