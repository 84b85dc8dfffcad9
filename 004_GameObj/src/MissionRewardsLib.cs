// Thrift-generated form, written from its callers: mission reward pools
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class MissionRewardsLib : TBase
{
  /// <summary>
  /// Pools are keyed by a 16-bit signed id (-32768 to 32767); the map starts empty, so a message
  /// without field 1 leaves an empty map rather than null.
  /// </summary>
  public Map<short, MissionRewardPool> datas_ = new Map<short, MissionRewardPool>(0);

  public MissionRewardsLib() {
  }

  /// <summary>
  /// Field 1 is accepted only when its wire type is Map; another type under ID 1, or any other ID,
  /// is skipped and datas_ keeps its current value.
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
            // A fresh map replaces the old one before filling, so reading into a reused object
            // drops the earlier pools instead of merging with them.
            datas_ = new Map<short, MissionRewardPool>(0);
            TMap _map1 = iprot.ReadMapBegin();
            // Reads exactly the count from the map header; a count of 0 leaves the new map empty.
            for (int _i2 = 0; _i2 < _map1.Count; ++_i2)
            {
              short _key3;
              MissionRewardPool _val4;
              // The key comes first, then the nested pool consumes its own struct from the same
              // stream; this order mirrors Write and cannot be swapped.
              _key3 = iprot.ReadI16();
              _val4 = new MissionRewardPool();
              _val4.Read(iprot);
              datas_[_key3] = _val4;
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
    TStruct struc = new TStruct("MissionRewardsLib");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null map is left out entirely, and a reader then keeps its empty initializer.
    if (datas_ != null) {
      field.Name = "datas_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // The header declares I16 keys, Struct values and the count, which must equal the number of
      // pairs the loop then writes.
      oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, datas_.Count));
      foreach (KeyValuePair<short, MissionRewardPool> _iter5 in datas_)
      {
        oprot.WriteI16(_iter5.Key);
        _iter5.Value.Write(oprot);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
