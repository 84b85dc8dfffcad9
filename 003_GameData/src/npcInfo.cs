/*
 * Holds the per-NPC settings that sit on top of CreatureInfo and moves them through Thrift. Write
 * emits the CreatureInfo struct first and then a separate NpcInfo struct. Read consumes them in
 * the same order by calling base.Read before reading its own fields, so the two halves must stay
 * in step. Clone copies deeply: scalars are assigned, and respawn_pos_ is copied into the instance
 * this object already owns. ToString puts the base description ahead of these fields.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public class NpcInfo : CreatureInfo, TBase
{
  /// <summary>
  /// The byte-sized fields are sbyte and travel through ReadByte and WriteByte, so each holds -128
  /// to 127.
  /// </summary>
  public sbyte elite_type_;
  /// <summary>
  /// The parameterless constructor allocates this. Clone and Read fill this existing instance
  /// rather than replacing it, so it must be non-null before either call.
  /// </summary>
  public Coodinate2D respawn_pos_;
  public int respawn_delay_;
  public int patrol_radius_;
  public int fight_radius_;
  public int alert_time_ms_;
  public sbyte need_calc_damage_;
  public sbyte skill_hurt_flag_;
  public double atk_float_;

  public NpcInfo() {
    elite_type_ = 0;

    respawn_pos_ = new Coodinate2D();

    respawn_delay_ = 0;

    patrol_radius_ = 0;

    fight_radius_ = 0;

    alert_time_ms_ = 0;

    need_calc_damage_ = 0;

    skill_hurt_flag_ = 0;

    atk_float_ = 0;

  }

  /// <summary>
  /// Chains to this() first so that respawn_pos_ exists before Clone copies into it; without that,
  /// Clone would dereference null.
  /// </summary>
  public NpcInfo(NpcInfo src) : this() {
    Clone(src);
  }

  public void Clone(NpcInfo src) {
    // The CreatureInfo part is copied through the base Clone before the NPC-specific fields.
    base.Clone(src);
    //copy simple types;
    this.elite_type_ = src.elite_type_;
    this.respawn_pos_.Clone(src.respawn_pos_);
    this.respawn_delay_ = src.respawn_delay_;
    this.patrol_radius_ = src.patrol_radius_;
    this.fight_radius_ = src.fight_radius_;
    this.alert_time_ms_ = src.alert_time_ms_;
    this.need_calc_damage_ = src.need_calc_damage_;
    this.skill_hurt_flag_ = src.skill_hurt_flag_;
    this.atk_float_ = src.atk_float_;
  }

  public override void Read (TProtocol iprot){
    // The base struct is read to its end before ReadStructBegin here, matching Write, which calls
    // base.Write before writing this struct; changing the order on either side would misread both
    // halves.
    base.Read (iprot);

    iprot.ReadStructBegin();
    // Reads fields until the Stop marker. A field with an unknown ID, or with the wrong wire type
    // (for example ID 93 arriving as I16 instead of I32), is skipped and leaves the current value
    // in place. Fields missing from the input therefore keep whatever this object held before
    // Read.
    while (true) {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID) {
        case 80: // "elite_type_"
          if (field.Type == TType.Byte) {
            this.elite_type_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 92: // "respawn_pos_"
          if (field.Type == TType.Struct) {
            // Reads into the Coodinate2D this object already owns instead of allocating a new one.
            this.respawn_pos_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 93: // "respawn_delay_"
          if (field.Type == TType.I32) {
            this.respawn_delay_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 94: // "patrol_radius_"
          if (field.Type == TType.I32) {
            this.patrol_radius_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 95: // "fight_radius_"
          if (field.Type == TType.I32) {
            this.fight_radius_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 96: // "alert_time_ms_"
          if (field.Type == TType.I32) {
            this.alert_time_ms_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 97: // "need_calc_damage_"
          if (field.Type == TType.Byte) {
            this.need_calc_damage_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 98: // "skill_hurt_flag_"
          if (field.Type == TType.Byte) {
            this.skill_hurt_flag_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 99: // "atk_float_"
          if (field.Type == TType.Double) {
            this.atk_float_ = iprot.ReadDouble();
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

  public override void Write(TProtocol oprot) {
    base.Write (oprot);
    TStruct struc = new TStruct("NpcInfo");
    oprot.WriteStructBegin(struc);
    // One TField object is reused for every field; its name, type and ID are reset before each
    // WriteFieldBegin.
    TField field = new TField();
    field.Name = "elite_type_";
    field.Type = TType.Byte;
    field.ID = 80;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(elite_type_);
    oprot.WriteFieldEnd();
    // respawn_pos_ is the only field that can be left out of the output; when it is null it is
    // omitted, and a later Read keeps the reader's own coordinate.
    if (respawn_pos_ != null) {
      field.Name = "respawn_pos_";
      field.Type = TType.Struct;
      field.ID = 92;
      oprot.WriteFieldBegin(field);
      respawn_pos_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    field.Name = "respawn_delay_";
    field.Type = TType.I32;
    field.ID = 93;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(respawn_delay_);
    oprot.WriteFieldEnd();
    field.Name = "patrol_radius_";
    field.Type = TType.I32;
    field.ID = 94;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(patrol_radius_);
    oprot.WriteFieldEnd();
    field.Name = "fight_radius_";
    field.Type = TType.I32;
    field.ID = 95;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(fight_radius_);
    oprot.WriteFieldEnd();
    field.Name = "alert_time_ms_";
    field.Type = TType.I32;
    field.ID = 96;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(alert_time_ms_);
    oprot.WriteFieldEnd();
    field.Name = "need_calc_damage_";
    field.Type = TType.Byte;
    field.ID = 97;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(need_calc_damage_);
    oprot.WriteFieldEnd();
    field.Name = "skill_hurt_flag_";
    field.Type = TType.Byte;
    field.ID = 98;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(skill_hurt_flag_);
    oprot.WriteFieldEnd();
    field.Name = "atk_float_";
    field.Type = TType.Double;
    field.ID = 99;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(atk_float_);
    oprot.WriteFieldEnd();
    // The Stop marker closes the NpcInfo struct; the loop in Read needs it to exit.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("NpcInfo(");
    // The base text is appended with no separator, giving output like "NpcInfo(<base
    // text>elite_type_: 0,...)".
    __sb.Append(base.ToString());
    __sb.Append("elite_type_: ");
    __sb.Append(elite_type_);
    __sb.Append(",respawn_pos_: ");
    __sb.Append(respawn_pos_== null ? "<null>" : respawn_pos_.ToString());
    __sb.Append(",respawn_delay_: ");
    __sb.Append(respawn_delay_);
    __sb.Append(",patrol_radius_: ");
    __sb.Append(patrol_radius_);
    __sb.Append(",fight_radius_: ");
    __sb.Append(fight_radius_);
    __sb.Append(",alert_time_ms_: ");
    __sb.Append(alert_time_ms_);
    __sb.Append(",need_calc_damage_: ");
    __sb.Append(need_calc_damage_);
    __sb.Append(",skill_hurt_flag_: ");
    __sb.Append(skill_hurt_flag_);
    __sb.Append(",atk_float_: ");
    __sb.Append(atk_float_);
    __sb.Append(")");
    return __sb.ToString();
  }
}
