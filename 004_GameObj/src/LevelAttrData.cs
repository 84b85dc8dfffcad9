// Thrift-generated form, written from its callers: attributes of one level
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class LevelAttrData : TBase
{
  /// <summary>
  /// All five values are doubles that default to 0. Read keeps that 0 for any field that is missing
  /// or arrives with a non-Double type.
  /// </summary>
  public double base_hp_ = 0;
  public double base_atk_ = 0;
  public double base_def_ = 0;
  public double skill_hurt_rate_ = 0;
  public double base_fighting_capacity_ = 0;

  public LevelAttrData() {
  }

  /// <summary>
  /// Fields may come in any order, since each is matched by ID 1 to 5 in the switch. IDs outside
  /// that range are skipped and lost.
  /// </summary>
  public virtual void Read(TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true) {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      // Each case checks the wire type before reading, because ReadDouble on a field of another
      // type would misread it; Skip consumes the field by its real type instead.
      switch (field.ID) {
        case 1:
          if (field.Type == TType.Double) {
            base_hp_ = iprot.ReadDouble();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Double) {
            base_atk_ = iprot.ReadDouble();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Double) {
            base_def_ = iprot.ReadDouble();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Double) {
            skill_hurt_rate_ = iprot.ReadDouble();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.Double) {
            base_fighting_capacity_ = iprot.ReadDouble();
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
  /// All five fields are written every time, in ID order 1 to 5, so a round trip through Write and
  /// Read keeps every value, 0 included.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("LevelAttrData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "base_hp_";
    field.Type = TType.Double;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(base_hp_);
    oprot.WriteFieldEnd();
    field.Name = "base_atk_";
    field.Type = TType.Double;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(base_atk_);
    oprot.WriteFieldEnd();
    field.Name = "base_def_";
    field.Type = TType.Double;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(base_def_);
    oprot.WriteFieldEnd();
    field.Name = "skill_hurt_rate_";
    field.Type = TType.Double;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(skill_hurt_rate_);
    oprot.WriteFieldEnd();
    field.Name = "base_fighting_capacity_";
    field.Type = TType.Double;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(base_fighting_capacity_);
    oprot.WriteFieldEnd();
    // This ends the struct for the reader. A parent map reading several of these relies on it to
    // find where one value stops and the next key starts.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
