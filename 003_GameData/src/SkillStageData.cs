// Thrift-generated form, written from its callers: one skill stage (held by SkillLevelData.stages_data_)
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Eleven wire fields with IDs 1 to 11: stage_id_, effect_id_, hurt_effect_id_ and the two tail ids
/// are I32 (IDs 1, 4, 5, 6, 7), moveable_ and accecpt_new_skill_ are Bool (IDs 2, 3), and four
/// strings follow as IDs 8 to 11.
/// </summary>
public class SkillStageData : TBase
{
  public int stage_id_ = 0;
  public bool moveable_ = false;
  public bool accecpt_new_skill_ = false;
  public int effect_id_ = 0;
  public int hurt_effect_id_ = 0;
  public int left_weapon_tail_id_ = 0;
  public int right_weapon_tail_id_ = 0;
  /// <summary>
  /// The four string members are carried as opaque text; nothing in this class parses them, and
  /// each is written only when non-null.
  /// </summary>
  public string conditions_str_ = "";
  public string events_str_ = "";
  public string static_conditions_str_ = "";
  public string static_events_str_ = "";

  public SkillStageData() {
  }

  public SkillStageData(SkillStageData src) {
    Clone(src);
  }

  /// <summary>
  /// All members are value types or immutable strings, so assigning each one gives an independent
  /// copy; no nested objects need rebuilding.
  /// </summary>
  public void Clone(SkillStageData src) {
    this.stage_id_ = src.stage_id_;
    this.moveable_ = src.moveable_;
    this.accecpt_new_skill_ = src.accecpt_new_skill_;
    this.effect_id_ = src.effect_id_;
    this.hurt_effect_id_ = src.hurt_effect_id_;
    this.left_weapon_tail_id_ = src.left_weapon_tail_id_;
    this.right_weapon_tail_id_ = src.right_weapon_tail_id_;
    this.conditions_str_ = src.conditions_str_;
    this.events_str_ = src.events_str_;
    this.static_conditions_str_ = src.static_conditions_str_;
    this.static_events_str_ = src.static_events_str_;
  }

  /// <summary>
  /// Fields are matched by ID, so the order on the wire does not matter, and unknown IDs from a
  /// newer writer are skipped. Any member whose field is missing keeps its current value; on a new
  /// instance that means 0, false or an empty string.
  /// </summary>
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
          if (field.Type == TType.I32) {
            stage_id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          // A Bool field must arrive as TType.Bool; an I32 0 or 1 sent under ID 2 would be
          // skipped, and moveable_ would stay as it was.
          if (field.Type == TType.Bool) {
            moveable_ = iprot.ReadBool();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Bool) {
            accecpt_new_skill_ = iprot.ReadBool();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            effect_id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I32) {
            hurt_effect_id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.I32) {
            left_weapon_tail_id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.I32) {
            right_weapon_tail_id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          // String fields accept only TType.String; a mismatched type is consumed by Skip so the
          // following fields still line up.
          if (field.Type == TType.String) {
            conditions_str_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.String) {
            events_str_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 10:
          if (field.Type == TType.String) {
            static_conditions_str_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 11:
          if (field.Type == TType.String) {
            static_events_str_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // IDs outside 1 to 11 end here; Skip reads past the whole value, including nested structs
        // or collections, using only its wire type.
        default:
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Writes the seven numeric and boolean fields unconditionally in ID order, then each string only
  /// when non-null, and closes with the stop marker that Read's loop waits for.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("SkillStageData");
    oprot.WriteStructBegin(struc);
    // One TField instance is reused for every field by overwriting Name, Type and ID before each
    // WriteFieldBegin, so all three must be set each time.
    TField field = new TField();
    field.Name = "stage_id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(stage_id_);
    oprot.WriteFieldEnd();
    field.Name = "moveable_";
    field.Type = TType.Bool;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteBool(moveable_);
    oprot.WriteFieldEnd();
    field.Name = "accecpt_new_skill_";
    field.Type = TType.Bool;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteBool(accecpt_new_skill_);
    oprot.WriteFieldEnd();
    field.Name = "effect_id_";
    field.Type = TType.I32;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(effect_id_);
    oprot.WriteFieldEnd();
    field.Name = "hurt_effect_id_";
    field.Type = TType.I32;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(hurt_effect_id_);
    oprot.WriteFieldEnd();
    field.Name = "left_weapon_tail_id_";
    field.Type = TType.I32;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(left_weapon_tail_id_);
    oprot.WriteFieldEnd();
    field.Name = "right_weapon_tail_id_";
    field.Type = TType.I32;
    field.ID = 7;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(right_weapon_tail_id_);
    oprot.WriteFieldEnd();
    // Leaving out a null string means a reader keeps its initial empty string, so null and ""
    // cannot be told apart after a round trip; for example, conditions_str_ = null is written as
    // nothing and read back as "".
    if (conditions_str_ != null) {
      field.Name = "conditions_str_";
      field.Type = TType.String;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(conditions_str_);
      oprot.WriteFieldEnd();
    }
    if (events_str_ != null) {
      field.Name = "events_str_";
      field.Type = TType.String;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(events_str_);
      oprot.WriteFieldEnd();
    }
    if (static_conditions_str_ != null) {
      field.Name = "static_conditions_str_";
      field.Type = TType.String;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(static_conditions_str_);
      oprot.WriteFieldEnd();
    }
    if (static_events_str_ != null) {
      field.Name = "static_events_str_";
      field.Type = TType.String;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(static_events_str_);
      oprot.WriteFieldEnd();
    }
    // Without the stop marker the reader would keep reading the following bytes as more fields of
    // this struct.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Builds a one-line summary in field-ID order; a null string member adds nothing after its label
  /// because StringBuilder.Append ignores null, and booleans print as True or False.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("SkillStageData(");
    __sb.Append("stage_id_: ");
    __sb.Append(stage_id_);
    __sb.Append(",moveable_: ");
    __sb.Append(moveable_);
    __sb.Append(",accecpt_new_skill_: ");
    __sb.Append(accecpt_new_skill_);
    __sb.Append(",effect_id_: ");
    __sb.Append(effect_id_);
    __sb.Append(",hurt_effect_id_: ");
    __sb.Append(hurt_effect_id_);
    __sb.Append(",left_weapon_tail_id_: ");
    __sb.Append(left_weapon_tail_id_);
    __sb.Append(",right_weapon_tail_id_: ");
    __sb.Append(right_weapon_tail_id_);
    __sb.Append(",conditions_str_: ");
    __sb.Append(conditions_str_);
    __sb.Append(",events_str_: ");
    __sb.Append(events_str_);
    __sb.Append(",static_conditions_str_: ");
    __sb.Append(static_conditions_str_);
    __sb.Append(",static_events_str_: ");
    __sb.Append(static_events_str_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
