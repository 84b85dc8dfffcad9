// Thrift-generated form, written from its callers: hot activities
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Field id 1 maps a 32-bit integer key to a HotActivity.
/// </summary>
public class HotActivityCfgData : TBase
{
  public Map<int, HotActivity> data_ = new Map<int, HotActivity>(0);

  public HotActivityCfgData() {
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
            // Replacing the map before filling keeps a second read from merging with the first.
            data_ = new Map<int, HotActivity>(0);
            TMap _map1 = iprot.ReadMapBegin();
            for (int _i2 = 0; _i2 < _map1.Count; ++_i2)
            {
              int _key3;
              HotActivity _val4;
              // The key is read as I32, then a fresh HotActivity reads its nested struct; since
              // HotActivity stores no fields, each key ends up with an empty object.
              _key3 = iprot.ReadI32();
              _val4 = new HotActivity();
              _val4.Read(iprot);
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
    TStruct struc = new TStruct("HotActivityCfgData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null map leaves field 1 out, and a reader then keeps its constructed empty map.
    if (data_ != null) {
      field.Name = "data_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // The header gives I32 keys, Struct values and the count; each entry is its key then the
      // value's own Write, in the same order Read consumes them.
      oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, data_.Count));
      foreach (KeyValuePair<int, HotActivity> _iter5 in data_)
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
