// Thrift-generated form, written from its callers: double split reward pool
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Holds SplitDoubleReward entries keyed by int under field ID 1, sent as a map of I32 keys to
/// struct values. The header name written is the same string as the C# field name.
/// </summary>
public class SplitDoubleRewardPoolData : TBase
{
  /// <summary>
  /// Starts empty and non-null, so Write sends a map header with count 0 on a new instance instead
  /// of omitting the field.
  /// </summary>
  public Map<int, SplitDoubleReward> double_rewrad_pool_ = new Map<int, SplitDoubleReward>(0);

  public SplitDoubleRewardPoolData() {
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
            // Each Read starts from a new map, so a second Read with two pairs yields exactly
            // those two keys, not the union with earlier ones.
            double_rewrad_pool_ = new Map<int, SplitDoubleReward>(0);
            TMap _map1 = iprot.ReadMapBegin();
            for (int _i2 = 0; _i2 < _map1.Count; ++_i2)
            {
              int _key3;
              SplitDoubleReward _val4;
              // The key is read before its value struct; swapping these would misread the stream,
              // because Write emits the key first and then the value.
              _key3 = iprot.ReadI32();
              _val4 = new SplitDoubleReward();
              _val4.Read(iprot);
              double_rewrad_pool_[_key3] = _val4;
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
    TStruct struc = new TStruct("SplitDoubleRewardPoolData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null map skips the field; otherwise the count in TMap is taken from the map before any
    // entry is written.
    if (double_rewrad_pool_ != null) {
      field.Name = "double_rewrad_pool_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, double_rewrad_pool_.Count));
      foreach (KeyValuePair<int, SplitDoubleReward> _iter5 in double_rewrad_pool_)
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
