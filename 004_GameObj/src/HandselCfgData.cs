// Thrift-generated form, written from its callers: servants handed on, per id
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// One map, field id 1, from a 16-bit key to a HandselServantCfgData, which itself maps 16-bit keys
/// to HandselServantData, so the table is two levels deep.
/// </summary>
public class HandselCfgData : TBase
{
  public Map<short, HandselServantCfgData> gain_servants_lib_ = new Map<short, HandselServantCfgData>(0);

  public HandselCfgData() {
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
            // The map is rebuilt from empty on each read instead of being merged into.
            gain_servants_lib_ = new Map<short, HandselServantCfgData>(0);
            TMap _map1 = iprot.ReadMapBegin();
            for (int _i2 = 0; _i2 < _map1.Count; ++_i2)
            {
              short _key3;
              HandselServantCfgData _val4;
              // Per entry the key comes first as I16, then a new value object reads its whole
              // nested struct, which must finish before the next key is read.
              _key3 = iprot.ReadI16();
              _val4 = new HandselServantCfgData();
              _val4.Read(iprot);
              gain_servants_lib_[_key3] = _val4;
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
    TStruct struc = new TStruct("HandselCfgData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null map drops field 1; a reader then keeps the empty map it was built with.
    if (gain_servants_lib_ != null) {
      field.Name = "gain_servants_lib_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // The header names I16 keys, Struct values and the entry count, matching the key-then-value
      // order the loop writes and Read expects.
      oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, gain_servants_lib_.Count));
      foreach (KeyValuePair<short, HandselServantCfgData> _iter5 in gain_servants_lib_)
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
