// Thrift-generated form, written from its callers: roles per role id
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class JobRoleCfg : TBase
{
  /// <summary>
  /// Keyed by a 32-bit id with RoleCfgData values; Write omits the field when this is null.
  /// </summary>
  public Map<int, RoleCfgData> datas_ = new Map<int, RoleCfgData>(0);

  public JobRoleCfg() {
  }

  /// <summary>
  /// Field 1 must arrive as a Map to be read. Otherwise, or for any other ID, Skip consumes the
  /// field and datas_ keeps its current contents.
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
            // A new map replaces the old one before any entry is read, so a Read with an empty map
            // leaves datas_ empty.
            datas_ = new Map<int, RoleCfgData>(0);
            TMap _map1 = iprot.ReadMapBegin();
            for (int _i2 = 0; _i2 < _map1.Count; ++_i2)
            {
              int _key3;
              RoleCfgData _val4;
              _key3 = iprot.ReadI32();
              _val4 = new RoleCfgData();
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
    TStruct struc = new TStruct("JobRoleCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (datas_ != null) {
      field.Name = "datas_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // Read loops over the count in this header, so three entries yield three key-plus-struct
      // pairs. A null value would throw when Write is called on it.
      oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, datas_.Count));
      foreach (KeyValuePair<int, RoleCfgData> _iter5 in datas_)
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
