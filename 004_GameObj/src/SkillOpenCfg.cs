// Thrift-generated form, written from its callers: skill operations opened per scene
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Keys SkillOpenCfgData records by a signed byte under field ID 1, sent as a map of Byte keys to
/// struct values.
/// </summary>
public class SkillOpenCfg : TBase
{
  public Map<sbyte, SkillOpenCfgData> data_ = new Map<sbyte, SkillOpenCfgData>(0);

  public SkillOpenCfg() {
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
            // A new map replaces the old one before filling, so only the pairs in this stream
            // remain afterwards; an absent field leaves the previous map untouched.
            data_ = new Map<sbyte, SkillOpenCfgData>(0);
            TMap _map1 = iprot.ReadMapBegin();
            for (int _i2 = 0; _i2 < _map1.Count; ++_i2)
            {
              sbyte _key3;
              SkillOpenCfgData _val4;
              // ReadByte gives the signed key directly, so keys range from -128 to 127 and at most
              // 256 distinct keys can exist.
              _key3 = iprot.ReadByte();
              _val4 = new SkillOpenCfgData();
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
    TStruct struc = new TStruct("SkillOpenCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null map is not written; otherwise each key goes out through WriteByte before its value
    // struct, which is the order Read expects.
    if (data_ != null) {
      field.Name = "data_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, data_.Count));
      foreach (KeyValuePair<sbyte, SkillOpenCfgData> _iter5 in data_)
      {
        oprot.WriteByte(_iter5.Key);
        _iter5.Value.Write(oprot);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
