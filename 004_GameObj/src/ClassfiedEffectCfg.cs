// Thrift-generated form, written from its callers: classified effects per servant class id
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Serialises one field: a map from i32 keys to ClassfiedEffects structs. Each value is read and
/// written by its own Read and Write, nested inside this map.
/// </summary>
public class ClassfiedEffectCfg : TBase
{
  /// <summary>
  /// Read replaces this map when field 1 arrives as a map, dropping earlier entries; a missing
  /// field keeps the current map. A null map is left out by Write.
  /// </summary>
  public Map<int, ClassfiedEffects> effects_ = new Map<int, ClassfiedEffects>(0);

  public ClassfiedEffectCfg() {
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
            effects_ = new Map<int, ClassfiedEffects>(0);
            TMap _map1 = iprot.ReadMapBegin();
            for (int _i2 = 0; _i2 < _map1.Count; ++_i2)
            {
              int _key3;
              ClassfiedEffects _val4;
              // The key comes first. A fresh ClassfiedEffects then reads its whole struct through
              // its stop marker, leaving the stream at the next key.
              _key3 = iprot.ReadI32();
              _val4 = new ClassfiedEffects();
              _val4.Read(iprot);
              effects_[_key3] = _val4;
            }
            iprot.ReadMapEnd();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default:
          // Unknown field IDs are skipped along with their whole content, so extra fields do not
          // break the read.
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("ClassfiedEffectCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (effects_ != null) {
      field.Name = "effects_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // The header count must match the loop below. Every value must be non-null, since each one
      // is asked to write itself.
      oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, effects_.Count));
      foreach (KeyValuePair<int, ClassfiedEffects> _iter5 in effects_)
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
