/*
 * Holds one skill's configuration record and moves it through Thrift: Read fills the fields from a
 * TProtocol, Write emits them with the same field IDs and wire types, Clone copies another
 * instance member by member, and ToString builds a debug string. Read and Write share one fixed
 * mapping from field ID to member, so any change to one side needs the same ID and TType on the
 * other or the value is silently skipped on read. Nested records are handled by calling their own
 * Clone, Read and Write, while the int, short, string and enum maps are copied entry by entry. The
 * copy constructor delegates all of its work to Clone.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Implements TBase so generic Thrift code can call Read and Write on it. Every member is public
/// and mutable, and both Read and Clone overwrite the instance in place rather than building a new
/// one.
/// </summary>
public class SkillCfgData : TBase
{
  /// <summary>
  /// Wire IDs: 1 id_, 2 type_, 3 target_type_, 4 name_, 15 to 20 for the flags, levels and
  /// priority, 30 to 32 for the avoidance members. The initial values here are what remains after
  /// Read when a field is absent from the stream or arrives with an unexpected wire type.
  /// </summary>
  public int id_ = 0;
  public sbyte type_ = 0;
  public sbyte target_type_ = 0;
  /// <summary>
  /// Starts as an empty string, not null. Write omits field 4 only when name_ is null, and Clone
  /// needs a non-null source name because String.Copy throws ArgumentNullException on null.
  /// </summary>
  public string name_ = "";
  public bool movable_ = false;
  public bool invincible_ = false;
  public bool end_move_forward_ = false;
  public int bati_level_ = 0;
  public int ani_id_ = 0;
  public sbyte priority_ = 0;
  public sbyte avoidance_type_ = 0;
  public short avoidance_priority_ = 0;
  public bool need_change_avoidance_ = false;
  public int effect_id_ = 0;
  /// <summary>
  /// The four int-keyed maps of nested records use wire IDs 110 to 113; each is written as an I32
  /// key followed by a Struct value.
  /// </summary>
  public Map<int,SkillLevelData> levels_data_ = new Map<int,SkillLevelData>(0);
  public Map<int,EffectCfgData> effects_lib_ = new Map<int,EffectCfgData>(0);
  public Map<int,EffectSubGroup> effect_sub_groups_ = new Map<int,EffectSubGroup>(0);
  public Map<int,DiePolicyCfgData> stage_die_policies_ = new Map<int,DiePolicyCfgData>(0);
  /// <summary>
  /// Wire ID 114, a list of Struct elements; Read, Write and Clone all keep the element order.
  /// </summary>
  public List<DelayEffect> delay_effects_ = new List<DelayEffect>();
  /// <summary>
  /// duration_ and use_distance_ travel as Thrift Double under IDs 116 and 117. Read has no case
  /// for ID 115, so such a field would fall to the default branch and be skipped.
  /// </summary>
  public double duration_ = 0;
  public double use_distance_ = 0;
  public sbyte through_type_ = 0;
  public short expend_mp_ = 0;
  /// <summary>
  /// String keys mapped to EffectType values; on the wire the enum is carried as an I32 (ID 120).
  /// </summary>
  public Map<string,EffectType> effect_cache_info_ = new Map<string,EffectType>(0);
  /// <summary>
  /// Both classification maps are int to int, IDs 121 and 122, and are copied and serialized by
  /// plain value.
  /// </summary>
  public Map<int,int> classfied_effects_ = new Map<int,int>(0);
  public Map<int,int> target_classfied_effects_ = new Map<int,int>(0);
  /// <summary>
  /// Short to short pairs under ID 200, written as I16 key and I16 value.
  /// </summary>
  public Map<short,short> used_buffs_ = new Map<short,short>(0);
  /// <summary>
  /// Int key to short value under ID 201; the key is read with ReadI32 and the value with ReadI16,
  /// matching the header Write emits.
  /// </summary>
  public Map<int,short> sub_skills_ = new Map<int,short>(0);

  public SkillCfgData() {
  }

  /// <summary>
  /// Field initializers run before this body, so every map and the list already exist when Clone
  /// fills them. A null src throws NullReferenceException at its first member access.
  /// </summary>
  public SkillCfgData( SkillCfgData src) {
    Clone( src);
  }

  /// <summary>
  /// Deep-copies src into this instance: scalars by value, name_ and string keys through
  /// String.Copy, and each nested record through a fresh object and that record's own Clone.
  /// Collections are refilled from the source's entries, and src itself is never modified.
  /// </summary>
  public void Clone( SkillCfgData src) {
    this.id_ = src.id_;
    this.type_ = src.type_;
    this.target_type_ = src.target_type_;
    // String.Copy yields a distinct string instance with the same characters.
    this.name_ = System.String.Copy( src.name_);
    this.movable_ = src.movable_;
    this.invincible_ = src.invincible_;
    this.end_move_forward_ = src.end_move_forward_;
    this.bati_level_ = src.bati_level_;
    this.ani_id_ = src.ani_id_;
    this.priority_ = src.priority_;
    this.avoidance_type_ = src.avoidance_type_;
    this.avoidance_priority_ = src.avoidance_priority_;
    this.need_change_avoidance_ = src.need_change_avoidance_;
    this.effect_id_ = src.effect_id_;
    // Each source value gets its own new SkillLevelData, so later edits to the copy's level
    // records do not reach src. Example: with a source holding keys 1 and 2, two new
    // SkillLevelData objects are created and stored under keys 1 and 2.
    levels_data_.Reset( src.levels_data_.Count);
    Map<int,SkillLevelData>.Enumerator levels_data_enum = src.levels_data_.GetEnumerator();
    while( levels_data_enum.MoveNext())
    {
      int levels_data_key = 0;
      SkillLevelData dstcp3 = new SkillLevelData();
      levels_data_key = levels_data_enum.Current.Key;
      dstcp3.Clone( levels_data_enum.Current.Value);
      levels_data_[levels_data_key] = dstcp3;
    }
    // Same per-entry deep copy as levels_data_, here for EffectCfgData values.
    effects_lib_.Reset( src.effects_lib_.Count);
    Map<int,EffectCfgData>.Enumerator effects_lib_enum = src.effects_lib_.GetEnumerator();
    while( effects_lib_enum.MoveNext())
    {
      int effects_lib_key = 0;
      EffectCfgData dstcp4 = new EffectCfgData();
      effects_lib_key = effects_lib_enum.Current.Key;
      dstcp4.Clone( effects_lib_enum.Current.Value);
      effects_lib_[effects_lib_key] = dstcp4;
    }
    // Same per-entry deep copy pattern, for EffectSubGroup values.
    effect_sub_groups_.Reset( src.effect_sub_groups_.Count);
    Map<int,EffectSubGroup>.Enumerator effect_sub_groups_enum = src.effect_sub_groups_.GetEnumerator();
    while( effect_sub_groups_enum.MoveNext())
    {
      int effect_sub_groups_key = 0;
      EffectSubGroup dstcp5 = new EffectSubGroup();
      effect_sub_groups_key = effect_sub_groups_enum.Current.Key;
      dstcp5.Clone( effect_sub_groups_enum.Current.Value);
      effect_sub_groups_[effect_sub_groups_key] = dstcp5;
    }
    // Same per-entry deep copy pattern, for DiePolicyCfgData values.
    stage_die_policies_.Reset( src.stage_die_policies_.Count);
    Map<int,DiePolicyCfgData>.Enumerator stage_die_policies_enum = src.stage_die_policies_.GetEnumerator();
    while( stage_die_policies_enum.MoveNext())
    {
      int stage_die_policies_key = 0;
      DiePolicyCfgData dstcp6 = new DiePolicyCfgData();
      stage_die_policies_key = stage_die_policies_enum.Current.Key;
      dstcp6.Clone( stage_die_policies_enum.Current.Value);
      stage_die_policies_[stage_die_policies_key] = dstcp6;
    }
    // Clear must come before the Capacity assignment: List<T>.Capacity throws
    // ArgumentOutOfRangeException when set below the current Count, and after Clear the Count is
    // 0.
    this.delay_effects_.Clear();
    this.delay_effects_.Capacity = src.delay_effects_.Count;
    for( int _iter7 = 0; _iter7 < src.delay_effects_.Count; ++_iter7)
    {
      // A new DelayEffect per element keeps the copy independent of src's list items.
      DelayEffect dstcp8 = new DelayEffect();
      dstcp8.Clone( src.delay_effects_[_iter7]);
      this.delay_effects_.Add( dstcp8);
    }
    this.duration_ = src.duration_;
    this.use_distance_ = src.use_distance_;
    this.through_type_ = src.through_type_;
    this.expend_mp_ = src.expend_mp_;
    // Keys go through String.Copy; EffectType is an enum, so values are copied by value and need
    // no clone.
    effect_cache_info_.Reset( src.effect_cache_info_.Count);
    Map<string,EffectType>.Enumerator effect_cache_info_enum = src.effect_cache_info_.GetEnumerator();
    while( effect_cache_info_enum.MoveNext())
    {
      string effect_cache_info_key = "";
      EffectType effect_cache_info_val = EffectType.NORMAL;
      effect_cache_info_key = System.String.Copy( effect_cache_info_enum.Current.Key);
      effect_cache_info_val = effect_cache_info_enum.Current.Value;
      effect_cache_info_[effect_cache_info_key] = effect_cache_info_val;
    }
    // Value-type keys and values need no cloning, so this and the following three maps copy each
    // pair directly.
    classfied_effects_.Reset( src.classfied_effects_.Count);
    Map<int,int>.Enumerator classfied_effects_enum = src.classfied_effects_.GetEnumerator();
    while( classfied_effects_enum.MoveNext())
    {
      int classfied_effects_key = 0;
      int classfied_effects_val = 0;
      classfied_effects_key = classfied_effects_enum.Current.Key;
      classfied_effects_val = classfied_effects_enum.Current.Value;
      classfied_effects_[classfied_effects_key] = classfied_effects_val;
    }
    target_classfied_effects_.Reset( src.target_classfied_effects_.Count);
    Map<int,int>.Enumerator target_classfied_effects_enum = src.target_classfied_effects_.GetEnumerator();
    while( target_classfied_effects_enum.MoveNext())
    {
      int target_classfied_effects_key = 0;
      int target_classfied_effects_val = 0;
      target_classfied_effects_key = target_classfied_effects_enum.Current.Key;
      target_classfied_effects_val = target_classfied_effects_enum.Current.Value;
      target_classfied_effects_[target_classfied_effects_key] = target_classfied_effects_val;
    }
    used_buffs_.Reset( src.used_buffs_.Count);
    Map<short,short>.Enumerator used_buffs_enum = src.used_buffs_.GetEnumerator();
    while( used_buffs_enum.MoveNext())
    {
      short used_buffs_key = 0;
      short used_buffs_val = 0;
      used_buffs_key = used_buffs_enum.Current.Key;
      used_buffs_val = used_buffs_enum.Current.Value;
      used_buffs_[used_buffs_key] = used_buffs_val;
    }
    sub_skills_.Reset( src.sub_skills_.Count);
    Map<int,short>.Enumerator sub_skills_enum = src.sub_skills_.GetEnumerator();
    while( sub_skills_enum.MoveNext())
    {
      int sub_skills_key = 0;
      short sub_skills_val = 0;
      sub_skills_key = sub_skills_enum.Current.Key;
      sub_skills_val = sub_skills_enum.Current.Value;
      sub_skills_[sub_skills_key] = sub_skills_val;
    }
  }

  /// <summary>
  /// Reads fields until the Stop marker, dispatching on field ID and checking each wire type before
  /// reading. Fields never seen keep their current values, so calling Read on a reused instance can
  /// leave stale scalars from earlier data, while a collection is cleared only when its field
  /// actually arrives. Field order in the stream does not matter.
  /// </summary>
  public virtual void Read (TProtocol iprot)
  {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      // The Stop marker written by Write's WriteFieldStop ends the loop; without it the loop would
      // keep reading past the struct.
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        // Each case reads only when the wire type matches. Example: ID 1 arriving as I32 sets id_;
        // ID 1 arriving as String is skipped whole and id_ keeps its prior value.
        case 1:
          if (field.Type == TType.I32) {
            this.id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Byte) {
            this.type_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Byte) {
            this.target_type_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Name is read as a Thrift string; a mismatched type leaves the previous name_ in place.
        case 4:
          if (field.Type == TType.String) {
            this.name_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Flags 15 to 17 must arrive as Bool; 18 and 19 as I32; 20 as Byte.
        case 15:
          if (field.Type == TType.Bool) {
            this.movable_ = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 16:
          if (field.Type == TType.Bool) {
            this.invincible_ = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 17:
          if (field.Type == TType.Bool) {
            this.end_move_forward_ = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 18:
          if (field.Type == TType.I32) {
            this.bati_level_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 19:
          if (field.Type == TType.I32) {
            this.ani_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 20:
          if (field.Type == TType.Byte) {
            this.priority_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // IDs 30 to 32 carry the avoidance settings as Byte, I16 and Bool respectively.
        case 30:
          if (field.Type == TType.Byte) {
            this.avoidance_type_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 31:
          if (field.Type == TType.I16) {
            this.avoidance_priority_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 32:
          if (field.Type == TType.Bool) {
            this.need_change_avoidance_ = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 109:
          if (field.Type == TType.I32) {
            this.effect_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Clears the map, reads the header, then reads exactly Count pairs, each an I32 key
        // followed by a full nested struct, so every value must be consumed before the next key is
        // read. Reset receives the header count before the loop.
        case 110:
          if (field.Type == TType.Map) {
            {
              this.levels_data_.Clear();
              TMap _map9 = iprot.ReadMapBegin();
              this.levels_data_.Reset(_map9.Count);
              for( int _i11 = 0; _i11 < _map9.Count; ++_i11)
              {
                int _key10;
                SkillLevelData _val12;
                _key10 = 0;
                _val12 = new SkillLevelData();
                _key10 = iprot.ReadI32();
                _val12.Read( iprot);
                levels_data_[_key10] = _val12;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 111:
          if (field.Type == TType.Map) {
            {
              // Same map-reading sequence for effect records under ID 111.
              this.effects_lib_.Clear();
              TMap _map15 = iprot.ReadMapBegin();
              this.effects_lib_.Reset(_map15.Count);
              for( int _i17 = 0; _i17 < _map15.Count; ++_i17)
              {
                int _key16;
                EffectCfgData _val18;
                _key16 = 0;
                _val18 = new EffectCfgData();
                _key16 = iprot.ReadI32();
                _val18.Read( iprot);
                effects_lib_[_key16] = _val18;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 112:
          if (field.Type == TType.Map) {
            {
              // Same map-reading sequence for sub-groups under ID 112.
              this.effect_sub_groups_.Clear();
              TMap _map21 = iprot.ReadMapBegin();
              this.effect_sub_groups_.Reset(_map21.Count);
              for( int _i23 = 0; _i23 < _map21.Count; ++_i23)
              {
                int _key22;
                EffectSubGroup _val24;
                _key22 = 0;
                _val24 = new EffectSubGroup();
                _key22 = iprot.ReadI32();
                _val24.Read( iprot);
                effect_sub_groups_[_key22] = _val24;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 113:
          if (field.Type == TType.Map) {
            {
              // Same map-reading sequence for die policies under ID 113.
              this.stage_die_policies_.Clear();
              TMap _map27 = iprot.ReadMapBegin();
              this.stage_die_policies_.Reset(_map27.Count);
              for( int _i29 = 0; _i29 < _map27.Count; ++_i29)
              {
                int _key28;
                DiePolicyCfgData _val30;
                _key28 = 0;
                _val30 = new DiePolicyCfgData();
                _key28 = iprot.ReadI32();
                _val30.Read( iprot);
                stage_die_policies_[_key28] = _val30;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 114:
          if (field.Type == TType.List) {
            {
              // Clearing first is what lets Capacity be set to the incoming count without
              // throwing, and it also drops elements from any earlier Read.
              this.delay_effects_.Clear();
              TList _list33 = iprot.ReadListBegin();
              this.delay_effects_.Capacity = _list33.Count;
              for( int _i34 = 0; _i34 < _list33.Count; ++_i34)
              {
                DelayEffect _elem35;
                _elem35 = new DelayEffect();
                _elem35.Read( iprot);
                this.delay_effects_.Add(_elem35);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          // Non-Double types for 116 and 117 are skipped, leaving the durations unchanged.
          break;
        case 116:
          if (field.Type == TType.Double) {
            this.duration_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 117:
          if (field.Type == TType.Double) {
            this.use_distance_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 118:
          if (field.Type == TType.Byte) {
            this.through_type_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 119:
          if (field.Type == TType.I16) {
            this.expend_mp_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 120:
          if (field.Type == TType.Map) {
            {
              this.effect_cache_info_.Clear();
              TMap _map36 = iprot.ReadMapBegin();
              this.effect_cache_info_.Reset(_map36.Count);
              for( int _i38 = 0; _i38 < _map36.Count; ++_i38)
              {
                string _key37;
                EffectType _val39;
                _key37 = "";
                _val39 = EffectType.NORMAL;
                _key37 = iprot.ReadString();
                // The cast accepts any int, so a number with no named EffectType member is stored
                // as an unnamed enum value without error.
                _val39 = (EffectType)iprot.ReadI32();
                effect_cache_info_[_key37] = _val39;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 121:
          if (field.Type == TType.Map) {
            {
              this.classfied_effects_.Clear();
              TMap _map41 = iprot.ReadMapBegin();
              this.classfied_effects_.Reset(_map41.Count);
              for( int _i43 = 0; _i43 < _map41.Count; ++_i43)
              {
                int _key42;
                int _val44;
                _key42 = 0;
                _val44 = 0;
                // Key then value, both I32, in the order Write emits them.
                _key42 = iprot.ReadI32();
                _val44 = iprot.ReadI32();
                classfied_effects_[_key42] = _val44;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 122:
          if (field.Type == TType.Map) {
            {
              this.target_classfied_effects_.Clear();
              TMap _map48 = iprot.ReadMapBegin();
              this.target_classfied_effects_.Reset(_map48.Count);
              for( int _i50 = 0; _i50 < _map48.Count; ++_i50)
              {
                int _key49;
                int _val51;
                _key49 = 0;
                _val51 = 0;
                _key49 = iprot.ReadI32();
                _val51 = iprot.ReadI32();
                target_classfied_effects_[_key49] = _val51;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 200:
          if (field.Type == TType.Map) {
            {
              this.used_buffs_.Clear();
              TMap _map55 = iprot.ReadMapBegin();
              this.used_buffs_.Reset(_map55.Count);
              for( int _i57 = 0; _i57 < _map55.Count; ++_i57)
              {
                short _key56;
                short _val58;
                _key56 = 0;
                _val58 = 0;
                // Both sides of used_buffs_ are I16 on the wire.
                _key56 = iprot.ReadI16();
                _val58 = iprot.ReadI16();
                used_buffs_[_key56] = _val58;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 201:
          if (field.Type == TType.Map) {
            {
              this.sub_skills_.Clear();
              TMap _map61 = iprot.ReadMapBegin();
              this.sub_skills_.Reset(_map61.Count);
              for( int _i63 = 0; _i63 < _map61.Count; ++_i63)
              {
                int _key62;
                short _val64;
                _key62 = 0;
                _val64 = 0;
                // Key read as I32, value as I16, matching the TMap header written for ID 201.
                _key62 = iprot.ReadI32();
                _val64 = iprot.ReadI16();
                sub_skills_[_key62] = _val64;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown IDs are skipped whole, which lets data carrying extra fields still load.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      // ReadFieldEnd closes every field, including skipped ones, before the next ReadFieldBegin.
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Writes fields in ascending ID order. Scalars are always written, even when zero or false,
  /// while string and collection members are written only when non-null. One TField object is
  /// reused and its Name, Type and ID are overwritten before each WriteFieldBegin.
  /// </summary>
  public virtual void Write (TProtocol oprot) {
    TStruct struc = new TStruct("SkillCfgData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(id_);
    oprot.WriteFieldEnd();
    field.Name = "type_";
    field.Type = TType.Byte;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(type_);
    oprot.WriteFieldEnd();
    field.Name = "target_type_";
    field.Type = TType.Byte;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(target_type_);
    oprot.WriteFieldEnd();
    // A null name_ omits field 4 entirely, so a reader keeps its own name_ value instead of
    // receiving an empty string.
    if (name_ != null) {
      field.Name = "name_";
      field.Type = TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(name_);
      oprot.WriteFieldEnd();
    }
    field.Name = "movable_";
    field.Type = TType.Bool;
    field.ID = 15;
    oprot.WriteFieldBegin(field);
    oprot.WriteBool(movable_);
    oprot.WriteFieldEnd();
    field.Name = "invincible_";
    field.Type = TType.Bool;
    field.ID = 16;
    oprot.WriteFieldBegin(field);
    oprot.WriteBool(invincible_);
    oprot.WriteFieldEnd();
    field.Name = "end_move_forward_";
    field.Type = TType.Bool;
    field.ID = 17;
    oprot.WriteFieldBegin(field);
    oprot.WriteBool(end_move_forward_);
    oprot.WriteFieldEnd();
    field.Name = "bati_level_";
    field.Type = TType.I32;
    field.ID = 18;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(bati_level_);
    oprot.WriteFieldEnd();
    field.Name = "ani_id_";
    field.Type = TType.I32;
    field.ID = 19;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(ani_id_);
    oprot.WriteFieldEnd();
    field.Name = "priority_";
    field.Type = TType.Byte;
    field.ID = 20;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(priority_);
    oprot.WriteFieldEnd();
    field.Name = "avoidance_type_";
    field.Type = TType.Byte;
    field.ID = 30;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(avoidance_type_);
    oprot.WriteFieldEnd();
    field.Name = "avoidance_priority_";
    field.Type = TType.I16;
    field.ID = 31;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(avoidance_priority_);
    oprot.WriteFieldEnd();
    field.Name = "need_change_avoidance_";
    field.Type = TType.Bool;
    field.ID = 32;
    oprot.WriteFieldBegin(field);
    oprot.WriteBool(need_change_avoidance_);
    oprot.WriteFieldEnd();
    field.Name = "effect_id_";
    field.Type = TType.I32;
    field.ID = 109;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(effect_id_);
    oprot.WriteFieldEnd();
    // A null map omits the field; an empty map is still written, as a header with count 0 and no
    // entries.
    if (levels_data_ != null) {
      field.Name = "levels_data_";
      field.Type = TType.Map;
      field.ID = 110;
        oprot.WriteFieldBegin(field);
        {
          // The header declares I32 keys and Struct values with the entry count. Example: two
          // levels write the header with count 2, then key, struct, key, struct.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, levels_data_.Count));
          Map<int,SkillLevelData>.Enumerator _iter67 = levels_data_.GetEnumerator();
          while( _iter67.MoveNext())
          {
            oprot.WriteI32(_iter67.Current.Key);
            // Each nested record writes its own begin, fields, stop and end markers.
            _iter67.Current.Value.Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
    }
    // Same pattern for ID 111.
    if (effects_lib_ != null) {
      field.Name = "effects_lib_";
      field.Type = TType.Map;
      field.ID = 111;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, effects_lib_.Count));
          Map<int,EffectCfgData>.Enumerator _iter68 = effects_lib_.GetEnumerator();
          while( _iter68.MoveNext())
          {
            oprot.WriteI32(_iter68.Current.Key);
            _iter68.Current.Value.Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
    }
    // Same pattern for ID 112.
    if (effect_sub_groups_ != null) {
      field.Name = "effect_sub_groups_";
      field.Type = TType.Map;
      field.ID = 112;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, effect_sub_groups_.Count));
          Map<int,EffectSubGroup>.Enumerator _iter69 = effect_sub_groups_.GetEnumerator();
          while( _iter69.MoveNext())
          {
            oprot.WriteI32(_iter69.Current.Key);
            _iter69.Current.Value.Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
    }
    // Same pattern for ID 113.
    if (stage_die_policies_ != null) {
      field.Name = "stage_die_policies_";
      field.Type = TType.Map;
      field.ID = 113;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, stage_die_policies_.Count));
          Map<int,DiePolicyCfgData>.Enumerator _iter70 = stage_die_policies_.GetEnumerator();
          while( _iter70.MoveNext())
          {
            oprot.WriteI32(_iter70.Current.Key);
            _iter70.Current.Value.Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
    }
    if (delay_effects_ != null) {
      field.Name = "delay_effects_";
      field.Type = TType.List;
      field.ID = 114;
        oprot.WriteFieldBegin(field);
        {
          // The list header carries the element type Struct and the count; elements follow in list
          // order.
          oprot.WriteListBegin(new TList(TType.Struct, delay_effects_.Count));
          for (int _iter71 = 0; _iter71 < delay_effects_.Count; ++_iter71)
          {
            delay_effects_[_iter71].Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
    }
    field.Name = "duration_";
    field.Type = TType.Double;
    field.ID = 116;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(duration_);
    oprot.WriteFieldEnd();
    field.Name = "use_distance_";
    field.Type = TType.Double;
    field.ID = 117;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(use_distance_);
    oprot.WriteFieldEnd();
    field.Name = "through_type_";
    field.Type = TType.Byte;
    field.ID = 118;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(through_type_);
    oprot.WriteFieldEnd();
    field.Name = "expend_mp_";
    field.Type = TType.I16;
    field.ID = 119;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(expend_mp_);
    oprot.WriteFieldEnd();
    if (effect_cache_info_ != null) {
      field.Name = "effect_cache_info_";
      field.Type = TType.Map;
      field.ID = 120;
        oprot.WriteFieldBegin(field);
        {
          // Declared as String keys and I32 values because the enum is written through its int
          // value.
          oprot.WriteMapBegin(new TMap(TType.String, TType.I32, effect_cache_info_.Count));
          Map<string,EffectType>.Enumerator _iter72 = effect_cache_info_.GetEnumerator();
          while( _iter72.MoveNext())
          {
            oprot.WriteString(_iter72.Current.Key);
            oprot.WriteI32((int)_iter72.Current.Value);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
    }
    // Both classification maps are written as I32 pairs.
    if (classfied_effects_ != null) {
      field.Name = "classfied_effects_";
      field.Type = TType.Map;
      field.ID = 121;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, classfied_effects_.Count));
          Map<int,int>.Enumerator _iter73 = classfied_effects_.GetEnumerator();
          while( _iter73.MoveNext())
          {
            oprot.WriteI32(_iter73.Current.Key);
            oprot.WriteI32(_iter73.Current.Value);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
    }
    if (target_classfied_effects_ != null) {
      field.Name = "target_classfied_effects_";
      field.Type = TType.Map;
      field.ID = 122;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, target_classfied_effects_.Count));
          Map<int,int>.Enumerator _iter74 = target_classfied_effects_.GetEnumerator();
          while( _iter74.MoveNext())
          {
            oprot.WriteI32(_iter74.Current.Key);
            oprot.WriteI32(_iter74.Current.Value);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
    }
    if (used_buffs_ != null) {
      field.Name = "used_buffs_";
      field.Type = TType.Map;
      field.ID = 200;
        oprot.WriteFieldBegin(field);
        {
          // I16 pairs, matching the ReadI16 calls used for ID 200.
          oprot.WriteMapBegin(new TMap(TType.I16, TType.I16, used_buffs_.Count));
          Map<short,short>.Enumerator _iter75 = used_buffs_.GetEnumerator();
          while( _iter75.MoveNext())
          {
            oprot.WriteI16(_iter75.Current.Key);
            oprot.WriteI16(_iter75.Current.Value);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
    }
    if (sub_skills_ != null) {
      field.Name = "sub_skills_";
      field.Type = TType.Map;
      field.ID = 201;
        oprot.WriteFieldBegin(field);
        {
          // I32 key and I16 value, matching Read's handling of ID 201.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.I16, sub_skills_.Count));
          Map<int,short>.Enumerator _iter76 = sub_skills_.GetEnumerator();
          while( _iter76.MoveNext())
          {
            oprot.WriteI32(_iter76.Current.Key);
            oprot.WriteI16(_iter76.Current.Value);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
    }
    // The Stop marker is what Read's loop breaks on; it must follow the last field.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Builds a single-line debug text with each member labelled by its field name, in the same order
  /// as Write.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("SkillCfgData(");
    __sb.Append("id_: ");
    __sb.Append(id_);
    __sb.Append(",type_: ");
    __sb.Append(type_);
    __sb.Append(",target_type_: ");
    __sb.Append(target_type_);
    __sb.Append(",name_: ");
    // StringBuilder.Append with a null string appends nothing, so a null name shows as an empty
    // value.
    __sb.Append(name_);
    __sb.Append(",movable_: ");
    __sb.Append(movable_);
    __sb.Append(",invincible_: ");
    __sb.Append(invincible_);
    __sb.Append(",end_move_forward_: ");
    __sb.Append(end_move_forward_);
    __sb.Append(",bati_level_: ");
    __sb.Append(bati_level_);
    __sb.Append(",ani_id_: ");
    __sb.Append(ani_id_);
    __sb.Append(",priority_: ");
    __sb.Append(priority_);
    __sb.Append(",avoidance_type_: ");
    __sb.Append(avoidance_type_);
    __sb.Append(",avoidance_priority_: ");
    __sb.Append(avoidance_priority_);
    __sb.Append(",need_change_avoidance_: ");
    __sb.Append(need_change_avoidance_);
    __sb.Append(",effect_id_: ");
    __sb.Append(effect_id_);
    __sb.Append(",levels_data_: ");
    // Collections go through Append(object), which uses each object's own ToString, so their
    // appearance depends on that type's implementation.
    __sb.Append(levels_data_);
    __sb.Append(",effects_lib_: ");
    __sb.Append(effects_lib_);
    __sb.Append(",effect_sub_groups_: ");
    __sb.Append(effect_sub_groups_);
    __sb.Append(",stage_die_policies_: ");
    __sb.Append(stage_die_policies_);
    __sb.Append(",delay_effects_: ");
    // List<T> does not override ToString, so this shows the list's type name rather than its
    // elements.
    __sb.Append(delay_effects_);
    __sb.Append(",duration_: ");
    __sb.Append(duration_);
    __sb.Append(",use_distance_: ");
    __sb.Append(use_distance_);
    __sb.Append(",through_type_: ");
    __sb.Append(through_type_);
    __sb.Append(",expend_mp_: ");
    __sb.Append(expend_mp_);
    __sb.Append(",effect_cache_info_: ");
    __sb.Append(effect_cache_info_);
    __sb.Append(",classfied_effects_: ");
    __sb.Append(classfied_effects_);
    __sb.Append(",target_classfied_effects_: ");
    __sb.Append(target_classfied_effects_);
    __sb.Append(",used_buffs_: ");
    __sb.Append(used_buffs_);
    __sb.Append(",sub_skills_: ");
    __sb.Append(sub_skills_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
