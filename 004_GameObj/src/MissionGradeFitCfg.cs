// Thrift-generated form, written from its callers: mission grading
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class MissionGradeFitCfg : TBase
{
  /// <summary>
  /// Keyed by sbyte, range -128 to 127, with MissionGradeFitWeightCfg values.
  /// </summary>
  public Map<sbyte, MissionGradeFitWeightCfg> weight_datas_ = new Map<sbyte, MissionGradeFitWeightCfg>(0);
  /// <summary>
  /// Keyed by a 32-bit id, but MissionGradeCfg holds no fields, so only the keys carry information;
  /// a round trip keeps the keys and empty values.
  /// </summary>
  public Map<int, MissionGradeCfg> grade_datas_ = new Map<int, MissionGradeCfg>(0);

  public MissionGradeFitCfg() {
  }

  /// <summary>
  /// Handles two fields: ID 1 fills weight_datas_ and ID 2 fills grade_datas_, each only when typed
  /// as Map. Either may be absent, and an absent one keeps its current map.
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
            // Each map is replaced independently, so reading only field 2 leaves the earlier
            // weight_datas_ untouched.
            weight_datas_ = new Map<sbyte, MissionGradeFitWeightCfg>(0);
            TMap _map1 = iprot.ReadMapBegin();
            for (int _i2 = 0; _i2 < _map1.Count; ++_i2)
            {
              sbyte _key3;
              MissionGradeFitWeightCfg _val4;
              _key3 = iprot.ReadByte();
              _val4 = new MissionGradeFitWeightCfg();
              _val4.Read(iprot);
              weight_datas_[_key3] = _val4;
            }
            iprot.ReadMapEnd();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Map) {
            grade_datas_ = new Map<int, MissionGradeCfg>(0);
            TMap _map5 = iprot.ReadMapBegin();
            for (int _i6 = 0; _i6 < _map5.Count; ++_i6)
            {
              int _key7;
              MissionGradeCfg _val8;
              _key7 = iprot.ReadI32();
              // Each grade value is read as an empty struct, which skips whatever fields it
              // carries, so grade data beyond the key is discarded.
              _val8 = new MissionGradeCfg();
              _val8.Read(iprot);
              grade_datas_[_key7] = _val8;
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

  /// <summary>
  /// Each map is written only if non-null, so the output may hold field 1, field 2, both or
  /// neither, always followed by Stop.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("MissionGradeFitCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (weight_datas_ != null) {
      field.Name = "weight_datas_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, weight_datas_.Count));
      foreach (KeyValuePair<sbyte, MissionGradeFitWeightCfg> _iter9 in weight_datas_)
      {
        oprot.WriteByte(_iter9.Key);
        _iter9.Value.Write(oprot);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    if (grade_datas_ != null) {
      field.Name = "grade_datas_";
      field.Type = TType.Map;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // For grades 10 and 20 the stream is 10, empty struct, 20, empty struct, where each empty
      // struct is just a Stop marker.
      oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, grade_datas_.Count));
      foreach (KeyValuePair<int, MissionGradeCfg> _iter10 in grade_datas_)
      {
        oprot.WriteI32(_iter10.Key);
        _iter10.Value.Write(oprot);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
