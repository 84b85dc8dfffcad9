// Thrift-generated form, written from its callers: how one skill is learned and levelled
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// One flat record of twenty fields with IDs 1 to 20 in declaration order: two strings, one signed
/// byte, eleven ints and six doubles. Read and Write must use the same ID and Thrift type for each
/// field, because a field whose type differs on the two sides is skipped by the reader.
/// </summary>
public class SkillLearnCfgData : TBase
{
  /// <summary>
  /// The two strings start empty, not null, so a new record writes both of them; only a string
  /// later set to null is left out by Write.
  /// </summary>
  public string name_ = "";
  /// <summary>
  /// Sent as a Thrift Byte; ReadByte's result is stored as sbyte, so the range is -128 to 127.
  /// </summary>
  public sbyte quality_ = 0;
  public string skill_icon_ = "";
  public int skill_pos_ = 0;
  public int next_skill_id_ = 0;
  public int real_play_skill_id_ = 0;
  public int level_up_limit_ = 0;
  public int need_item_ = 0;
  public int need_item_count_ = 0;
  /// <summary>
  /// The _initial_ and _mature_ pairs are independent doubles on the wire; no relation between them
  /// is checked here.
  /// </summary>
  public double need_silver_initial_ = 0;
  public double hurt_rate_initial_ = 0;
  public double hurt_rate_mature_ = 0;
  public double time_related_val_initial_ = 0;
  public double time_related_val_mature_ = 0;
  public int gradation_ = 0;
  public double skill_weight_ = 0;
  public int addition_effect_type_ = 0;
  public int display_duration_ = 0;
  public int display_hit_count_ = 0;
  public int display_store_time_ = 0;

  public SkillLearnCfgData() {
  }

  /// <summary>
  /// Fills only the fields present in the stream and never resets the others, so reusing an
  /// instance keeps old values for any field the stream omits. Fields may arrive in any order,
  /// because each is matched by ID, not by position.
  /// </summary>
  public virtual void Read(TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true) {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      // Each case accepts its field only when the header type matches. For example, if field 5
      // arrives as I64, Skip consumes it and next_skill_id_ keeps its earlier value.
      switch (field.ID) {
        case 1:
          if (field.Type == TType.String) {
            name_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          // Field 2 must arrive as Byte; an I32 sent under this ID is skipped, not narrowed.
          if (field.Type == TType.Byte) {
            quality_ = iprot.ReadByte();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.String) {
            skill_icon_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            skill_pos_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I32) {
            next_skill_id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.I32) {
            real_play_skill_id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.I32) {
            level_up_limit_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.I32) {
            need_item_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.I32) {
            need_item_count_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // IDs 10 to 14 and 16 expect Double, and an integer-typed field with one of these IDs is
        // skipped, so even a whole-number value has to be sent as a Double.
        case 10:
          if (field.Type == TType.Double) {
            need_silver_initial_ = iprot.ReadDouble();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 11:
          if (field.Type == TType.Double) {
            hurt_rate_initial_ = iprot.ReadDouble();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 12:
          if (field.Type == TType.Double) {
            hurt_rate_mature_ = iprot.ReadDouble();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 13:
          if (field.Type == TType.Double) {
            time_related_val_initial_ = iprot.ReadDouble();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 14:
          if (field.Type == TType.Double) {
            time_related_val_mature_ = iprot.ReadDouble();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // ID 15 sits between the double blocks but is an I32, so the expected type changes field
        // by field and cannot be inferred from its neighbours.
        case 15:
          if (field.Type == TType.I32) {
            gradation_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 16:
          if (field.Type == TType.Double) {
            skill_weight_ = iprot.ReadDouble();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 17:
          if (field.Type == TType.I32) {
            addition_effect_type_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 18:
          if (field.Type == TType.I32) {
            display_duration_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 19:
          if (field.Type == TType.I32) {
            display_hit_count_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 20:
          if (field.Type == TType.I32) {
            display_store_time_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown IDs, such as 0 or 21, are skipped by their type, so the loop stays aligned on
        // the next header.
        default:
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Emits fields in ID order 1 to 20 and then the Stop marker. One TField is reused, and Name,
  /// Type and ID are all set before every WriteFieldBegin, so no header carries a value left from
  /// the field before it.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("SkillLearnCfgData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null name_ is omitted, so a reader keeps its own name_, which is empty on a new instance,
    // rather than receiving null.
    if (name_ != null) {
      field.Name = "name_";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(name_);
      oprot.WriteFieldEnd();
    }
    // Value fields are written unconditionally, zeros included, so a reader of this output
    // overwrites every numeric field even when it equals the default.
    field.Name = "quality_";
    field.Type = TType.Byte;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(quality_);
    oprot.WriteFieldEnd();
    if (skill_icon_ != null) {
      field.Name = "skill_icon_";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(skill_icon_);
      oprot.WriteFieldEnd();
    }
    field.Name = "skill_pos_";
    field.Type = TType.I32;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(skill_pos_);
    oprot.WriteFieldEnd();
    field.Name = "next_skill_id_";
    field.Type = TType.I32;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(next_skill_id_);
    oprot.WriteFieldEnd();
    field.Name = "real_play_skill_id_";
    field.Type = TType.I32;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(real_play_skill_id_);
    oprot.WriteFieldEnd();
    field.Name = "level_up_limit_";
    field.Type = TType.I32;
    field.ID = 7;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(level_up_limit_);
    oprot.WriteFieldEnd();
    field.Name = "need_item_";
    field.Type = TType.I32;
    field.ID = 8;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(need_item_);
    oprot.WriteFieldEnd();
    field.Name = "need_item_count_";
    field.Type = TType.I32;
    field.ID = 9;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(need_item_count_);
    oprot.WriteFieldEnd();
    field.Name = "need_silver_initial_";
    field.Type = TType.Double;
    field.ID = 10;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(need_silver_initial_);
    oprot.WriteFieldEnd();
    field.Name = "hurt_rate_initial_";
    field.Type = TType.Double;
    field.ID = 11;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(hurt_rate_initial_);
    oprot.WriteFieldEnd();
    field.Name = "hurt_rate_mature_";
    field.Type = TType.Double;
    field.ID = 12;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(hurt_rate_mature_);
    oprot.WriteFieldEnd();
    field.Name = "time_related_val_initial_";
    field.Type = TType.Double;
    field.ID = 13;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(time_related_val_initial_);
    oprot.WriteFieldEnd();
    field.Name = "time_related_val_mature_";
    field.Type = TType.Double;
    field.ID = 14;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(time_related_val_mature_);
    oprot.WriteFieldEnd();
    field.Name = "gradation_";
    field.Type = TType.I32;
    field.ID = 15;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(gradation_);
    oprot.WriteFieldEnd();
    // skill_weight_ is the only double placed after the int at ID 15; its header must say Double,
    // or Read skips it.
    field.Name = "skill_weight_";
    field.Type = TType.Double;
    field.ID = 16;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(skill_weight_);
    oprot.WriteFieldEnd();
    field.Name = "addition_effect_type_";
    field.Type = TType.I32;
    field.ID = 17;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(addition_effect_type_);
    oprot.WriteFieldEnd();
    field.Name = "display_duration_";
    field.Type = TType.I32;
    field.ID = 18;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(display_duration_);
    oprot.WriteFieldEnd();
    field.Name = "display_hit_count_";
    field.Type = TType.I32;
    field.ID = 19;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(display_hit_count_);
    oprot.WriteFieldEnd();
    field.Name = "display_store_time_";
    field.Type = TType.I32;
    field.ID = 20;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(display_store_time_);
    oprot.WriteFieldEnd();
    // The Stop marker ends the reader's loop; without it, Read would take the bytes that follow as
    // another field header.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
