/*
 * Describes one buff: scalar settings, display strings, a die policy, and four maps holding
 * per-level data, an effect library, effect sub-groups and a short-to-short table. Read consumes
 * fields from a Thrift protocol by ID until the Stop marker, checking each field's wire type and
 * skipping unknown IDs or mismatched types, so anything absent from the stream keeps its current
 * value. Write emits every scalar unconditionally and each string, struct or map only when
 * non-null, in ascending ID order, then Stop. Clone copies in place, giving each map value a fresh
 * instance filled through that type's own Clone, and ToString renders all fields as text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class BuffCfgData : TBase
{

  public short class_id_ = 0;


  /// <summary>
  /// sbyte because Thrift's byte type is signed, so values run from -128 to 127; the same range
  /// holds for show_character_ and show_creature_.
  /// </summary>
  public sbyte type_ = 0;


  /// <summary>
  /// passive_type_, interrupt_type_ and group_type_ are I32 fields 3 to 5, each assigned only when
  /// the incoming field is tagged I32; any other tag leaves the current value.
  /// </summary>
  public int passive_type_ = 0;


  public int interrupt_type_ = 0;


  public int group_type_ = 0;


  /// <summary>
  /// Wire field 6; the next ID used is 8, so an incoming field with ID 7 falls to the default
  /// branch and is skipped.
  /// </summary>
  public bool clear_on_die_ = false;


  public int max_layer_count_ = 0;


  public int cool_down_time_ = 0;


  /// <summary>
  /// Starts as an empty string rather than null, so Write emits field 10 and Clone's string.Copy,
  /// which throws on null, has a value to copy.
  /// </summary>
  public string name_ = "";


  public int ani_id_ = 0;


  public int hurt_effect_id_ = 0;


  public sbyte show_character_ = 0;


  public sbyte show_creature_ = 0;


  public string show_color_ = "";


  /// <summary>
  /// Allocated up front because Clone and Read both call into this existing instance instead of
  /// creating one; if it were set to null, those calls would throw NullReferenceException.
  /// </summary>
  public DiePolicyCfgData die_policy_ = new DiePolicyCfgData();


  /// <summary>
  /// The int key is stored separately from the value's own level_ field, and the code never
  /// compares the two.
  /// </summary>
  public Map<int,BuffLevelCfgData> levels_data_ = new Map<int, BuffLevelCfgData>(0);


  public Map<int,EffectCfgData> effects_lib_ = new Map<int, EffectCfgData>(0);


  public Map<int,EffectSubGroup> effect_sub_groups_ = new Map<int, EffectSubGroup>(0);


  /// <summary>
  /// The only map with scalar values: keys and values are both I16 on the wire, so Clone copies
  /// them directly with no nested Clone calls.
  /// </summary>
  public Map<short,short> used_buffs_ = new Map<short, short>(0);


  public BuffCfgData() {
  }

  public BuffCfgData(BuffCfgData src) {
    Clone(src);
  }

  /// <summary>
  /// Copies src into this instance in place rather than swapping references: scalars by value,
  /// strings through string.Copy, die_policy_ through its own Clone, and each map entry into a
  /// newly allocated value, so no map value object is shared with src afterwards.
  /// </summary>
  public void Clone(BuffCfgData src) {
    class_id_ = src.class_id_;
    type_ = src.type_;
    passive_type_ = src.passive_type_;
    interrupt_type_ = src.interrupt_type_;
    group_type_ = src.group_type_;
    clear_on_die_ = src.clear_on_die_;
    max_layer_count_ = src.max_layer_count_;
    cool_down_time_ = src.cool_down_time_;
    // string.Copy throws ArgumentNullException when given null, so src.name_ and src.show_color_
    // must be non-null here.
    name_ = string.Copy(src.name_);
    ani_id_ = src.ani_id_;
    hurt_effect_id_ = src.hurt_effect_id_;
    show_character_ = src.show_character_;
    show_creature_ = src.show_creature_;
    show_color_ = string.Copy(src.show_color_);
    die_policy_.Clone(src.die_policy_);
    levels_data_.Reset(src.levels_data_.Count);
    foreach(KeyValuePair<int, BuffLevelCfgData> __iter1 in src.levels_data_)
    {
      int __tmp_key = 0;
      BuffLevelCfgData __tmp_value;
      // A fresh value per entry: assigning __iter1.Value directly would make both configs point at
      // the same level object, so a change to one would show in the other.
      __tmp_value = new BuffLevelCfgData();
      __tmp_key = __iter1.Key;
      __tmp_value.Clone(__iter1.Value);
      this.levels_data_[__tmp_key] = __tmp_value;
    }
    effects_lib_.Reset(src.effects_lib_.Count);
    foreach(KeyValuePair<int, EffectCfgData> __iter2 in src.effects_lib_)
    {
      int __tmp_key2 = 0;
      EffectCfgData __tmp_value2;
      __tmp_value2 = new EffectCfgData();
      __tmp_key2 = __iter2.Key;
      __tmp_value2.Clone(__iter2.Value);
      this.effects_lib_[__tmp_key2] = __tmp_value2;
    }
    effect_sub_groups_.Reset(src.effect_sub_groups_.Count);
    foreach(KeyValuePair<int, EffectSubGroup> __iter3 in src.effect_sub_groups_)
    {
      int __tmp_key3 = 0;
      EffectSubGroup __tmp_value3;
      __tmp_value3 = new EffectSubGroup();
      __tmp_key3 = __iter3.Key;
      __tmp_value3.Clone(__iter3.Value);
      this.effect_sub_groups_[__tmp_key3] = __tmp_value3;
    }
    // The short values are value types and need no Clone; only the pairs are copied.
    used_buffs_.Reset(src.used_buffs_.Count);
    foreach(KeyValuePair<short, short> __iter4 in src.used_buffs_)
    {
      short __tmp_key4 = 0;
      short __tmp_value4 = 0;
      __tmp_key4 = __iter4.Key;
      __tmp_value4 = __iter4.Value;
      this.used_buffs_[__tmp_key4] = __tmp_value4;
    }
  }

  /// <summary>
  /// Loops over fields until the protocol reports TType.Stop; each case checks the wire type before
  /// reading, and ReadFieldEnd closes every field, including skipped ones, before the next
  /// ReadFieldBegin.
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
        case 3:
          if (field.Type == TType.I32) {
            passive_type_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            interrupt_type_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I32) {
            group_type_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.Bool) {
            clear_on_die_ = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.I32) {
            max_layer_count_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.I32) {
            cool_down_time_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 10:
          if (field.Type == TType.String) {
            name_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 11:
          if (field.Type == TType.I32) {
            ani_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 12:
          if (field.Type == TType.I32) {
            hurt_effect_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // IDs 13 to 19 have no case; such fields reach default and are skipped.
        case 20:
          if (field.Type == TType.Byte) {
            show_character_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 21:
          if (field.Type == TType.Byte) {
            show_creature_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 22:
          if (field.Type == TType.String) {
            show_color_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 30:
          if (field.Type == TType.Struct) {
            // Reads into the existing die_policy_ object, so whether fields the stream omits keep
            // their old values depends on DiePolicyCfgData.Read.
            die_policy_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 31:
          if (field.Type == TType.Map) {
            {
              // Clearing first makes this map hold only the stream's entries, whereas scalars are
              // simply overwritten when present and left alone when absent.
              levels_data_.Clear();
              TMap _map5 = iprot.ReadMapBegin();
              levels_data_.Reset(_map5.Count);
              for( int _i6 = 0; _i6 < _map5.Count; ++_i6)
              {
                int _key7;
                BuffLevelCfgData _val8;
                // Each entry is an I32 key followed by a full BuffLevelCfgData struct, the same
                // order Write produces.
                _key7 = iprot.ReadI32();
                _val8 = new BuffLevelCfgData();
                _val8.Read(iprot);
                levels_data_[_key7] = _val8;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 32:
          if (field.Type == TType.Map) {
            {
              effects_lib_.Clear();
              TMap _map9 = iprot.ReadMapBegin();
              effects_lib_.Reset(_map9.Count);
              for( int _i10 = 0; _i10 < _map9.Count; ++_i10)
              {
                int _key11;
                EffectCfgData _val12;
                _key11 = iprot.ReadI32();
                _val12 = new EffectCfgData();
                _val12.Read(iprot);
                effects_lib_[_key11] = _val12;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 33:
          if (field.Type == TType.Map) {
            {
              effect_sub_groups_.Clear();
              TMap _map13 = iprot.ReadMapBegin();
              effect_sub_groups_.Reset(_map13.Count);
              for( int _i14 = 0; _i14 < _map13.Count; ++_i14)
              {
                int _key15;
                EffectSubGroup _val16;
                _key15 = iprot.ReadI32();
                _val16 = new EffectSubGroup();
                _val16.Read(iprot);
                effect_sub_groups_[_key15] = _val16;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // ID 100 stands apart from the 30s; IDs 34 to 99 land in default.
        case 100:
          if (field.Type == TType.Map) {
            {
              used_buffs_.Clear();
              TMap _map17 = iprot.ReadMapBegin();
              used_buffs_.Reset(_map17.Count);
              for( int _i18 = 0; _i18 < _map17.Count; ++_i18)
              {
                short _key19;
                short _val20;
                // Key and value are both read with ReadI16, in that order, matching the I16/I16
                // map header Write emits.
                _key19 = iprot.ReadI16();
                _val20 = iprot.ReadI16();
                used_buffs_[_key19] = _val20;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown IDs are skipped by wire type rather than rejected, so a stream carrying extra
        // fields still parses.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Reuses one TField, overwriting Name, Type and ID before each WriteFieldBegin; the IDs and
  /// types must stay in step with the Read cases or a round trip drops values.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("BuffCfgData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // Scalars are written every time, even when zero, so a reader always receives fields 1 to 6,
    // 8, 9, 11, 12, 20 and 21.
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
    field.Name = "passive_type_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(passive_type_);
    oprot.WriteFieldEnd();
    field.Name = "interrupt_type_";
    field.Type = TType.I32;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(interrupt_type_);
    oprot.WriteFieldEnd();
    field.Name = "group_type_";
    field.Type = TType.I32;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(group_type_);
    oprot.WriteFieldEnd();
    field.Name = "clear_on_die_";
    field.Type = TType.Bool;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteBool(clear_on_die_);
    oprot.WriteFieldEnd();
    field.Name = "max_layer_count_";
    field.Type = TType.I32;
    field.ID = 8;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(max_layer_count_);
    oprot.WriteFieldEnd();
    field.Name = "cool_down_time_";
    field.Type = TType.I32;
    field.ID = 9;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(cool_down_time_);
    oprot.WriteFieldEnd();
    // Null checks guard only reference fields; a null name_ omits field 10, and the reader then
    // keeps its own value for it.
    if (name_ != null) {
      field.Name = "name_";
      field.Type = TType.String;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(name_);
      oprot.WriteFieldEnd();
    }
    field.Name = "ani_id_";
    field.Type = TType.I32;
    field.ID = 11;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(ani_id_);
    oprot.WriteFieldEnd();
    field.Name = "hurt_effect_id_";
    field.Type = TType.I32;
    field.ID = 12;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(hurt_effect_id_);
    oprot.WriteFieldEnd();
    field.Name = "show_character_";
    field.Type = TType.Byte;
    field.ID = 20;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(show_character_);
    oprot.WriteFieldEnd();
    field.Name = "show_creature_";
    field.Type = TType.Byte;
    field.ID = 21;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(show_creature_);
    oprot.WriteFieldEnd();
    if (show_color_ != null) {
      field.Name = "show_color_";
      field.Type = TType.String;
      field.ID = 22;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(show_color_);
      oprot.WriteFieldEnd();
    }
    // Written as a nested struct under ID 30; its contents come from DiePolicyCfgData.Write.
    if (die_policy_ != null) {
      field.Name = "die_policy_";
      field.Type = TType.Struct;
      field.ID = 30;
      oprot.WriteFieldBegin(field);
      die_policy_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (levels_data_ != null) {
      field.Name = "levels_data_";
      field.Type = TType.Map;
      field.ID = 31;
      oprot.WriteFieldBegin(field);
      {
        // The map header carries key type, value type and count; the count matches the pairs that
        // follow because it is taken from the same map being iterated.
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, levels_data_.Count));
        foreach (KeyValuePair<int, BuffLevelCfgData> _iter21 in levels_data_)
        {
          oprot.WriteI32(_iter21.Key);
          _iter21.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (effects_lib_ != null) {
      field.Name = "effects_lib_";
      field.Type = TType.Map;
      field.ID = 32;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, effects_lib_.Count));
        foreach (KeyValuePair<int, EffectCfgData> _iter22 in effects_lib_)
        {
          oprot.WriteI32(_iter22.Key);
          _iter22.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (effect_sub_groups_ != null) {
      field.Name = "effect_sub_groups_";
      field.Type = TType.Map;
      field.ID = 33;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, effect_sub_groups_.Count));
        foreach (KeyValuePair<int, EffectSubGroup> _iter23 in effect_sub_groups_)
        {
          oprot.WriteI32(_iter23.Key);
          _iter23.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (used_buffs_ != null) {
      field.Name = "used_buffs_";
      field.Type = TType.Map;
      field.ID = 100;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I16, TType.I16, used_buffs_.Count));
        foreach (KeyValuePair<short, short> _iter24 in used_buffs_)
        {
          oprot.WriteI16(_iter24.Key);
          oprot.WriteI16(_iter24.Value);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // The Stop marker ends the struct; Read's loop exits only when it sees it.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Appends each field as name: value; maps are appended as objects, so their text comes from
  /// Map's own ToString, while a null die_policy_ prints as "&lt;null&gt;".
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("BuffCfgData(");
    __sb.Append("class_id_: ");
    __sb.Append(class_id_);
    __sb.Append(",type_: ");
    __sb.Append(type_);
    __sb.Append(",passive_type_: ");
    __sb.Append(passive_type_);
    __sb.Append(",interrupt_type_: ");
    __sb.Append(interrupt_type_);
    __sb.Append(",group_type_: ");
    __sb.Append(group_type_);
    __sb.Append(",clear_on_die_: ");
    __sb.Append(clear_on_die_);
    __sb.Append(",max_layer_count_: ");
    __sb.Append(max_layer_count_);
    __sb.Append(",cool_down_time_: ");
    __sb.Append(cool_down_time_);
    __sb.Append(",name_: ");
    __sb.Append(name_);
    __sb.Append(",ani_id_: ");
    __sb.Append(ani_id_);
    __sb.Append(",hurt_effect_id_: ");
    __sb.Append(hurt_effect_id_);
    __sb.Append(",show_character_: ");
    __sb.Append(show_character_);
    __sb.Append(",show_creature_: ");
    __sb.Append(show_creature_);
    __sb.Append(",show_color_: ");
    __sb.Append(show_color_);
    __sb.Append(",die_policy_: ");
    __sb.Append(die_policy_== null ? "<null>" : die_policy_.ToString());
    __sb.Append(",levels_data_: ");
    __sb.Append(levels_data_);
    __sb.Append(",effects_lib_: ");
    __sb.Append(effects_lib_);
    __sb.Append(",effect_sub_groups_: ");
    __sb.Append(effect_sub_groups_);
    __sb.Append(",used_buffs_: ");
    __sb.Append(used_buffs_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
