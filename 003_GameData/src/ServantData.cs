/*
 * Defines three configuration records for servants that Thrift can serialize: a large record of
 * general servant settings, a small per-level record of fight and assist counts, and a role record
 * that adds an assist AI id to RoleCfgData. Each class follows the same pattern. Clone copies
 * another instance, and the copy constructor delegates to it. Read decodes fields by numeric ID
 * from a TProtocol and skips unknown or mistyped ones. Write emits every field under fixed IDs and
 * wire types and then a stop marker. ToString prints the fields. Read and Write in a class must
 * agree on every ID and type. ServantMiscData delegates its nested list elements to
 * ServantTranspowerData's own Clone, Read and Write.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

#pragma warning disable CS1591, CS1573, CS0105, CS0162

/// <summary>
/// Holds general servant settings: cooldowns, fight and assist counts, timing values, rarity roll
/// thresholds, grade and quality multipliers, and training costs. Wire field IDs are grouped rather
/// than contiguous: 1–8, 20–22, 24–28, 37–41 and 60–65. Adding a field means choosing an ID unused
/// in both Read and Write.
/// </summary>
public class ServantMiscData : TBase {
  //战斗出战cd
  public sbyte fight_out_cd_ = 0;

  //护卫状态hp回复速度
  public sbyte escorting_hp_rate_ = 0;

  //回复生命的速度
  public sbyte regain_hp_rate_ = 0;

  //护卫cd
  public sbyte escorting_out_cd_ = 0;

  //可出战数量
  public sbyte fight_out_count_ = 0;

  //可援助数量
  public sbyte assist_out_count_ = 0;

  //可援助者出战时间
  public sbyte assist_out_cd_ = 0;

  //援助者技能最多出手次数
  public sbyte assist_skill_max_play_ = 0;

  //开始时间
  public long update_begin_time_ = 0L;

  //循环时间
  public long update_interval_time_ = 0L;

  //随机数。 用于筛选出稀有度。 例如: key 0: value 60  //稀有度0的值位于0~59   //key 1: value 100  //稀有度2的值位于60~99  //rand_count
  public Map<sbyte, sbyte> servant_employ_rand_count_ = new Map<sbyte,sbyte>( 0){};

  //转生配置表
  public  System.Collections.Generic.List<ServantTranspowerData> servant_transpower_data = new System.Collections.Generic.List<ServantTranspowerData>();

  //进阶: 新 = 旧 * rate.
  //品质 rate
  public Map<sbyte, double> servant_quality_rate_ = new Map<sbyte,double>( 0){};

  //重生时候返还的升级投资
  //品质 expr 
  public Map<sbyte, long> servant_quality_expr_ = new Map<sbyte,long>( 0){};

  //进阶
  //进阶石上限
  public sbyte max_servant_inheritance_gradation_ = 0;

  //上限品质
  public sbyte max_servant_grade_ = 0;

  //提升
  //援助属性加成系数
  public double assist_attr_rate_ = 0;

  //突破等级系数
  public double breakthrough_const_ = 0;

  //培养
  //进阶: unit.Atk = def.Atk + def.Atk * grade*rate 
  //进阶提升攻击
  public double servant_grade_rate_ = 0;

  //进阶提升生命
  public double servant_grade_hp_rate_ = 0;

  //进阶花费银两基础值
  public int servant_grade_silver_cost_base_ = 0;

  //ServantN训书
  public int train_item_classid_ = 0;

  //训书数量
  public short train_item_count_ = 0;

  //巩固率
  public sbyte strengthen_train_rate_ = 0;

  //巩固花费
  public int strengthen_train_cost_ = 0;

  //重置训书classid
  public int reset_train_item_classid_ = 0;

  //寻访英雄开启等级
  public short servant_seek_hero_open_level_ = 0;
  /// <summary>
  /// Leaves every field at its initializer, so numeric settings are zero. The three maps and the
  /// transpower list start empty but non-null, which means Write still emits those fields with zero
  /// entries.
  /// </summary>
  public ServantMiscData() {
  }

  /// <summary>
  /// Builds an independent copy through Clone, so the new instance gets its own maps and its own
  /// list element objects.
  /// </summary>
  public ServantMiscData(ServantMiscData src) {
    Clone(src);
  }

  /// <summary>
  /// Overwrites this instance with the values of src, field by field. A null src throws
  /// NullReferenceException on the first field access. Scalars are copied directly. Maps are
  /// refilled pair by pair, and list elements are cloned into fresh objects, so later edits to
  /// src's collections don't show through here.
  /// </summary>
  public void Clone(ServantMiscData src) {
    this.fight_out_cd_ = src.fight_out_cd_;
    this.escorting_hp_rate_ = src.escorting_hp_rate_;
    this.regain_hp_rate_ = src.regain_hp_rate_;
    this.escorting_out_cd_ = src.escorting_out_cd_;
    this.fight_out_count_ = src.fight_out_count_;
    this.assist_out_count_ = src.assist_out_count_;
    this.assist_out_cd_ = src.assist_out_cd_;
    this.assist_skill_max_play_ = src.assist_skill_max_play_;
    this.update_begin_time_ = src.update_begin_time_;
    this.update_interval_time_ = src.update_interval_time_;
    // Reset receives the source's entry count before the loop. Each value is then fetched from src
    // by key and stored under the same key here.
    servant_employ_rand_count_.Reset(src.servant_employ_rand_count_.Count);
    foreach (var _iter57 in src.servant_employ_rand_count_) {
      sbyte _key58 = 0;
      sbyte _val59 = 0;
      _key58 = _iter57.Key;
      _val59 = src.servant_employ_rand_count_[_iter57.Key];
      this.servant_employ_rand_count_[_key58] = _val59;
    }
    // Clearing must come before setting Capacity, because List.Capacity throws
    // ArgumentOutOfRangeException if it is set below the current Count.
    servant_transpower_data.Clear();
    servant_transpower_data.Capacity = src.servant_transpower_data.Count;
    for(int _iter60 = 0; _iter60 < src.servant_transpower_data.Count; ++_iter60) {
      ServantTranspowerData _elem61 = new ServantTranspowerData();
      // Each element is a new ServantTranspowerData filled through its own Clone, so this list
      // never holds src's element objects.
      _elem61.Clone(src.servant_transpower_data[_iter60]);
      servant_transpower_data.Add(_elem61);
    }
    // Same refill pattern as the rarity map: quality keys map to double multipliers.
    servant_quality_rate_.Reset(src.servant_quality_rate_.Count);
    foreach (var _iter62 in src.servant_quality_rate_) {
      sbyte _key63 = 0;
      double _val64 = 0;
      _key63 = _iter62.Key;
      _val64 = src.servant_quality_rate_[_iter62.Key];
      this.servant_quality_rate_[_key63] = _val64;
    }
    // Same refill pattern again, with long values.
    servant_quality_expr_.Reset(src.servant_quality_expr_.Count);
    foreach (var _iter65 in src.servant_quality_expr_) {
      sbyte _key66 = 0;
      long _val67 = 0;
      _key66 = _iter65.Key;
      _val67 = src.servant_quality_expr_[_iter65.Key];
      this.servant_quality_expr_[_key66] = _val67;
    }
    this.max_servant_inheritance_gradation_ = src.max_servant_inheritance_gradation_;
    this.max_servant_grade_ = src.max_servant_grade_;
    this.assist_attr_rate_ = src.assist_attr_rate_;
    this.breakthrough_const_ = src.breakthrough_const_;
    this.servant_grade_rate_ = src.servant_grade_rate_;
    this.servant_grade_hp_rate_ = src.servant_grade_hp_rate_;
    this.servant_grade_silver_cost_base_ = src.servant_grade_silver_cost_base_;
    this.train_item_classid_ = src.train_item_classid_;
    this.train_item_count_ = src.train_item_count_;
    this.strengthen_train_rate_ = src.strengthen_train_rate_;
    this.strengthen_train_cost_ = src.strengthen_train_cost_;
    this.reset_train_item_classid_ = src.reset_train_item_classid_;
    this.servant_seek_hero_open_level_ = src.servant_seek_hero_open_level_;
  }

  /// <summary>
  /// Reads field headers in a loop until the Stop marker, then dispatches on the numeric field ID.
  /// A known ID that arrives with the wrong wire type is skipped, and the field keeps its current
  /// value. Fields absent from the stream also keep their current value, so reading into a reused
  /// instance can leave old scalars in place. Collections are cleared only when their own field
  /// arrives.
  /// </summary>
  public virtual void Read (TProtocol iprot) {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      // The writer's WriteFieldStop produces this marker. Without it the loop would never end for
      // a well-formed stream.
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          // Each case checks the wire type before reading, so a mismatched field is consumed with
          // Skip and the stream stays aligned for the next header.
          if (field.Type == TType.Byte) {
            fight_out_cd_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Byte) {
            escorting_hp_rate_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Byte) {
            regain_hp_rate_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Byte) {
            escorting_out_cd_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.Byte) {
            fight_out_count_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.Byte) {
            assist_out_count_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.Byte) {
            assist_out_cd_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.Byte) {
            assist_skill_max_play_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // The IDs jump from 8 to 20 here. The switch matches Write's numbering exactly, not
        // positional order.
        case 20:
          if (field.Type == TType.I64) {
            update_begin_time_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 21:
          if (field.Type == TType.I64) {
            update_interval_time_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Both keys and values of this map are read as single signed bytes. Cumulative thresholds
        // like the field comment's 60 and 100 fit, but nothing above 127 can be represented.
        case 22:
          if (field.Type == TType.Map) {
            {
              // Clearing first makes the incoming map replace the current contents instead of
              // merging with them.
              servant_employ_rand_count_.Clear();
              TMap _map68 = iprot.ReadMapBegin();
              servant_employ_rand_count_.Reset(_map68.Count);
              for( int _i69 = 0; _i69 < _map68.Count; ++_i69)
              {
                sbyte _key70 = 0;
                sbyte _val71 = 0;
                // Each entry is stored in the stream as key then value, the same order Write
                // emits.
                _key70 = iprot.ReadByte();
                _val71 = iprot.ReadByte();
                servant_employ_rand_count_[_key70] = _val71;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // ID 24 is a list of nested structs. The count read here drives how many
        // ServantTranspowerData elements are decoded.
        case 24:
          if (field.Type == TType.List) {
            {
              servant_transpower_data.Clear();
              TList _list72 = iprot.ReadListBegin();
              // Safe ordering after Clear: Count is zero, so any non-negative stream count is a
              // valid Capacity. A negative count would throw ArgumentOutOfRangeException.
              servant_transpower_data.Capacity = _list72.Count;
              for( int _i73 = 0; _i73 < _list72.Count; ++_i73)
              {
                ServantTranspowerData _elem74;
                _elem74 = new ServantTranspowerData();
                // The element reads its own nested struct from the same protocol, including its
                // own stop marker, before the loop moves on.
                _elem74.Read(iprot);
                servant_transpower_data.Add(_elem74);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Quality rates arrive as doubles. Using the field's formula new = old * rate, an entry of
        // 1.5 turns an old value of 100 into 150.
        case 25:
          if (field.Type == TType.Map) {
            {
              servant_quality_rate_.Clear();
              TMap _map75 = iprot.ReadMapBegin();
              servant_quality_rate_.Reset(_map75.Count);
              for( int _i76 = 0; _i76 < _map75.Count; ++_i76)
              {
                sbyte _key77 = 0;
                double _val78 = 0;
                _key77 = iprot.ReadByte();
                _val78 = iprot.ReadDouble();
                servant_quality_rate_[_key77] = _val78;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // The quality return values arrive as 64-bit integers keyed by one-byte quality.
        case 26:
          if (field.Type == TType.Map) {
            {
              servant_quality_expr_.Clear();
              TMap _map79 = iprot.ReadMapBegin();
              servant_quality_expr_.Reset(_map79.Count);
              for( int _i80 = 0; _i80 < _map79.Count; ++_i80)
              {
                sbyte _key81 = 0;
                long _val82 = 0;
                _key81 = iprot.ReadByte();
                _val82 = iprot.ReadI64();
                servant_quality_expr_[_key81] = _val82;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 27:
          if (field.Type == TType.Byte) {
            max_servant_inheritance_gradation_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 28:
          if (field.Type == TType.Byte) {
            max_servant_grade_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 37:
          if (field.Type == TType.Double) {
            assist_attr_rate_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 38:
          if (field.Type == TType.Double) {
            breakthrough_const_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // servant_grade_rate_ is a double. Under the attack formula in the field comment, def.Atk
        // 200, grade 3 and rate 0.1 give 200 + 200*3*0.1 = 260.
        case 39:
          if (field.Type == TType.Double) {
            servant_grade_rate_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 40:
          if (field.Type == TType.Double) {
            servant_grade_hp_rate_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // ID 41 is a 32-bit integer, unlike the double fields 37–40 before it.
        case 41:
          if (field.Type == TType.I32) {
            servant_grade_silver_cost_base_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 60:
          if (field.Type == TType.I32) {
            train_item_classid_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // The training item count is a 16-bit value, so it matches I16 here and WriteI16 in Write.
        case 61:
          if (field.Type == TType.I16) {
            train_item_count_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 62:
          if (field.Type == TType.Byte) {
            strengthen_train_rate_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 63:
          if (field.Type == TType.I32) {
            strengthen_train_cost_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 64:
          if (field.Type == TType.I32) {
            reset_train_item_classid_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 65:
          if (field.Type == TType.I16) {
            servant_seek_hero_open_level_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown IDs are skipped whole, so a stream carrying extra fields still decodes.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      // ReadFieldEnd runs after every field, including skipped ones, matching the WriteFieldEnd
      // each field gets on the writing side.
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Reuses one TField object, changing its name, type and ID before each field. Every scalar is
  /// written, even when zero. Each collection is written only when its reference is non-null, and
  /// the initializers make that the default state.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("ServantMiscData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "fight_out_cd_";
    field.Type = TType.Byte;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(fight_out_cd_);
    oprot.WriteFieldEnd();
    field.Name = "escorting_hp_rate_";
    field.Type = TType.Byte;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(escorting_hp_rate_);
    oprot.WriteFieldEnd();
    field.Name = "regain_hp_rate_";
    field.Type = TType.Byte;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(regain_hp_rate_);
    oprot.WriteFieldEnd();
    field.Name = "escorting_out_cd_";
    field.Type = TType.Byte;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(escorting_out_cd_);
    oprot.WriteFieldEnd();
    field.Name = "fight_out_count_";
    field.Type = TType.Byte;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(fight_out_count_);
    oprot.WriteFieldEnd();
    field.Name = "assist_out_count_";
    field.Type = TType.Byte;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(assist_out_count_);
    oprot.WriteFieldEnd();
    field.Name = "assist_out_cd_";
    field.Type = TType.Byte;
    field.ID = 7;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(assist_out_cd_);
    oprot.WriteFieldEnd();
    field.Name = "assist_skill_max_play_";
    field.Type = TType.Byte;
    field.ID = 8;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(assist_skill_max_play_);
    oprot.WriteFieldEnd();
    field.Name = "update_begin_time_";
    field.Type = TType.I64;
    field.ID = 20;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(update_begin_time_);
    oprot.WriteFieldEnd();
    field.Name = "update_interval_time_";
    field.Type = TType.I64;
    field.ID = 21;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(update_interval_time_);
    oprot.WriteFieldEnd();
    // The null check drops the whole field, not just its entries. A reader then keeps whatever map
    // it already had, because Read clears only when ID 22 arrives.
    if (servant_employ_rand_count_ != null) {
      field.Name = "servant_employ_rand_count_";
      field.Type = TType.Map;
      field.ID = 22;
      oprot.WriteFieldBegin(field);
      {
        // The header declares key type, value type and entry count up front. The loop must emit
        // exactly Count pairs, or the reader's count-driven loop misreads the following bytes.
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.Byte, servant_employ_rand_count_.Count));
        foreach (var _iter83 in servant_employ_rand_count_)
        {
          oprot.WriteByte(_iter83.Key);
          oprot.WriteByte(servant_employ_rand_count_[_iter83.Key]);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (servant_transpower_data != null) {
      field.Name = "servant_transpower_data";
      field.Type = TType.List;
      field.ID = 24;
      oprot.WriteFieldBegin(field);
      {
        // Elements are declared as structs, and each writes itself. Every element must be
        // non-null, or the call to Write throws NullReferenceException partway through the list.
        oprot.WriteListBegin(new TList(TType.Struct, servant_transpower_data.Count));
        foreach (ServantTranspowerData _iter84 in servant_transpower_data)
        {
          _iter84.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (servant_quality_rate_ != null) {
      field.Name = "servant_quality_rate_";
      field.Type = TType.Map;
      field.ID = 25;
      oprot.WriteFieldBegin(field);
      {
        // Key type Byte and value type Double must match the ReadByte and ReadDouble pair in
        // Read's case 25.
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.Double, servant_quality_rate_.Count));
        foreach (var _iter85 in servant_quality_rate_)
        {
          oprot.WriteByte(_iter85.Key);
          oprot.WriteDouble(servant_quality_rate_[_iter85.Key]);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (servant_quality_expr_ != null) {
      field.Name = "servant_quality_expr_";
      field.Type = TType.Map;
      field.ID = 26;
      oprot.WriteFieldBegin(field);
      {
        // The I64 value type pairs with ReadI64 in Read's case 26.
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.I64, servant_quality_expr_.Count));
        foreach (var _iter86 in servant_quality_expr_)
        {
          oprot.WriteByte(_iter86.Key);
          oprot.WriteI64(servant_quality_expr_[_iter86.Key]);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    field.Name = "max_servant_inheritance_gradation_";
    field.Type = TType.Byte;
    field.ID = 27;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(max_servant_inheritance_gradation_);
    oprot.WriteFieldEnd();
    field.Name = "max_servant_grade_";
    field.Type = TType.Byte;
    field.ID = 28;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(max_servant_grade_);
    oprot.WriteFieldEnd();
    field.Name = "assist_attr_rate_";
    field.Type = TType.Double;
    field.ID = 37;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(assist_attr_rate_);
    oprot.WriteFieldEnd();
    field.Name = "breakthrough_const_";
    field.Type = TType.Double;
    field.ID = 38;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(breakthrough_const_);
    oprot.WriteFieldEnd();
    field.Name = "servant_grade_rate_";
    field.Type = TType.Double;
    field.ID = 39;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(servant_grade_rate_);
    oprot.WriteFieldEnd();
    field.Name = "servant_grade_hp_rate_";
    field.Type = TType.Double;
    field.ID = 40;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(servant_grade_hp_rate_);
    oprot.WriteFieldEnd();
    field.Name = "servant_grade_silver_cost_base_";
    field.Type = TType.I32;
    field.ID = 41;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(servant_grade_silver_cost_base_);
    oprot.WriteFieldEnd();
    field.Name = "train_item_classid_";
    field.Type = TType.I32;
    field.ID = 60;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(train_item_classid_);
    oprot.WriteFieldEnd();
    field.Name = "train_item_count_";
    field.Type = TType.I16;
    field.ID = 61;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(train_item_count_);
    oprot.WriteFieldEnd();
    field.Name = "strengthen_train_rate_";
    field.Type = TType.Byte;
    field.ID = 62;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(strengthen_train_rate_);
    oprot.WriteFieldEnd();
    field.Name = "strengthen_train_cost_";
    field.Type = TType.I32;
    field.ID = 63;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(strengthen_train_cost_);
    oprot.WriteFieldEnd();
    field.Name = "reset_train_item_classid_";
    field.Type = TType.I32;
    field.ID = 64;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(reset_train_item_classid_);
    oprot.WriteFieldEnd();
    field.Name = "servant_seek_hero_open_level_";
    field.Type = TType.I16;
    field.ID = 65;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(servant_seek_hero_open_level_);
    oprot.WriteFieldEnd();
    // The stop marker is what ends Read's loop. Fields written after it would never be decoded.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Builds a single-line dump in declaration order as name: value pairs separated by commas. The
  /// collections are appended through their own ToString.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("ServantMiscData(");
    __sb.Append("fight_out_cd_: ");
    __sb.Append(fight_out_cd_);
    __sb.Append(",escorting_hp_rate_: ");
    __sb.Append(escorting_hp_rate_);
    __sb.Append(",regain_hp_rate_: ");
    __sb.Append(regain_hp_rate_);
    __sb.Append(",escorting_out_cd_: ");
    __sb.Append(escorting_out_cd_);
    __sb.Append(",fight_out_count_: ");
    __sb.Append(fight_out_count_);
    __sb.Append(",assist_out_count_: ");
    __sb.Append(assist_out_count_);
    __sb.Append(",assist_out_cd_: ");
    __sb.Append(assist_out_cd_);
    __sb.Append(",assist_skill_max_play_: ");
    __sb.Append(assist_skill_max_play_);
    __sb.Append(",update_begin_time_: ");
    __sb.Append(update_begin_time_);
    __sb.Append(",update_interval_time_: ");
    __sb.Append(update_interval_time_);
    __sb.Append(",servant_employ_rand_count_: ");
    __sb.Append(servant_employ_rand_count_);
    __sb.Append(",servant_transpower_data: ");
    __sb.Append(servant_transpower_data);
    __sb.Append(",servant_quality_rate_: ");
    __sb.Append(servant_quality_rate_);
    __sb.Append(",servant_quality_expr_: ");
    __sb.Append(servant_quality_expr_);
    __sb.Append(",max_servant_inheritance_gradation_: ");
    __sb.Append(max_servant_inheritance_gradation_);
    __sb.Append(",max_servant_grade_: ");
    __sb.Append(max_servant_grade_);
    __sb.Append(",assist_attr_rate_: ");
    __sb.Append(assist_attr_rate_);
    __sb.Append(",breakthrough_const_: ");
    __sb.Append(breakthrough_const_);
    __sb.Append(",servant_grade_rate_: ");
    __sb.Append(servant_grade_rate_);
    __sb.Append(",servant_grade_hp_rate_: ");
    __sb.Append(servant_grade_hp_rate_);
    __sb.Append(",servant_grade_silver_cost_base_: ");
    __sb.Append(servant_grade_silver_cost_base_);
    __sb.Append(",train_item_classid_: ");
    __sb.Append(train_item_classid_);
    __sb.Append(",train_item_count_: ");
    __sb.Append(train_item_count_);
    __sb.Append(",strengthen_train_rate_: ");
    __sb.Append(strengthen_train_rate_);
    __sb.Append(",strengthen_train_cost_: ");
    __sb.Append(strengthen_train_cost_);
    __sb.Append(",reset_train_item_classid_: ");
    __sb.Append(reset_train_item_classid_);
    __sb.Append(",servant_seek_hero_open_level_: ");
    __sb.Append(servant_seek_hero_open_level_);
    __sb.Append(")");
    return __sb.ToString();
  }

}

/// <summary>
/// Pairs a level with the number of servants allowed to fight and to assist. The fields use wire
/// IDs 1–3.
/// </summary>
public class ServantRuneCfgData : TBase {
  /// <summary>
  /// Read as a 16-bit integer with ID 1, so levels range from -32768 to 32767.
  /// </summary>
  public short level_ = 0;

  //战斗出战数
  public sbyte fight_out_count_ = 0;

  //援助出战数
  public sbyte assist_out_count_ = 0;
  /// <summary>
  /// All three fields stay at zero until Clone or Read sets them.
  /// </summary>
  public ServantRuneCfgData() {
  }

  public ServantRuneCfgData(ServantRuneCfgData src) {
    Clone(src);
  }

  /// <summary>
  /// The fields are all value types, so assigning them is a complete copy.
  /// </summary>
  public void Clone(ServantRuneCfgData src) {
    this.level_ = src.level_;
    this.fight_out_count_ = src.fight_out_count_;
    this.assist_out_count_ = src.assist_out_count_;
  }

  /// <summary>
  /// Same loop as ServantMiscData.Read. Mistyped or unknown fields are skipped, and absent ones
  /// keep their current values.
  /// </summary>
  public virtual void Read (TProtocol iprot) {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I16) {
            level_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Byte) {
            fight_out_count_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Byte) {
            assist_out_count_ = iprot.ReadByte();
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
  /// Always writes all three fields, then the stop marker that ends the reader's loop.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("ServantRuneCfgData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "level_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(level_);
    oprot.WriteFieldEnd();
    field.Name = "fight_out_count_";
    field.Type = TType.Byte;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(fight_out_count_);
    oprot.WriteFieldEnd();
    field.Name = "assist_out_count_";
    field.Type = TType.Byte;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(assist_out_count_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Prints the three fields in declaration order.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("ServantRuneCfgData(");
    __sb.Append("level_: ");
    __sb.Append(level_);
    __sb.Append(",fight_out_count_: ");
    __sb.Append(fight_out_count_);
    __sb.Append(",assist_out_count_: ");
    __sb.Append(assist_out_count_);
    __sb.Append(")");
    return __sb.ToString();
  }

}

/// <summary>
/// Extends RoleCfgData with one extra AI id used for the assist role. Its single wire field, ID 1,
/// lives in a struct of its own that follows the base data.
/// </summary>
public class ServantRoleCfgData : RoleCfgData {
  //ai_id;
  public int assist_ai_id_ = 0;
  /// <summary>
  /// assist_ai_id_ starts at zero, and the base constructor sets the inherited part.
  /// </summary>
  public ServantRoleCfgData() {
  }

  /// <summary>
  /// Delegates to Clone, which fills the base part first.
  /// </summary>
  public ServantRoleCfgData(ServantRoleCfgData src) {
    Clone(src);
  }

  /// <summary>
  /// src is passed to base.Clone as a RoleCfgData, so the inherited fields are copied before the
  /// one added here.
  /// </summary>
  public void Clone(ServantRoleCfgData src) {
    base.Clone(src);
    this.assist_ai_id_ = src.assist_ai_id_;
  }

  /// <summary>
  /// Calls base.Read first, then reads a second struct. This mirrors Write, which emits the base
  /// data before this class's own struct, so ID 1 here belongs only to that second struct. Changing
  /// the order on one side without the other would misalign decoding.
  /// </summary>
  public override void Read (TProtocol iprot) {
    base.Read(iprot);
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I32) {
            assist_ai_id_ = iprot.ReadI32();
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
  /// The base data goes first, then a separate struct holding only assist_ai_id_ and its own stop
  /// marker. Read depends on exactly this order.
  /// </summary>
  public override void Write(TProtocol oprot) {
    base.Write(oprot);
    TStruct struc = new TStruct("ServantRoleCfgData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "assist_ai_id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(assist_ai_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Wraps the base class's text and then appends the assist AI id inside this class's own
  /// parentheses.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("ServantRoleCfgData(");
    __sb.Append(base.ToString());
    __sb.Append("assist_ai_id_: ");
    __sb.Append(assist_ai_id_);
    __sb.Append(")");
    return __sb.ToString();
  }

}

#pragma warning restore 162
#pragma warning restore 3021
#pragma warning restore 219
#pragma warning restore 168
