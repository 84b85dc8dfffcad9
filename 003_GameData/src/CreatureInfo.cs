/*
 * Holds a creature's identity, position, health, combat and speed values on top of BaseObjectInfo,
 * and moves them through Thrift. Read, Write, Clone and ToString each call the BaseObjectInfo
 * version first, so base data always comes before this class's own, both on the wire and in text.
 * Read and Write are tied together by numeric field IDs and Thrift types: a field written with one
 * ID and type is only picked up by the matching case in Read. Any mismatch is skipped silently and
 * the field keeps its prior value.
 */
using System;using System.Collections;using System.Collections.Generic;using System.Text;using System.IO;using Thrift;using Thrift.Collections;using System.Runtime.Serialization;using Thrift.Protocol;using Thrift.Transport;
public class CreatureInfo : BaseObjectInfo
  ,TBase
{
  /// <summary>
  /// Every field starts at zero or empty, so a field missing from the stream keeps this default
  /// after Read on a fresh object. sbyte fields travel as Thrift Byte, short as I16, int as I32 and
  /// double as Double.
  /// </summary>
  public sbyte camp_ = 0;
  /// <summary>
  /// Starts as "" rather than null because Write omits name_ when null and Clone passes it to
  /// String.Copy, which throws on null.
  /// </summary>
  public string name_ = "";
  public short level_ = 0;
  public sbyte can_be_attack_ = 0;
  public int scene_id_ = 0;
  public double direction_ = 0;
  /// <summary>
  /// Created eagerly because Read (ID 9) and Clone both fill this existing instance in place rather
  /// than assigning a new one. Either would throw if pos_ were null.
  /// </summary>
  public Coodinate2D pos_ = new Coodinate2D();
  public short face_id_ = 0;
  public int res_id_ = 0;
  public int ai_id_ = 0;
  public int spawn_delay_ = 0;
  public int alert_radius_ = 0;

  /// <summary>
  /// Health and basic stat fields use IDs 20 to 34 with gaps (21, 23, 26 to 29, 32 unused). A new
  /// field needs an ID that is free in both Read and Write.
  /// </summary>
  public int hp_ = 0;
  public int max_hp_ = 0;
  public int hp_restore_ = 0;
  public sbyte job_type_ = 0;
  public int atk_ = 0;
  public int def_ = 0;
  public short hit_ = 0;
  public short ddg_ = 0;

  //战斗所需计算数据
  public int atk_neglect_ = 0;
  /// <summary>
  /// The plain-value fields in this group travel as I32 and the _rate_ fields as I16. Widening a
  /// rate to int means changing its TType in both Read and Write, or Read will skip it.
  /// </summary>
  public short atk_neglect_rate_ = 0;
  public int def_neglect_ = 0;
  public short def_neglect_rate_ = 0;
  public short hurt_positive_rate_ = 0;
  public short hurt_absorb_rate_ = 0;
  public int hurt_additional_value_ = 0;
  public int hurt_absorb_value_ = 0;
  public int fixed_vampire_value_ = 0;
  public short vampire_rate_ = 0;
  public int fixed_anti_injury_value_ = 0;
  public short anti_injury_rate_ = 0;

  /// <summary>
  /// IDs 150 to 153. speed_ is stored and serialized as its own value; nothing in this class
  /// derives it from base_speed_ or the additional fields, so callers must keep them consistent.
  /// </summary>
  public short base_speed_ = 0;
  public short additional_speed_ = 0;
  public short additional_speed_rate_ = 0;
  public short speed_ = 0;

  /// <summary>
  /// Serialized last, under ID 200, as an I16.
  /// </summary>
  public short fight_random_seed_ = 0;

  /// <summary>
  /// Leaves every field at its initializer value, including a fresh pos_.
  /// </summary>
  public CreatureInfo() {
  }

  /// <summary>
  /// Field initializers run before this body, so pos_ already exists when Clone copies into it. src
  /// must not be null.
  /// </summary>
  public CreatureInfo(CreatureInfo src) {
    Clone(src);
  }

  /// <summary>
  /// Copies every field of src into this object after the base fields. Value fields are assigned,
  /// name_ gets its own string instance, and pos_ is copied into this object's existing
  /// Coodinate2D. The two objects therefore share no position instance. Requires non-null src,
  /// src.name_ and src.pos_.
  /// </summary>
  public void Clone(CreatureInfo src) {
    base.Clone(src);
    this.camp_ = src.camp_;
    // String.Copy returns a new string instance and throws ArgumentNullException if src.name_ is
    // null.
    this.name_ = String.Copy(src.name_);
    this.level_ = src.level_;
    this.can_be_attack_ = src.can_be_attack_;
    this.scene_id_ = src.scene_id_;
    this.direction_ = src.direction_;
    // Copies into this.pos_ instead of assigning the reference, so later edits to one creature's
    // position do not move the other.
    this.pos_.Clone(src.pos_);
    this.face_id_ = src.face_id_;
    this.res_id_ = src.res_id_;
    this.ai_id_ = src.ai_id_;
    this.spawn_delay_ = src.spawn_delay_;
    this.alert_radius_ = src.alert_radius_;

    this.hp_ = src.hp_;
    this.max_hp_ = src.max_hp_;
    this.hp_restore_ = src.hp_restore_;
    this.job_type_ = src.job_type_;
    this.atk_ = src.atk_;
    this.def_ = src.def_;
    this.hit_ = src.hit_;
    this.ddg_ = src.ddg_;
    
    this.atk_neglect_ = src.atk_neglect_;
    this.atk_neglect_rate_ = src.atk_neglect_rate_;
    this.def_neglect_ = src.def_neglect_;
    this.def_neglect_rate_ = src.def_neglect_rate_;
    this.hurt_positive_rate_ = src.hurt_positive_rate_;
    this.hurt_absorb_rate_ = src.hurt_absorb_rate_;
    this.hurt_additional_value_ = src.hurt_additional_value_;
    this.hurt_absorb_value_ = src.hurt_absorb_value_;
    this.fixed_vampire_value_ = src.fixed_vampire_value_;
    this.vampire_rate_ = src.vampire_rate_;
    this.fixed_anti_injury_value_ = src.fixed_anti_injury_value_;
    this.anti_injury_rate_ = src.anti_injury_rate_;

    this.base_speed_ = src.base_speed_;
    this.additional_speed_ = src.additional_speed_;
    this.additional_speed_rate_ = src.additional_speed_rate_;
    this.speed_ = src.speed_;

    this.fight_random_seed_ = src.fight_random_seed_;
  }

  /// <summary>
  /// Decodes this struct from iprot by reading field headers until a Stop field. Each known ID is
  /// accepted only with its expected type; an unknown ID or a wrong type is skipped with
  /// TProtocolUtil.Skip, so streams with extra or retyped fields still parse. Fields not present
  /// are not reset, so reading into a used object merges new data over old values.
  /// </summary>
  public override void Read (TProtocol iprot)
  {
    // Consumes the base class data first, matching Write, which writes the base before opening the
    // "CreatureInfo" struct.
    base.Read(iprot);
    TField field;
    iprot.ReadStructBegin();
    // The loop has no other exit than the Stop field, which Write always emits via WriteFieldStop.
    while (true)
    {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      // For example, ID 20 arriving as I32 sets hp_. If ID 20 arrives as I16 it falls to the else
      // branch, is skipped, and hp_ keeps whatever it held before.
      switch (field.ID)
      {
        case 3:
          if (field.Type == TType.Byte) {
            this.camp_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.String) {
            // Replaces name_ with the decoded string; if ID 4 is absent, for instance because the
            // writer had a null name_, the previous value stays.
            this.name_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I16) {
            this.level_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.Byte) {
            this.can_be_attack_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.I32) {
            this.scene_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.Double) {
            this.direction_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.Struct) {
            // The nested struct is read into the existing pos_ instance, so pos_ must be non-null
            // here. A non-Struct type under ID 9 is skipped and the old position stays.
            this.pos_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 10:
          if (field.Type == TType.I16) {
            this.face_id_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 11:
          if (field.Type == TType.I32) {
            this.res_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 12:
          if (field.Type == TType.I32) {
            this.ai_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 13:
          if (field.Type == TType.I32) {
            this.spawn_delay_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 14:
          if (field.Type == TType.I32) {
            this.alert_radius_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 20:
          if (field.Type == TType.I32) {
            this.hp_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 22:
          if (field.Type == TType.I32) {
            this.max_hp_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 24:
          if (field.Type == TType.I32) {
            this.hp_restore_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 25:
          if (field.Type == TType.Byte) {
            this.job_type_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 30:
          if (field.Type == TType.I32) {
            this.atk_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 31:
          if (field.Type == TType.I32) {
            this.def_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 33:
          if (field.Type == TType.I16) {
            this.hit_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 34:
          if (field.Type == TType.I16) {
            this.ddg_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 35:
          if (field.Type == TType.I32) {
            this.atk_neglect_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 36:
          if (field.Type == TType.I16) {
            this.atk_neglect_rate_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 37:
          if (field.Type == TType.I32) {
            this.def_neglect_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 38:
          if (field.Type == TType.I16) {
            this.def_neglect_rate_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 39:
          if (field.Type == TType.I16) {
            this.hurt_positive_rate_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 40:
          if (field.Type == TType.I16) {
            this.hurt_absorb_rate_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 41:
          if (field.Type == TType.I32) {
            this.hurt_additional_value_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 42:
          if (field.Type == TType.I32) {
            this.hurt_absorb_value_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 43:
          if (field.Type == TType.I32) {
            this.fixed_vampire_value_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 44:
          if (field.Type == TType.I16) {
            this.vampire_rate_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 45:
          if (field.Type == TType.I32) {
            this.fixed_anti_injury_value_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 46:
          if (field.Type == TType.I16) {
            this.anti_injury_rate_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // IDs jump from 46 to 150 and then to 200; these blocks must match the IDs used in Write
        // one for one.
        case 150:
          if (field.Type == TType.I16) {
            this.base_speed_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 151:
          if (field.Type == TType.I16) {
            this.additional_speed_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 152:
          if (field.Type == TType.I16) {
            this.additional_speed_rate_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 153:
          if (field.Type == TType.I16) {
            this.speed_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 200:
          if (field.Type == TType.I16) {
            this.fight_random_seed_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown IDs are skipped whole, including nested structs or containers, so the stream
        // stays aligned on the next field header.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      // Called for every field, including skipped ones, so the protocol's per-field state stays
      // balanced.
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Encodes the base class first, then a struct named "CreatureInfo" holding every field in
  /// ascending ID order. name_ and pos_ are the only fields guarded against null; all others are
  /// always written. Ends with a Stop field, which is what ends the loop in Read.
  /// </summary>
  public override void Write(TProtocol oprot) {
    base.Write(oprot);
    TStruct struc = new TStruct("CreatureInfo");
    oprot.WriteStructBegin(struc);
    // One TField is reused; its Name, Type and ID are overwritten before each WriteFieldBegin, so
    // all three must be set for every new field.
    TField field = new TField();
    field.Name = "camp_";
    field.Type = TType.Byte;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(camp_);
    oprot.WriteFieldEnd();
    // A null name_ is omitted entirely. A reader then keeps its own previous name_, since Read
    // does not clear absent fields.
    if (name_ != null) {
      field.Name = "name_";
      field.Type = TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(name_);
      oprot.WriteFieldEnd();
    }
    field.Name = "level_";
    field.Type = TType.I16;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(level_);
    oprot.WriteFieldEnd();
    field.Name = "can_be_attack_";
    field.Type = TType.Byte;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(can_be_attack_);
    oprot.WriteFieldEnd();
    field.Name = "scene_id_";
    field.Type = TType.I32;
    field.ID = 7;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(scene_id_);
    oprot.WriteFieldEnd();
    field.Name = "direction_";
    field.Type = TType.Double;
    field.ID = 8;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(direction_);
    oprot.WriteFieldEnd();
    // A null pos_ is omitted rather than written as an empty struct. Read on the other side then
    // keeps its existing position.
    if (pos_ != null) {
      field.Name = "pos_";
      field.Type = TType.Struct;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      pos_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    field.Name = "face_id_";
    field.Type = TType.I16;
    field.ID = 10;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(face_id_);
    oprot.WriteFieldEnd();
    field.Name = "res_id_";
    field.Type = TType.I32;
    field.ID = 11;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(res_id_);
    oprot.WriteFieldEnd();
    field.Name = "ai_id_";
    field.Type = TType.I32;
    field.ID = 12;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(ai_id_);
    oprot.WriteFieldEnd();
    field.Name = "spawn_delay_";
    field.Type = TType.I32;
    field.ID = 13;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(spawn_delay_);
    oprot.WriteFieldEnd();
    field.Name = "alert_radius_";
    field.Type = TType.I32;
    field.ID = 14;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(alert_radius_);
    oprot.WriteFieldEnd();

    // Types written here must match the checks in Read: hp_, max_hp_ and hp_restore_ as I32,
    // job_type_ as Byte.
    field.Name = "hp_";
    field.Type = TType.I32;
    field.ID = 20;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(hp_);
    oprot.WriteFieldEnd();
    field.Name = "max_hp_";
    field.Type = TType.I32;
    field.ID = 22;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(max_hp_);
    oprot.WriteFieldEnd();
    field.Name = "hp_restore_";
    field.Type = TType.I32;
    field.ID = 24;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(hp_restore_);
    oprot.WriteFieldEnd();
    field.Name = "job_type_";
    field.Type = TType.Byte;
    field.ID = 25;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(job_type_);
    oprot.WriteFieldEnd();
    field.Name = "atk_";
    field.Type = TType.I32;
    field.ID = 30;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(atk_);
    oprot.WriteFieldEnd();
    field.Name = "def_";
    field.Type = TType.I32;
    field.ID = 31;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(def_);
    oprot.WriteFieldEnd();
    field.Name = "hit_";
    field.Type = TType.I16;
    field.ID = 33;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(hit_);
    oprot.WriteFieldEnd();
    field.Name = "ddg_";
    field.Type = TType.I16;
    field.ID = 34;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(ddg_);
    oprot.WriteFieldEnd();

    // Mirrors Read cases 35 to 46; the I32 versus I16 split must match there.
    field.Name = "atk_neglect_";
    field.Type = TType.I32;
    field.ID = 35;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(atk_neglect_);
    oprot.WriteFieldEnd();
    field.Name = "atk_neglect_rate_";
    field.Type = TType.I16;
    field.ID = 36;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(atk_neglect_rate_);
    oprot.WriteFieldEnd();
    field.Name = "def_neglect_";
    field.Type = TType.I32;
    field.ID = 37;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(def_neglect_);
    oprot.WriteFieldEnd();
    field.Name = "def_neglect_rate_";
    field.Type = TType.I16;
    field.ID = 38;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(def_neglect_rate_);
    oprot.WriteFieldEnd();
    field.Name = "hurt_positive_rate_";
    field.Type = TType.I16;
    field.ID = 39;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(hurt_positive_rate_);
    oprot.WriteFieldEnd();
    field.Name = "hurt_absorb_rate_";
    field.Type = TType.I16;
    field.ID = 40;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(hurt_absorb_rate_);
    oprot.WriteFieldEnd();
    field.Name = "hurt_additional_value_";
    field.Type = TType.I32;
    field.ID = 41;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(hurt_additional_value_);
    oprot.WriteFieldEnd();
    field.Name = "hurt_absorb_value_";
    field.Type = TType.I32;
    field.ID = 42;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(hurt_absorb_value_);
    oprot.WriteFieldEnd();
    field.Name = "fixed_vampire_value_";
    field.Type = TType.I32;
    field.ID = 43;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(fixed_vampire_value_);
    oprot.WriteFieldEnd();
    field.Name = "vampire_rate_";
    field.Type = TType.I16;
    field.ID = 44;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(vampire_rate_);
    oprot.WriteFieldEnd();
    field.Name = "fixed_anti_injury_value_";
    field.Type = TType.I32;
    field.ID = 45;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(fixed_anti_injury_value_);
    oprot.WriteFieldEnd();
    field.Name = "anti_injury_rate_";
    field.Type = TType.I16;
    field.ID = 46;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(anti_injury_rate_);
    oprot.WriteFieldEnd();

    // Writes base_speed_, additional_speed_, additional_speed_rate_ and speed_ as independent I16
    // values; none is recomputed before writing.
    field.Name = "base_speed_";
    field.Type = TType.I16;
    field.ID = 150;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(base_speed_);
    oprot.WriteFieldEnd();
    field.Name = "additional_speed_";
    field.Type = TType.I16;
    field.ID = 151;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(additional_speed_);
    oprot.WriteFieldEnd();
    field.Name = "additional_speed_rate_";
    field.Type = TType.I16;
    field.ID = 152;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(additional_speed_rate_);
    oprot.WriteFieldEnd();
    field.Name = "speed_";
    field.Type = TType.I16;
    field.ID = 153;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(speed_);
    oprot.WriteFieldEnd();

    field.Name = "fight_random_seed_";
    field.Type = TType.I16;
    field.ID = 200;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(fight_random_seed_);
    oprot.WriteFieldEnd();
    // The Stop marker ends the field list. Without it Read would treat whatever follows in the
    // stream as more fields.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Builds a one-line debug dump: the "CreatureInfo(" prefix, the base class text, then "name:
  /// value" pairs in declaration order, and a closing parenthesis. With default values the output
  /// starts "CreatureInfo(" + base text + "camp_: 0,name_: ,level_: 0,".
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("CreatureInfo(");
    // No separator is added between the base text and "camp_: ", so the two run together unless
    // the base text ends with one.
    __sb.Append(base.ToString());
    __sb.Append("camp_: ");
    __sb.Append(camp_);
    __sb.Append(",name_: ");
    // A null name_ appends nothing, giving "name_: ," just as an empty name does.
    __sb.Append(name_);
    __sb.Append(",level_: ");
    __sb.Append(level_);
    __sb.Append(",can_be_attack_: ");
    __sb.Append(can_be_attack_);
    __sb.Append(",scene_id_: ");
    __sb.Append(scene_id_);
    __sb.Append(",direction_: ");
    __sb.Append(direction_);
    __sb.Append(",pos_: ");
    // pos_ is the only field printed as "<null>" when null; every other field is a value type or a
    // string.
    __sb.Append(pos_== null ? "<null>" : pos_.ToString());
    __sb.Append(",face_id_: ");
    __sb.Append(face_id_);
    __sb.Append(",res_id_: ");
    __sb.Append(res_id_);
    __sb.Append(",ai_id_: ");
    __sb.Append(ai_id_);
    __sb.Append(",spawn_delay_: ");
    __sb.Append(spawn_delay_);
    __sb.Append(",alert_radius_: ");
    __sb.Append(alert_radius_);

    __sb.Append(",hp_: ");
    __sb.Append(hp_);
    __sb.Append(",max_hp_: ");
    __sb.Append(max_hp_);
    __sb.Append(",hp_restore_: ");
    __sb.Append(hp_restore_);
    __sb.Append(",job_type_: ");
    __sb.Append(job_type_);
    __sb.Append(",atk_: ");
    __sb.Append(atk_);
    __sb.Append(",def_: ");
    __sb.Append(def_);
    __sb.Append(",hit_: ");
    __sb.Append(hit_);
    __sb.Append(",ddg_: ");
    __sb.Append(ddg_);
    
    __sb.Append(",atk_neglect_: ");
    __sb.Append(atk_neglect_);
    __sb.Append(",atk_neglect_rate_: ");
    __sb.Append(atk_neglect_rate_);
    __sb.Append(",def_neglect_: ");
    __sb.Append(def_neglect_);
    __sb.Append(",def_neglect_rate_: ");
    __sb.Append(def_neglect_rate_);
    __sb.Append(",hurt_positive_rate_: ");
    __sb.Append(hurt_positive_rate_);
    __sb.Append(",hurt_absorb_rate_: ");
    __sb.Append(hurt_absorb_rate_);
    __sb.Append(",hurt_additional_value_: ");
    __sb.Append(hurt_additional_value_);
    __sb.Append(",hurt_absorb_value_: ");
    __sb.Append(hurt_absorb_value_);
    __sb.Append(",fixed_vampire_value_: ");
    __sb.Append(fixed_vampire_value_);
    __sb.Append(",vampire_rate_: ");
    __sb.Append(vampire_rate_);
    __sb.Append(",fixed_anti_injury_value_: ");
    __sb.Append(fixed_anti_injury_value_);
    __sb.Append(",anti_injury_rate_: ");
    __sb.Append(anti_injury_rate_);

    __sb.Append(",base_speed_: ");
    __sb.Append(base_speed_);
    __sb.Append(",additional_speed_: ");
    __sb.Append(additional_speed_);
    __sb.Append(",additional_speed_rate_: ");
    __sb.Append(additional_speed_rate_);
    __sb.Append(",speed_: ");
    __sb.Append(speed_);

    __sb.Append(",fight_random_seed_: ");
    __sb.Append(fight_random_seed_);
    // Closes the parenthesis opened in the prefix, so the text stays balanced even when base text
    // is empty.
    __sb.Append(")");
    return __sb.ToString();
  }

}
