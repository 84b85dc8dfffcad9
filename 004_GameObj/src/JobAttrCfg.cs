// Thrift-generated form, written from its callers: attributes per job
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class JobAttrCfg : TBase
{
  /// <summary>
  /// Keyed by an sbyte, so there are at most 256 distinct keys, from -128 to 127; the values are
  /// JobAttrCfgData structs.
  /// </summary>
  public Map<sbyte, JobAttrCfgData> datas_ = new Map<sbyte, JobAttrCfgData>(0);

  public JobAttrCfg() {
  }

  /// <summary>
  /// Dispatches on field ID until Stop. Only ID 1 with a Map type is used, and any other field is
  /// consumed by Skip so the stream stays aligned.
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
            datas_ = new Map<sbyte, JobAttrCfgData>(0);
            TMap _map1 = iprot.ReadMapBegin();
            for (int _i2 = 0; _i2 < _map1.Count; ++_i2)
            {
              sbyte _key3;
              JobAttrCfgData _val4;
              // The key is read as a Thrift Byte to match the Byte key type that Write declares.
              // Each value then reads its own nested struct up to that struct's Stop marker.
              _key3 = iprot.ReadByte();
              _val4 = new JobAttrCfgData();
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
    TStruct struc = new TStruct("JobAttrCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (datas_ != null) {
      field.Name = "datas_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // Byte keys and Struct values are declared in the header. Each value must be non-null,
      // because Write is called on it.
      oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, datas_.Count));
      foreach (KeyValuePair<sbyte, JobAttrCfgData> _iter5 in datas_)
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
