// Thrift-generated form, written from its callers: one stage of a bullet (held by BulletLevelCfgData.flying_/standby_/bomb_)
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class BulletStageData : TBase
{
  /// <summary>
  /// Two int ids, sent as fields 1 and 2 and always written. Zero is the default and the value a
  /// reader keeps if the field is missing.
  /// </summary>
  public int stage_effect_id_ = 0;
  public int hurt_effect_id_ = 0;
  /// <summary>
  /// Two strings, sent as fields 3 and 4. They start as "" and are written only when non-null.
  /// </summary>
  public string conditions_str_ = "";
  public string events_str_ = "";

  public BulletStageData() {
  }

  public BulletStageData(BulletStageData src) {
    Clone(src);
  }

  /// <summary>
  /// All four members are copied directly: ints by value and strings by reference. That is enough
  /// because strings cannot be changed in place, so no nested copy is needed.
  /// </summary>
  public void Clone(BulletStageData src) {
    this.stage_effect_id_ = src.stage_effect_id_;
    this.hurt_effect_id_ = src.hurt_effect_id_;
    this.conditions_str_ = src.conditions_str_;
    this.events_str_ = src.events_str_;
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
      // Each case checks the wire type before reading. For example, a field 3 that arrives as I32
      // is skipped instead of being read as a string, and conditions_str_ keeps its value.
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I32) {
            stage_effect_id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            hurt_effect_id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.String) {
            conditions_str_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.String) {
            events_str_ = iprot.ReadString();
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
    TStruct struc = new TStruct("BulletStageData");
    oprot.WriteStructBegin(struc);
    // The TField is reused; the ints need no null check, while the strings below do.
    TField field = new TField();
    field.Name = "stage_effect_id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(stage_effect_id_);
    oprot.WriteFieldEnd();
    field.Name = "hurt_effect_id_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(hurt_effect_id_);
    oprot.WriteFieldEnd();
    // A null string is left out, so a reader sees the field as missing and keeps "". A null
    // therefore does not survive a Write followed by a Read.
    if (conditions_str_ != null) {
      field.Name = "conditions_str_";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(conditions_str_);
      oprot.WriteFieldEnd();
    }
    if (events_str_ != null) {
      field.Name = "events_str_";
      field.Type = TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(events_str_);
      oprot.WriteFieldEnd();
    }
    // The stop marker ends this struct's Read loop, letting a parent such as BulletLevelCfgData go
    // on to its next field.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    // With default values this gives BulletStageData(stage_effect_id_: 0,hurt_effect_id_:
    // 0,conditions_str_: ,events_str_: ).
    StringBuilder __sb = new StringBuilder("BulletStageData(");
    __sb.Append("stage_effect_id_: ");
    __sb.Append(stage_effect_id_);
    __sb.Append(",hurt_effect_id_: ");
    __sb.Append(hurt_effect_id_);
    __sb.Append(",conditions_str_: ");
    __sb.Append(conditions_str_);
    __sb.Append(",events_str_: ");
    __sb.Append(events_str_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
