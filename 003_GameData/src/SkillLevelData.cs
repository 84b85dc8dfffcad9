// Thrift-generated form, written from its callers: one level of a skill
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Two wire fields: ID 1 is the double hurt_rate_, and ID 2 maps I32 keys to SkillStageData
/// structs. hurt_rate_ is always written; the map only when non-null.
/// </summary>
public class SkillLevelData : TBase
{
  public double hurt_rate_ = 0;
  /// <summary>
  /// Keys travel as I32, so any int is allowed; each value is a full nested struct.
  /// </summary>
  public Map<int, SkillStageData> stages_data_ = new Map<int, SkillStageData>(0);

  public SkillLevelData() {
  }

  public SkillLevelData(SkillLevelData src) {
    Clone(src);
  }

  /// <summary>
  /// hurt_rate_ is copied as a value; the map is rebuilt with a fresh SkillStageData per entry via
  /// its copy constructor, so stage edits on the clone stay local. A null map and null entries
  /// remain null.
  /// </summary>
  public void Clone(SkillLevelData src) {
    this.hurt_rate_ = src.hurt_rate_;
    if (src.stages_data_ != null) {
      this.stages_data_ = new Map<int, SkillStageData>(src.stages_data_.Count);
      foreach (KeyValuePair<int, SkillStageData> _kv1 in src.stages_data_) {
        this.stages_data_[_kv1.Key] = _kv1.Value == null ? null : new SkillStageData(_kv1.Value);
      }
    } else {
      this.stages_data_ = null;
    }
  }

  public virtual void Read(TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.Double) {
            hurt_rate_ = iprot.ReadDouble();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Map) {
            // Field 2 always starts a fresh map, so stages not present in the stream are not kept
            // from before. For each entry the I32 key is read first, then the stage struct
            // consumes its own fields.
            stages_data_ = new Map<int, SkillStageData>(0);
            TMap _map2 = iprot.ReadMapBegin();
            for (int _i3 = 0; _i3 < _map2.Count; ++_i3) {
              int _key4;
              SkillStageData _val5;
              _key4 = iprot.ReadI32();
              _val5 = new SkillStageData();
              _val5.Read(iprot);
              stages_data_[_key4] = _val5;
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
    TStruct struc = new TStruct("SkillLevelData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "hurt_rate_";
    field.Type = TType.Double;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(hurt_rate_);
    oprot.WriteFieldEnd();
    if (stages_data_ != null) {
      field.Name = "stages_data_";
      field.Type = TType.Map;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // The header declares I32 keys and struct values with the map count; then each entry is the
      // key followed by the stage's own serialized struct, the order in which Read reads them
      // back.
      oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, stages_data_.Count));
      foreach (KeyValuePair<int, SkillStageData> _iter6 in stages_data_) {
        oprot.WriteI32(_iter6.Key);
        _iter6.Value.Write(oprot);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("SkillLevelData(");
    __sb.Append("hurt_rate_: ");
    __sb.Append(hurt_rate_);
    __sb.Append(",stages_data_: ");
    __sb.Append((object)stages_data_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
