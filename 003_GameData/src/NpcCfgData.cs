/*
 * Defines three Thrift-serializable NPC configuration records: NpcClassData, holding per-class
 * combat and display values plus a list of ints; NpcAttrFixCfg, holding three doubles; and NpcCfg,
 * holding short-keyed maps of both record types and a map of doubles. Each type reads itself from
 * a TProtocol field by field, dispatching on field ID and skipping unknown IDs or mismatched wire
 * types. It writes its fields back in ascending ID order, closed by a stop marker. NpcCfg's Read
 * and Write recurse into the element types' own Read and Write for map values. Clone and the copy
 * constructors fill lists and maps with new objects, so no values are shared by reference with the
 * source.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

using CoreSystem.Basis;

/// <summary>
/// The IDs used on the wire are 1, 2, 4 to 8, 13, 14, 16 to 25 and 27 to 33. Incoming fields
/// numbered 3, 9 to 12, 15 or 26 therefore reach the default branch of Read and are skipped.
/// </summary>
public class NpcClassData : TBase, TAbstractBase
{
  public short class_id_;

  public sbyte type_;

  public sbyte job_type_;

  public short level_;

  public sbyte elite_type_;

  public bool attackable_;

  public short attr_fix_id_;

  /// <summary>
  /// Starts as an empty string rather than null, so Write emits field 13 even for a freshly
  /// constructed instance. Assigning null makes Write omit the field.
  /// </summary>
  public string name_ = "";

  public int hp_;

  public int max_hp_;

  public int atk_;

  public int def_;

  public short hit_;

  public short crt_;

  public int weapon_res_id_left_;

  public int weapon_res_id_right_;

  public double fight_speed_;

  public double idle_speed_;

  public int res_id_;

  /// <summary>
  /// Created with the instance. Read and Clone refill this same list object in place rather than
  /// replacing it, so any code holding a reference to it sees the new contents.
  /// </summary>
  public List<int> skill_pool_ = new List<int>();

  public double scale_;

  public double atk_float_;

  public int portrait_id_;

  public int icon_id_;

  public double recycle_delay_;

  public sbyte allow_dead_type_;

  /// <summary>
  /// Leaves every numeric field at zero, attackable_ false, name_ empty and skill_pool_ empty until
  /// Read or Clone fills them.
  /// </summary>
  public NpcClassData()
  {
  }

  /// <summary>
  /// Delegates to Clone, so src must be non-null, and so must its name_ and skill_pool_.
  /// </summary>
  public NpcClassData(NpcClassData src)
  {
    Clone(src);
  }

  /// <summary>
  /// Overwrites every field from src. Scalars are copied by value, and name_ goes through
  /// string.Copy, which throws ArgumentNullException when src.name_ is null. skill_pool_ keeps its
  /// own list object and receives src's elements one by one, so later changes to either list leave
  /// the other untouched.
  /// </summary>
  public void Clone(NpcClassData src)
  {
    class_id_ = src.class_id_;
    type_ = src.type_;
    job_type_ = src.job_type_;
    level_ = src.level_;
    elite_type_ = src.elite_type_;
    attackable_ = src.attackable_;
    attr_fix_id_ = src.attr_fix_id_;
    name_ = (string)string.Copy(src.name_);
    hp_ = src.hp_;
    max_hp_ = src.max_hp_;
    atk_ = src.atk_;
    def_ = src.def_;
    hit_ = src.hit_;
    crt_ = src.crt_;
    weapon_res_id_left_ = src.weapon_res_id_left_;
    weapon_res_id_right_ = src.weapon_res_id_right_;
    fight_speed_ = src.fight_speed_;
    idle_speed_ = src.idle_speed_;
    res_id_ = src.res_id_;
    // Clear must run before Capacity is set, because List<T> throws ArgumentOutOfRangeException
    // when Capacity is set below Count. For example, if this list holds 5 skills and src holds 2,
    // setting Capacity to 2 first would throw. After Clear, Count is 0 and the buffer shrinks to 2
    // slots.
    skill_pool_.Clear();
    skill_pool_.Capacity = src.skill_pool_.Count;
    for (int _i1 = 0; _i1 < src.skill_pool_.Count; ++_i1)
    {
      int _elem2 = default(int);
      _elem2 = src.skill_pool_[_i1];
      skill_pool_.Add(_elem2);
    }
    scale_ = src.scale_;
    atk_float_ = src.atk_float_;
    portrait_id_ = src.portrait_id_;
    icon_id_ = src.icon_id_;
    recycle_delay_ = src.recycle_delay_;
    allow_dead_type_ = src.allow_dead_type_;
  }

  /// <summary>
  /// Consumes one struct from iprot, reading field headers until a Stop field arrives. Fields
  /// absent from the input keep whatever value the instance already held, so reading into a reused
  /// instance can mix old and new values. skill_pool_ is cleared only when field 27 itself arrives.
  /// </summary>
  public virtual void Read(TProtocol iprot)
  {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      // A Stop header marks the end of this struct's fields; it carries no ID or value, so the
      // loop exits before the switch and ReadStructEnd closes the struct.
      if (field.Type == TType.Stop) { 
        break;
      }
      // Each case checks the wire type before reading. A field whose ID matches but whose type
      // differs is passed to TProtocolUtil.Skip and the member keeps its prior value, so the field
      // is never read as the wrong type.
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I16) {
            class_id_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Byte) {
            type_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Byte) {
            job_type_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I16) {
            level_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.Byte) {
            elite_type_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.Bool) {
            attackable_ = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.I16) {
            attr_fix_id_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 13:
          if (field.Type == TType.String) {
            name_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 14:
          if (field.Type == TType.I32) {
            hp_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 16:
          if (field.Type == TType.I32) {
            max_hp_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 17:
          if (field.Type == TType.I32) {
            atk_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 18:
          if (field.Type == TType.I32) {
            def_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 19:
          if (field.Type == TType.I16) {
            hit_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 20:
          if (field.Type == TType.I16) {
            crt_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 21:
          if (field.Type == TType.I32) {
            weapon_res_id_left_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 22:
          if (field.Type == TType.I32) {
            weapon_res_id_right_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 23:
          if (field.Type == TType.Double) {
            fight_speed_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 24:
          if (field.Type == TType.Double) {
            idle_speed_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 25:
          if (field.Type == TType.I32) {
            res_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 27:
          if (field.Type == TType.List) {
            {
              // Clearing first means the list ends up holding only this field's elements, even if
              // it already had entries. The element type in the list header isn't checked: each of
              // the Count elements is read as an I32.
              skill_pool_.Clear();
              TList _list3 = iprot.ReadListBegin();
              // Preallocates from the header count so the Add calls below don't grow the buffer
              // repeatedly. A count of 0 leaves an empty list with no spare capacity.
              skill_pool_.Capacity = _list3.Count;
              for (int _i4 = 0; _i4 < _list3.Count; ++_i4)
              {
                int _elem5 = default(int);
                _elem5 = iprot.ReadI32();
                skill_pool_.Add(_elem5);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 28:
          if (field.Type == TType.Double) {
            scale_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 29:
          if (field.Type == TType.Double) {
            atk_float_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 30:
          if (field.Type == TType.I32) {
            portrait_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 31:
          if (field.Type == TType.I32) {
            icon_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 32:
          if (field.Type == TType.Double) {
            recycle_delay_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 33:
          if (field.Type == TType.Byte) {
            allow_dead_type_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown IDs are consumed with Skip, so input carrying fields this class doesn't define
        // still parses, and the stream stays aligned for the next header.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      // Called after every field, including skipped ones, so each ReadFieldBegin is paired with a
      // ReadFieldEnd before the next header is read.
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Writes the fields in ascending ID order. Every scalar is written unconditionally, so a zero or
  /// false value is sent explicitly rather than omitted; only name_ and skill_pool_ have null
  /// checks. One TField is reused, with its Name, Type and ID reassigned before each
  /// WriteFieldBegin.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("NpcClassData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "class_id_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(class_id_);
    oprot.WriteFieldEnd();
    field.Name = "type_";
    field.Type = TType.Byte;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(type_);
    oprot.WriteFieldEnd();
    field.Name = "job_type_";
    field.Type = TType.Byte;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(job_type_);
    oprot.WriteFieldEnd();
    field.Name = "level_";
    field.Type = TType.I16;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(level_);
    oprot.WriteFieldEnd();
    field.Name = "elite_type_";
    field.Type = TType.Byte;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(elite_type_);
    oprot.WriteFieldEnd();
    field.Name = "attackable_";
    field.Type = TType.Bool;
    field.ID = 7;
    oprot.WriteFieldBegin(field);
    oprot.WriteBool(attackable_);
    oprot.WriteFieldEnd();
    field.Name = "attr_fix_id_";
    field.Type = TType.I16;
    field.ID = 8;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(attr_fix_id_);
    oprot.WriteFieldEnd();
    // When name_ is null, field 13 is left out entirely, and a reader then keeps whatever name_ it
    // already held.
    if (name_ != null) {
      field.Name = "name_";
      field.Type = TType.String;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(name_);
      oprot.WriteFieldEnd();
    }
    field.Name = "hp_";
    field.Type = TType.I32;
    field.ID = 14;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(hp_);
    oprot.WriteFieldEnd();
    field.Name = "max_hp_";
    field.Type = TType.I32;
    field.ID = 16;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(max_hp_);
    oprot.WriteFieldEnd();
    field.Name = "atk_";
    field.Type = TType.I32;
    field.ID = 17;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(atk_);
    oprot.WriteFieldEnd();
    field.Name = "def_";
    field.Type = TType.I32;
    field.ID = 18;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(def_);
    oprot.WriteFieldEnd();
    field.Name = "hit_";
    field.Type = TType.I16;
    field.ID = 19;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(hit_);
    oprot.WriteFieldEnd();
    field.Name = "crt_";
    field.Type = TType.I16;
    field.ID = 20;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(crt_);
    oprot.WriteFieldEnd();
    field.Name = "weapon_res_id_left_";
    field.Type = TType.I32;
    field.ID = 21;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(weapon_res_id_left_);
    oprot.WriteFieldEnd();
    field.Name = "weapon_res_id_right_";
    field.Type = TType.I32;
    field.ID = 22;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(weapon_res_id_right_);
    oprot.WriteFieldEnd();
    field.Name = "fight_speed_";
    field.Type = TType.Double;
    field.ID = 23;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(fight_speed_);
    oprot.WriteFieldEnd();
    field.Name = "idle_speed_";
    field.Type = TType.Double;
    field.ID = 24;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(idle_speed_);
    oprot.WriteFieldEnd();
    field.Name = "res_id_";
    field.Type = TType.I32;
    field.ID = 25;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(res_id_);
    oprot.WriteFieldEnd();
    // When non-null, the list is written as a header declaring element type I32 and the current
    // count, followed by exactly that many I32 values; Read loops on that count.
    if (skill_pool_ != null) {
      field.Name = "skill_pool_";
      field.Type = TType.List;
      field.ID = 27;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.I32, skill_pool_.Count));
        foreach (int _iter6 in skill_pool_)
        {
          oprot.WriteI32(_iter6);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    field.Name = "scale_";
    field.Type = TType.Double;
    field.ID = 28;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(scale_);
    oprot.WriteFieldEnd();
    field.Name = "atk_float_";
    field.Type = TType.Double;
    field.ID = 29;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(atk_float_);
    oprot.WriteFieldEnd();
    field.Name = "portrait_id_";
    field.Type = TType.I32;
    field.ID = 30;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(portrait_id_);
    oprot.WriteFieldEnd();
    field.Name = "icon_id_";
    field.Type = TType.I32;
    field.ID = 31;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(icon_id_);
    oprot.WriteFieldEnd();
    field.Name = "recycle_delay_";
    field.Type = TType.Double;
    field.ID = 32;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(recycle_delay_);
    oprot.WriteFieldEnd();
    field.Name = "allow_dead_type_";
    field.Type = TType.Byte;
    field.ID = 33;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(allow_dead_type_);
    oprot.WriteFieldEnd();
    // The stop field ends the field sequence; Read's loop depends on it to terminate.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Builds a single-line dump of every field as "name: value" pairs separated by commas.
  /// skill_pool_ is appended through List&lt;int&gt;.ToString, which yields the list's type name,
  /// not its elements.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("NpcClassData(");
    __sb.Append("class_id_: ");
    __sb.Append(class_id_);
    __sb.Append(",type_: ");
    __sb.Append(type_);
    __sb.Append(",job_type_: ");
    __sb.Append(job_type_);
    __sb.Append(",level_: ");
    __sb.Append(level_);
    __sb.Append(",elite_type_: ");
    __sb.Append(elite_type_);
    __sb.Append(",attackable_: ");
    __sb.Append(attackable_);
    __sb.Append(",attr_fix_id_: ");
    __sb.Append(attr_fix_id_);
    __sb.Append(",name_: ");
    __sb.Append(name_);
    __sb.Append(",hp_: ");
    __sb.Append(hp_);
    __sb.Append(",max_hp_: ");
    __sb.Append(max_hp_);
    __sb.Append(",atk_: ");
    __sb.Append(atk_);
    __sb.Append(",def_: ");
    __sb.Append(def_);
    __sb.Append(",hit_: ");
    __sb.Append(hit_);
    __sb.Append(",crt_: ");
    __sb.Append(crt_);
    __sb.Append(",weapon_res_id_left_: ");
    __sb.Append(weapon_res_id_left_);
    __sb.Append(",weapon_res_id_right_: ");
    __sb.Append(weapon_res_id_right_);
    __sb.Append(",fight_speed_: ");
    __sb.Append(fight_speed_);
    __sb.Append(",idle_speed_: ");
    __sb.Append(idle_speed_);
    __sb.Append(",res_id_: ");
    __sb.Append(res_id_);
    __sb.Append(",skill_pool_: ");
    __sb.Append(skill_pool_);
    __sb.Append(",scale_: ");
    __sb.Append(scale_);
    __sb.Append(",atk_float_: ");
    __sb.Append(atk_float_);
    __sb.Append(",portrait_id_: ");
    __sb.Append(portrait_id_);
    __sb.Append(",icon_id_: ");
    __sb.Append(icon_id_);
    __sb.Append(",recycle_delay_: ");
    __sb.Append(recycle_delay_);
    __sb.Append(",allow_dead_type_: ");
    __sb.Append(allow_dead_type_);
    __sb.Append(")");
    return __sb.ToString();
  }

}

/// <summary>
/// Three double fields with wire IDs 1 to 3, read and written in the same pattern as NpcClassData.
/// It has no reference members, so Clone is a plain value copy.
/// </summary>
public class NpcAttrFixCfg : TBase, TAbstractBase
{
  public double hurt_rate_;

  public double def_rate_;

  public double alive_time_;

  public NpcAttrFixCfg()
  {
  }

  public NpcAttrFixCfg(NpcAttrFixCfg src)
  {
    Clone(src);
  }

  public void Clone(NpcAttrFixCfg src)
  {
    hurt_rate_ = src.hurt_rate_;
    def_rate_ = src.def_rate_;
    alive_time_ = src.alive_time_;
  }

  /// <summary>
  /// Accepts only Double for IDs 1 to 3. Any other type on those IDs, and every other ID, is
  /// skipped, and fields that don't arrive keep their current values.
  /// </summary>
  public virtual void Read(TProtocol iprot)
  {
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
          if (field.Type == TType.Double) {
            def_rate_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Double) {
            alive_time_ = iprot.ReadDouble();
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
  /// Always writes all three doubles, so default zeros are sent as 0.0 rather than omitted.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("NpcAttrFixCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "hurt_rate_";
    field.Type = TType.Double;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(hurt_rate_);
    oprot.WriteFieldEnd();
    field.Name = "def_rate_";
    field.Type = TType.Double;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(def_rate_);
    oprot.WriteFieldEnd();
    field.Name = "alive_time_";
    field.Type = TType.Double;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(alive_time_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Formats the three doubles as "name: value" pairs inside NpcAttrFixCfg( ... ).
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("NpcAttrFixCfg(");
    __sb.Append("hurt_rate_: ");
    __sb.Append(hurt_rate_);
    __sb.Append(",def_rate_: ");
    __sb.Append(def_rate_);
    __sb.Append(",alive_time_: ");
    __sb.Append(alive_time_);
    __sb.Append(")");
    return __sb.ToString();
  }

}

/// <summary>
/// Holds three maps keyed by short: NpcClassData values on wire field 1, doubles on field 2, and
/// NpcAttrFixCfg values on field 3.
/// </summary>
public class NpcCfg : TBase, TAbstractBase
{
  /// <summary>
  /// Created with the instance. Read and Clone call Clear or Reset on all three maps without
  /// checking for null, so the maps must stay non-null for those calls even though Write checks.
  /// </summary>
  public Map<short, NpcClassData> npc_class_data_map_ = new Map<short, NpcClassData>(0);

  public Map<short, double> npc_skill_hurt_rate_ = new Map<short, double>(0);

  public Map<short, NpcAttrFixCfg> npc_attr_fix_cfg_ = new Map<short, NpcAttrFixCfg>(0);

  public NpcCfg()
  {
  }

  public NpcCfg(NpcCfg src)
  {
    Clone(src);
  }

  /// <summary>
  /// Refills each map in place from src, first calling Reset with the source map's count. Each
  /// NpcClassData and NpcAttrFixCfg value is cloned into a new instance, so the two configs share
  /// no value objects; the doubles are copied by value.
  /// </summary>
  public void Clone(NpcCfg src)
  {
    npc_class_data_map_.Reset(src.npc_class_data_map_.Count);
    Map<short, NpcClassData>.Enumerator _iter9 = src.npc_class_data_map_.GetEnumerator();
    short _key10 = default(short);
    NpcClassData _val11 = new NpcClassData();
    while (_iter9.MoveNext())
    {
      _key10 = default(short);
      // A new NpcClassData for each entry is needed. Reusing the instance allocated before the
      // loop would leave every key pointing at one object that holds the last entry's values.
      _val11 = new NpcClassData();
      KeyValuePair<short, NpcClassData> __dict12 = _iter9.Current;
      _key10 = (short)__dict12.Key;
      // Current.Value here is the same entry as __dict12, so the key and the cloned value always
      // come from one pair.
      _val11.Clone(_iter9.Current.Value);
      npc_class_data_map_[_key10] = _val11;
    }
    npc_skill_hurt_rate_.Reset(src.npc_skill_hurt_rate_.Count);
    Map<short, double>.Enumerator _iter13 = src.npc_skill_hurt_rate_.GetEnumerator();
    short _key14 = default(short);
    double _val15 = default(double);
    while (_iter13.MoveNext())
    {
      _key14 = default(short);
      _val15 = default(double);
      KeyValuePair<short, double> __dict16 = _iter13.Current;
      _key14 = (short)__dict16.Key;
      // Doubles need no cloning; the value is stored directly under its key.
      _val15 = (double)_iter13.Current.Value;
      npc_skill_hurt_rate_[_key14] = _val15;
    }
    npc_attr_fix_cfg_.Reset(src.npc_attr_fix_cfg_.Count);
    Map<short, NpcAttrFixCfg>.Enumerator _iter17 = src.npc_attr_fix_cfg_.GetEnumerator();
    short _key18 = default(short);
    NpcAttrFixCfg _val19 = new NpcAttrFixCfg();
    while (_iter17.MoveNext())
    {
      _key18 = default(short);
      // A fresh NpcAttrFixCfg per entry, for the same reason as the class records above.
      _val19 = new NpcAttrFixCfg();
      KeyValuePair<short, NpcAttrFixCfg> __dict20 = _iter17.Current;
      _key18 = (short)__dict20.Key;
      _val19.Clone(_iter17.Current.Value);
      npc_attr_fix_cfg_[_key18] = _val19;
    }
  }

  /// <summary>
  /// Reads up to three map fields. For each map field present, the map is cleared, Reset is called
  /// with the header count, and then exactly that many entries are read. A map whose field is
  /// missing or has the wrong wire type keeps its prior contents.
  /// </summary>
  public virtual void Read(TProtocol iprot)
  {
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
          if (field.Type == TType.Map) {
            {
              npc_class_data_map_.Clear();
              TMap _map21 = iprot.ReadMapBegin();
              npc_class_data_map_.Reset(_map21.Count);
              // Each entry is read as an I16 key followed by its value, matching the order Write
              // uses. The key and value type codes in the TMap header aren't checked.
              for (int _i22 = 0; _i22 < _map21.Count; ++_i22)
              {
                short _key23 = default(short);
                // Each value is a fresh NpcClassData filled by its own Read, which consumes the
                // nested struct up to that struct's Stop field before the next key is read.
                NpcClassData _val24 = new NpcClassData();
                _key23 = iprot.ReadI16();
                _val24.Read(iprot);
                npc_class_data_map_[_key23] = _val24;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Map) {
            {
              npc_skill_hurt_rate_.Clear();
              TMap _map25 = iprot.ReadMapBegin();
              npc_skill_hurt_rate_.Reset(_map25.Count);
              for (int _i26 = 0; _i26 < _map25.Count; ++_i26)
              {
                short _key27 = default(short);
                double _val28 = default(double);
                _key27 = iprot.ReadI16();
                // Values in this map are plain doubles read directly, with no nested struct.
                _val28 = iprot.ReadDouble();
                npc_skill_hurt_rate_[_key27] = _val28;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Map) {
            {
              npc_attr_fix_cfg_.Clear();
              TMap _map29 = iprot.ReadMapBegin();
              npc_attr_fix_cfg_.Reset(_map29.Count);
              for (int _i30 = 0; _i30 < _map29.Count; ++_i30)
              {
                short _key31 = default(short);
                NpcAttrFixCfg _val32 = new NpcAttrFixCfg();
                _key31 = iprot.ReadI16();
                // The nested NpcAttrFixCfg.Read consumes its own fields up to its Stop marker,
                // leaving the stream at the next key.
                _val32.Read(iprot);
                npc_attr_fix_cfg_[_key31] = _val32;
              }
              iprot.ReadMapEnd();
            }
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
  /// Writes each non-null map as a map field, in ascending ID order. The header gives key type I16,
  /// the value type and the count, followed by entries in the enumerator's order; struct values
  /// write themselves through their own Write.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("NpcCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (npc_class_data_map_ != null) {
      field.Name = "npc_class_data_map_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // The reader loops exactly this many times, so the number of entries enumerated below must
        // equal Count or the following fields would be misread.
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, npc_class_data_map_.Count));
        Map<short, NpcClassData>.Enumerator _iter33 = npc_class_data_map_.GetEnumerator();
        while (_iter33.MoveNext())
        {
          oprot.WriteI16(_iter33.Current.Key);
          _iter33.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (npc_skill_hurt_rate_ != null) {
      field.Name = "npc_skill_hurt_rate_";
      field.Type = TType.Map;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      {
        // Header for field 2: I16 keys, Double values and the entry count, followed by each key
        // and double in turn.
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Double, npc_skill_hurt_rate_.Count));
        Map<short, double>.Enumerator _iter34 = npc_skill_hurt_rate_.GetEnumerator();
        while (_iter34.MoveNext())
        {
          oprot.WriteI16(_iter34.Current.Key);
          oprot.WriteDouble(_iter34.Current.Value);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (npc_attr_fix_cfg_ != null) {
      field.Name = "npc_attr_fix_cfg_";
      field.Type = TType.Map;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      {
        // Header for field 3: I16 keys and Struct values, with each NpcAttrFixCfg writing its own
        // fields and stop marker.
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, npc_attr_fix_cfg_.Count));
        Map<short, NpcAttrFixCfg>.Enumerator _iter35 = npc_attr_fix_cfg_.GetEnumerator();
        while (_iter35.MoveNext())
        {
          oprot.WriteI16(_iter35.Current.Key);
          _iter35.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // Terminates NpcCfg's field list; nested structs have already written their own stop markers.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Appends each of the three maps through that map's own ToString, so what appears depends on
  /// that type's formatting.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("NpcCfg(");
    __sb.Append("npc_class_data_map_: ");
    __sb.Append(npc_class_data_map_);
    __sb.Append(",npc_skill_hurt_rate_: ");
    __sb.Append(npc_skill_hurt_rate_);
    __sb.Append(",npc_attr_fix_cfg_: ");
    __sb.Append(npc_attr_fix_cfg_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
