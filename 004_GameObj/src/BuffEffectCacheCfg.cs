// Thrift-generated form, written from its callers: cached count per effect name
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Write emits what Read consumes: field 1 as a map of string keys to i16 values, followed by a
/// stop field.
/// </summary>
public class BuffEffectCacheCfg : TBase
{
  /// <summary>
  /// Read replaces this with a fresh map whenever field 1 arrives as a map; if the field is absent
  /// or has another type, the current map stays. A null map is left out by Write.
  /// </summary>
  public Map<string, short> cache_data_ = new Map<string, short>(0);

  public BuffEffectCacheCfg() {
  }

  /// <summary>
  /// Loops field by field until the stop marker. Any ID other than 1, or field 1 with the wrong
  /// type, is skipped whole.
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
            cache_data_ = new Map<string, short>(0);
            // The header gives the entry count; each entry is a string key followed by an i16
            // value.
            TMap _map1 = iprot.ReadMapBegin();
            for (int _i2 = 0; _i2 < _map1.Count; ++_i2)
            {
              string _key3;
              short _val4;
              _key3 = iprot.ReadString();
              _val4 = iprot.ReadI16();
              cache_data_[_key3] = _val4;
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
    TStruct struc = new TStruct("BuffEffectCacheCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (cache_data_ != null) {
      field.Name = "cache_data_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // The count in the header must equal the number of pairs written below, since the reader
      // loops exactly that many times.
      oprot.WriteMapBegin(new TMap(TType.String, TType.I16, cache_data_.Count));
      foreach (KeyValuePair<string, short> _iter5 in cache_data_)
      {
        oprot.WriteString(_iter5.Key);
        oprot.WriteI16(_iter5.Value);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
