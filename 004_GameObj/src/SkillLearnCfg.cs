// Thrift-generated form, written from its callers: skill learning table
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Maps an int key to a SkillLearnCfgData record under field ID 1, sent as a Thrift map with I32
/// keys and struct values.
/// </summary>
public class SkillLearnCfg : TBase
{
  /// <summary>
  /// Starts as an empty map, so a stream without field 1 still leaves a non-null, empty map.
  /// </summary>
  public Map<int, SkillLearnCfgData> learnup_data_ = new Map<int, SkillLearnCfgData>(0);

  public SkillLearnCfg() {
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
            // The map is recreated before reading, so keys from an earlier Read do not survive.
            // Each pair reads its I32 key first and then the nested record, matching the order
            // Write uses.
            learnup_data_ = new Map<int, SkillLearnCfgData>(0);
            TMap _map1 = iprot.ReadMapBegin();
            for (int _i2 = 0; _i2 < _map1.Count; ++_i2)
            {
              int _key3;
              SkillLearnCfgData _val4;
              _key3 = iprot.ReadI32();
              _val4 = new SkillLearnCfgData();
              _val4.Read(iprot);
              learnup_data_[_key3] = _val4;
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
    TStruct struc = new TStruct("SkillLearnCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null map is left out of the stream entirely; otherwise the header gives the entry count,
    // and each key is followed by its value's own struct.
    if (learnup_data_ != null) {
      field.Name = "learnup_data_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, learnup_data_.Count));
      foreach (KeyValuePair<int, SkillLearnCfgData> _iter5 in learnup_data_)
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
