/*
 * Holds one set of global game constants and carries it over Thrift. Read fills the public fields
 * from a TProtocol stream by field ID. Write emits them in ascending ID order and closes with a
 * stop marker. Clone copies another instance field by field, and ToString renders the fields for
 * logging. Read stores a field only when both its ID and its wire type match a case, so the IDs
 * and types in Read and Write must stay paired; fields absent from a stream keep their current
 * values, so reading into a used instance merges.
 */
using System; 
using System.Text;
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using GameCommon;

/// <summary>
/// 全局常数配置
/// </summary>
public class GlobalConstCfg : TBase
{
  /// <summary>
  /// Each member takes its value from the matching EquipQulityColors constant, so casting between
  /// this enum and those constants keeps the number unchanged.
  /// </summary>
  public enum ITEM_QUALITY { ITEM_QUALITY_WHITE = EquipQulityColors.WHITE, ITEM_QUALITY_GREEN = EquipQulityColors.GREEN, ITEM_QUALITY_BLUE = EquipQulityColors.BLUE, ITEM_QUALITY_PURPLE = EquipQulityColors.PURPLE }
  /// <summary>
  /// Wire field 20, type Double. Read assigns it only when the incoming field is typed Double;
  /// otherwise it keeps its current value, which is 0 on a fresh instance.
  /// </summary>
  public double coefficient_def_;

  /// <summary>
  /// Field 21, Double. Like every value-type field here without an initializer, it is 0 until Read
  /// or Clone sets it.
  /// </summary>
  public double role_growing_base_ratio_;

  /// <summary>
  /// Field 22, I16. As a short it holds -32768..32767, so a configured value outside that range
  /// cannot travel as I16.
  /// </summary>
  public short growing_ratio_uplimit_;

  /// <summary>
  /// Field 23, I16. Write always emits it, even when it is 0, so a receiver cannot tell a zero from
  /// a value that was never set.
  /// </summary>
  public short equip_grade_span_;

  /// <summary>
  /// Field 24, I16, handled exactly like field 23.
  /// </summary>
  public short equip_star_span_;

  /// <summary>
  /// Field 25, I16.
  /// </summary>
  public short max_enhance_uplimit_;

  /// <summary>
  /// Fields 26 to 30 are five Doubles, read and written in this order.
  /// </summary>
  public double init_val_rate_;

  public double init_hurt_effrate_;

  public double grow_rate_value_;

  public double money_value_rate_;

  public double fabric_value_rate_;

  /// <summary>
  /// Field 31, I16, the only short in the first ID block after the Doubles.
  /// </summary>
  public short servant_float_level_;

  /// <summary>
  /// Fields 32 to 36 are five Doubles, one per name, and Clone copies them one to one.
  /// </summary>
  public double white_quality;

  public double green_quality;

  public double blue_quality;

  public double purple_quality;

  public double orange_quality;

  /// <summary>
  /// Field 37, carried as a Thrift Byte. ReadByte and WriteByte treat it as signed, so the sbyte
  /// range is -128..127 and a value such as 200 cannot be represented.
  /// </summary>
  public sbyte level_train_point_;

  /// <summary>
  /// Fields 100 to 102 open the second ID block and are I32, so they accept the full int range.
  /// </summary>
  public int respawn_item_id_;

  public int respawn_item_count_;

  public int respawn_item_increase_count_;

  /// <summary>
  /// Fields 103 to 106 are I16, each with its own case in Read.
  /// </summary>
  public short mission_reset_normal_count_;

  public short mission_reset_elite_count_;

  public short mission_reset_boss_count_;

  public short mission_respawn_count_;

  /// <summary>
  /// Fields 110 and 111 are I16; field 112 below is I32, so it can hold values beyond 32767 that
  /// these two cannot.
  /// </summary>
  public short hurt_anger_val_;

  public short damage_anger_val_;

  public int anger_val_max_;

  /// <summary>
  /// Fields 113 to 116 are Doubles.
  /// </summary>
  public double left_percent_after_angry_;

  public double mission_failed_money_rate_;

  public double mission_exp_rate_;

  public double mission_failed_energy_rate_;

  /// <summary>
  /// Nested struct, field 117. It is created at construction because Clone and Read call its
  /// methods without a null check, so it must stay non-null for them. Write skips the field when it
  /// is null, and ToString prints &lt;null&gt;.
  /// </summary>
  public PowerAndEnergyReStore power_and_energy_restore_ = new PowerAndEnergyReStore();

  /// <summary>
  /// Field 118, a Thrift map of I16 keys to I64 values. It is created at construction for the same
  /// reason as the nested struct: Clone and Read use it without a null check. Read clears it before
  /// filling, so an incoming map replaces the old entries rather than merging with them.
  /// </summary>
  public Map<short,long> mission_reset_cost_ = new Map<short,long> (0); 

  /// <summary>
  /// Fields 216 to 219 are all I16 and are read and written in this order. They start the third ID
  /// block after a gap from 118.
  /// </summary>
  public short energy_restore_time_;

  public short energy_max_count_;

  public short power_restore_time_;

  public short power_max_count_;

  /// <summary>
  /// 白色道具等级上限
  /// </summary>
  public int white_mix_exp = 0;

  /// <summary>
  /// 绿色道具等级上限
  /// </summary>
  public int green_mix_exp = 0;

  /// <summary>
  /// 蓝色道具等级上限
  /// </summary>
  public int blue_mix_exp = 0;

  /// <summary>
  /// 紫色道具等级上限
  /// </summary>
  public int purple_mix_exp = 0;

  /// <summary>
  /// 蓝色道具升星上限
  /// </summary>
  public sbyte upstar_limit_blue = 0;

  /// <summary>
  /// 紫色道具升星上限
  /// </summary>
  public sbyte upstar_limit_purple = 0;

  /// <summary>
  /// Field 226, I32. It has no explicit initializer, so like any int field it starts at 0.
  /// </summary>
  public int star_up_item_id_;

  /// <summary>
  /// Field 227, a signed Byte on the wire, with a range of -128..127.
  /// </summary>
  public sbyte strengthen_level_ratio = 0;

  /// <summary>
  /// 开启时需要的玩家等级限制
  /// </summary>
  public short player_level_limit_;

  /// <summary>
  /// 挑战boss胜利时的特效
  /// </summary>
  public string boss_die_effect_ = "";

  /// <summary>
  /// 极度提升概率的万分比（十万分之X）
  /// </summary>
  public short stars_influence_rate_;

  /// <summary>
  /// 开启升星极度附加的道具等级（需高于当前道具等级比例）
  /// </summary>
  public short stars_influence_level_;

  /// <summary>
  /// 开启等级需求的VIP等级
  /// </summary>
  public short player_vip_level_limit_;

  /// <summary>
  /// MP回复时间
  /// </summary>
  public short mp_restore_interval_;

  /// <summary>
  /// MP回复数值
  /// </summary>
  public short mp_restore_val_;

  /// <summary>
  /// MP最大值
  /// </summary>
  public short mp_max_val_;

  /// <summary>
  /// 任务完成率默认颜色#B24C0F
  /// </summary>
  public string task_rate_default_color_ = "";

  /// <summary>
  /// 任务完成率完成时颜色#91FC8C
  /// </summary>
  public string task_rate_complete_color_ = "";

  /// <summary>
  /// 主角战报获取铜钱控制ID
  /// </summary>
  public int hero_mission_reward_money_id_;

  /// <summary>
  /// 英雄提升技能的升级费率-+银币/个
  /// </summary>
  public double level_up_skill_rate_;

  /// <summary>
  /// 英雄全等级的成长转换率=攻击力/防御力
  /// </summary>
  public double atk_def_rate_;

  /// <summary>
  /// 天赋3开放等级
  /// </summary>
  public short talent_three_open_level_;

  /// <summary>
  /// 天赋4开放等级
  /// </summary>
  public short talent_four_open_level_;

  /// <summary>
  /// 任务对话中主角的名称颜色0xd80b4c
  /// </summary>
  public string mission_talk_player_name_color_ = "";

  /// <summary>
  /// 货币--铜钱的道具ID
  /// </summary>
  public int gold_item_id_;

  /// <summary>
  /// 货币--银币的道具ID
  /// </summary>
  public int silver_item_id_;

  /// <summary>
  /// 货币--经验的道具ID
  /// </summary>
  public int exp_item_id_;

  /// <summary>
  /// 货币--魂魄的道具ID
  /// </summary>
  public int soul_item_id_;

  /// <summary>
  /// 货币--体力的道具ID
  /// </summary>
  public int power_item_id_;

  /// <summary>
  /// 货币--精力的道具ID
  /// </summary>
  public int energy_item_id_;

  /// <summary>
  /// Leaves each field at its initializer or default: numbers are 0, strings are empty, and the
  /// nested struct and the map are newly created.
  /// </summary>
  public GlobalConstCfg()
  {
  }

  /// <summary>
  /// Copy constructor. The field initializers run before the body, so the nested struct and the map
  /// exist before Clone copies into them. src must be non-null.
  /// </summary>
  public GlobalConstCfg(GlobalConstCfg src)
  {
    Clone(src);
  }

  /// <summary>
  /// Overwrites every field of this instance with the values in src. Scalars are assigned directly,
  /// the nested struct is copied through its own Clone, the map is refilled entry by entry, and the
  /// four strings go through string.Copy. A null src throws NullReferenceException at the first
  /// assignment, and string.Copy throws ArgumentNullException for a null string, so src's string
  /// fields must be non-null.
  /// </summary>
  public void Clone(GlobalConstCfg src)
  {
    coefficient_def_ = src.coefficient_def_;
    role_growing_base_ratio_ = src.role_growing_base_ratio_;
    growing_ratio_uplimit_ = src.growing_ratio_uplimit_;
    equip_grade_span_ = src.equip_grade_span_;
    equip_star_span_ = src.equip_star_span_;
    max_enhance_uplimit_ = src.max_enhance_uplimit_;
    init_val_rate_ = src.init_val_rate_;
    init_hurt_effrate_ = src.init_hurt_effrate_;
    grow_rate_value_ = src.grow_rate_value_;
    money_value_rate_ = src.money_value_rate_;
    fabric_value_rate_ = src.fabric_value_rate_;
    servant_float_level_ = src.servant_float_level_;
    white_quality = src.white_quality;
    green_quality = src.green_quality;
    blue_quality = src.blue_quality;
    purple_quality = src.purple_quality;
    orange_quality = src.orange_quality;
    level_train_point_ = src.level_train_point_;
    respawn_item_id_ = src.respawn_item_id_;
    respawn_item_count_ = src.respawn_item_count_;
    respawn_item_increase_count_ = src.respawn_item_increase_count_;
    mission_reset_normal_count_ = src.mission_reset_normal_count_;
    mission_reset_elite_count_ = src.mission_reset_elite_count_;
    mission_reset_boss_count_ = src.mission_reset_boss_count_;
    mission_respawn_count_ = src.mission_respawn_count_;
    hurt_anger_val_ = src.hurt_anger_val_;
    damage_anger_val_ = src.damage_anger_val_;
    anger_val_max_ = src.anger_val_max_;
    left_percent_after_angry_ = src.left_percent_after_angry_;
    mission_failed_money_rate_ = src.mission_failed_money_rate_;
    mission_exp_rate_ = src.mission_exp_rate_;
    mission_failed_energy_rate_ = src.mission_failed_energy_rate_;
    // Calls Clone on this instance's own nested object instead of taking src's reference, so the
    // two instances keep separate objects for this field.
    power_and_energy_restore_.Clone(src.power_and_energy_restore_);
    // Reset receives src's entry count before the loop refills the map through the indexer.
    mission_reset_cost_.Reset(src.mission_reset_cost_.Count);
    // Each src entry is stored under its own key. For example, src holding {1:50, 2:80} gives this
    // map entry 1 with 50 and entry 2 with 80.
    foreach(KeyValuePair<short, long> _iter447 in src.mission_reset_cost_)
    { 
      mission_reset_cost_[_iter447.Key] = _iter447.Value;
    }
    energy_restore_time_ = src.energy_restore_time_;
    energy_max_count_ = src.energy_max_count_;
    power_restore_time_ = src.power_restore_time_;
    power_max_count_ = src.power_max_count_;
    white_mix_exp = src.white_mix_exp;
    green_mix_exp = src.green_mix_exp;
    blue_mix_exp = src.blue_mix_exp;
    purple_mix_exp = src.purple_mix_exp;
    upstar_limit_blue = src.upstar_limit_blue;
    upstar_limit_purple = src.upstar_limit_purple;
    star_up_item_id_ = src.star_up_item_id_;
    strengthen_level_ratio = src.strengthen_level_ratio;
    player_level_limit_ = src.player_level_limit_;
    // string.Copy creates a new string object. Because strings are immutable, the result reads the
    // same as a plain assignment.
    boss_die_effect_ = string.Copy(src.boss_die_effect_);
    stars_influence_rate_ = src.stars_influence_rate_;
    stars_influence_level_ = src.stars_influence_level_;
    player_vip_level_limit_ = src.player_vip_level_limit_;
    mp_restore_interval_ = src.mp_restore_interval_;
    mp_restore_val_ = src.mp_restore_val_;
    mp_max_val_ = src.mp_max_val_;
    task_rate_default_color_ = string.Copy(src.task_rate_default_color_);
    task_rate_complete_color_ = string.Copy(src.task_rate_complete_color_);
    hero_mission_reward_money_id_ = src.hero_mission_reward_money_id_;
    level_up_skill_rate_ = src.level_up_skill_rate_;
    atk_def_rate_ = src.atk_def_rate_;
    talent_three_open_level_ = src.talent_three_open_level_;
    talent_four_open_level_ = src.talent_four_open_level_;
    mission_talk_player_name_color_ = string.Copy(src.mission_talk_player_name_color_);
    gold_item_id_ = src.gold_item_id_;
    silver_item_id_ = src.silver_item_id_;
    exp_item_id_ = src.exp_item_id_;
    soul_item_id_ = src.soul_item_id_;
    power_item_id_ = src.power_item_id_;
    energy_item_id_ = src.energy_item_id_;
  }

  /// <summary>
  /// Fills fields from one Thrift struct on iprot. It loops over field headers until a Stop marker
  /// and dispatches on field ID. A field is stored only when its wire type matches the type Write
  /// uses for that ID; otherwise TProtocolUtil.Skip consumes its bytes so the stream stays aligned.
  /// Example: a stream holding only field 20 as Double 1.5 and then Stop sets coefficient_def_ to
  /// 1.5 and leaves every other field unchanged.
  /// </summary>
  public virtual void Read(TProtocol iprot)
  {
    // Opens the struct. It is paired with ReadStructEnd after the loop.
    iprot.ReadStructBegin();
    while (true)
    {
      // Each pass reads one header. Its ID selects the case, and its Type decides whether the
      // value can be stored.
      TField field = iprot.ReadFieldBegin();
      // Stop ends the field list. Write emits it through WriteFieldStop after the last field, and
      // it is the only way out of this loop.
      if (field.Type == TType.Stop)
      { 
        break;
      }
      // IDs come in blocks starting at 20, 100, 216 and 300, with gaps inside the blocks. Any ID
      // without a case falls through to default.
      switch (field.ID)
      {
        case 20:
          // Guards against a sender whose schema gives this ID another type. For example, ID 20
          // arriving as I32 is skipped, and coefficient_def_ keeps its old value.
          if (field.Type == TType.Double)
          {
            coefficient_def_ = iprot.ReadDouble();
          }
          else
          { 
            // Skip reads past the value according to its declared type, so the next ReadFieldBegin
            // starts on a header and not in the middle of data.
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 21:
          if (field.Type == TType.Double)
          {
            role_growing_base_ratio_ = iprot.ReadDouble();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 22:
          if (field.Type == TType.I16)
          {
            growing_ratio_uplimit_ = iprot.ReadI16();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 23:
          if (field.Type == TType.I16)
          {
            equip_grade_span_ = iprot.ReadI16();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 24:
          if (field.Type == TType.I16)
          {
            equip_star_span_ = iprot.ReadI16();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 25:
          if (field.Type == TType.I16)
          {
            max_enhance_uplimit_ = iprot.ReadI16();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 26:
          if (field.Type == TType.Double)
          {
            init_val_rate_ = iprot.ReadDouble();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 27:
          if (field.Type == TType.Double)
          {
            init_hurt_effrate_ = iprot.ReadDouble();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 28:
          if (field.Type == TType.Double)
          {
            grow_rate_value_ = iprot.ReadDouble();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 29:
          if (field.Type == TType.Double)
          {
            money_value_rate_ = iprot.ReadDouble();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 30:
          if (field.Type == TType.Double)
          {
            fabric_value_rate_ = iprot.ReadDouble();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 31:
          if (field.Type == TType.I16)
          {
            servant_float_level_ = iprot.ReadI16();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 32:
          if (field.Type == TType.Double)
          {
            white_quality = iprot.ReadDouble();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 33:
          if (field.Type == TType.Double)
          {
            green_quality = iprot.ReadDouble();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 34:
          if (field.Type == TType.Double)
          {
            blue_quality = iprot.ReadDouble();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 35:
          if (field.Type == TType.Double)
          {
            purple_quality = iprot.ReadDouble();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 36:
          if (field.Type == TType.Double)
          {
            orange_quality = iprot.ReadDouble();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 37:
          if (field.Type == TType.Byte)
          {
            // ReadByte yields a signed byte, which matches the sbyte field without any conversion.
            level_train_point_ = iprot.ReadByte();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // The second ID block starts here; the numbering jumps from 37 to 100.
        case 100:
          if (field.Type == TType.I32)
          {
            respawn_item_id_ = iprot.ReadI32();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 101:
          if (field.Type == TType.I32)
          {
            respawn_item_count_ = iprot.ReadI32();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 102:
          if (field.Type == TType.I32)
          {
            respawn_item_increase_count_ = iprot.ReadI32();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 103:
          if (field.Type == TType.I16)
          {
            mission_reset_normal_count_ = iprot.ReadI16();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 104:
          if (field.Type == TType.I16)
          {
            mission_reset_elite_count_ = iprot.ReadI16();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 105:
          if (field.Type == TType.I16)
          {
            mission_reset_boss_count_ = iprot.ReadI16();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 106:
          if (field.Type == TType.I16)
          {
            mission_respawn_count_ = iprot.ReadI16();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 110:
          if (field.Type == TType.I16)
          {
            hurt_anger_val_ = iprot.ReadI16();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 111:
          if (field.Type == TType.I16)
          {
            damage_anger_val_ = iprot.ReadI16();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 112:
          if (field.Type == TType.I32)
          {
            anger_val_max_ = iprot.ReadI32();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 113:
          if (field.Type == TType.Double)
          {
            left_percent_after_angry_ = iprot.ReadDouble();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 114:
          if (field.Type == TType.Double)
          {
            mission_failed_money_rate_ = iprot.ReadDouble();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 115:
          if (field.Type == TType.Double)
          {
            mission_exp_rate_ = iprot.ReadDouble();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 116:
          if (field.Type == TType.Double)
          {
            mission_failed_energy_rate_ = iprot.ReadDouble();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 117:
          if (field.Type == TType.Struct)
          {
            // The nested struct reads itself from the same protocol into the existing object,
            // which is why this field must not be null when Read runs.
            power_and_energy_restore_.Read(iprot);
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 118:
          if (field.Type == TType.Map)
          {
            {
              // Clearing first means the incoming map replaces the entries left by an earlier Read
              // or Clone instead of merging with them.
              mission_reset_cost_.Clear();
              // Only the outer field type is checked. The loop then reads each entry as an I16 key
              // followed by an I64 value, which is the layout Write produces.
              TMap _map44 = iprot.ReadMapBegin();
              mission_reset_cost_.Reset(_map44.Count);
              for(int _i45 = 0; _i45 < _map44.Count; ++_i45)
              {
                short _key46;
                long _val47;
                // The key must be read before the value; swapping the two reads would misalign
                // every later entry and field.
                _key46 = iprot.ReadI16();
                _val47 = iprot.ReadI64();
                // Entries are stored through the indexer, in stream order.
                mission_reset_cost_[_key46] = _val47;
              }
              // Closes the map so the ReadFieldEnd that follows lines up with the field.
              iprot.ReadMapEnd();
            }
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // The third ID block begins at 216.
        case 216:
          if (field.Type == TType.I16)
          {
            energy_restore_time_ = iprot.ReadI16();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 217:
          if (field.Type == TType.I16)
          {
            energy_max_count_ = iprot.ReadI16();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 218:
          if (field.Type == TType.I16)
          {
            power_restore_time_ = iprot.ReadI16();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 219:
          if (field.Type == TType.I16)
          {
            power_max_count_ = iprot.ReadI16();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 220:
          if (field.Type == TType.I32)
          {
            white_mix_exp = iprot.ReadI32();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 221:
          if (field.Type == TType.I32)
          {
            green_mix_exp = iprot.ReadI32();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 222:
          if (field.Type == TType.I32)
          {
            blue_mix_exp = iprot.ReadI32();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 223:
          if (field.Type == TType.I32)
          {
            purple_mix_exp = iprot.ReadI32();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 224:
          if (field.Type == TType.Byte)
          {
            upstar_limit_blue = iprot.ReadByte();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 225:
          if (field.Type == TType.Byte)
          {
            upstar_limit_purple = iprot.ReadByte();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 226:
          if (field.Type == TType.I32)
          {
            star_up_item_id_ = iprot.ReadI32();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 227:
          if (field.Type == TType.Byte)
          {
            strengthen_level_ratio = iprot.ReadByte();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 229:
          if (field.Type == TType.I16)
          {
            player_level_limit_ = iprot.ReadI16();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 230:
          if (field.Type == TType.String)
          {
            // The string that ReadString returns replaces the empty-string initializer. The same
            // happens for IDs 243, 244 and 255.
            boss_die_effect_ = iprot.ReadString();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 231:
          if (field.Type == TType.I16)
          {
            stars_influence_rate_ = iprot.ReadI16();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 232:
          if (field.Type == TType.I16)
          {
            stars_influence_level_ = iprot.ReadI16();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 239:
          if (field.Type == TType.I16)
          {
            player_vip_level_limit_ = iprot.ReadI16();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 240:
          if (field.Type == TType.I16)
          {
            mp_restore_interval_ = iprot.ReadI16();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 241:
          if (field.Type == TType.I16)
          {
            mp_restore_val_ = iprot.ReadI16();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 242:
          if (field.Type == TType.I16)
          {
            mp_max_val_ = iprot.ReadI16();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 243:
          if (field.Type == TType.String)
          {
            task_rate_default_color_ = iprot.ReadString();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 244:
          if (field.Type == TType.String)
          {
            task_rate_complete_color_ = iprot.ReadString();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 248:
          if (field.Type == TType.I32)
          {
            hero_mission_reward_money_id_ = iprot.ReadI32();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 250:
          if (field.Type == TType.Double)
          {
            level_up_skill_rate_ = iprot.ReadDouble();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 251:
          if (field.Type == TType.Double)
          {
            atk_def_rate_ = iprot.ReadDouble();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 253:
          if (field.Type == TType.I16)
          {
            talent_three_open_level_ = iprot.ReadI16();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 254:
          if (field.Type == TType.I16)
          {
            talent_four_open_level_ = iprot.ReadI16();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 255:
          if (field.Type == TType.String)
          {
            mission_talk_player_name_color_ = iprot.ReadString();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // The last block, 300 to 305, holds six I32 fields, each with its own case.
        case 300:
          if (field.Type == TType.I32)
          {
            gold_item_id_ = iprot.ReadI32();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 301:
          if (field.Type == TType.I32)
          {
            silver_item_id_ = iprot.ReadI32();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 302:
          if (field.Type == TType.I32)
          {
            exp_item_id_ = iprot.ReadI32();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 303:
          if (field.Type == TType.I32)
          {
            soul_item_id_ = iprot.ReadI32();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 304:
          if (field.Type == TType.I32)
          {
            power_item_id_ = iprot.ReadI32();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 305:
          if (field.Type == TType.I32)
          {
            energy_item_id_ = iprot.ReadI32();
          }
          else
          { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown IDs are skipped, so a stream with extra fields still reads completely, and their
        // data is discarded.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      // Closes each field, whether its value was stored or skipped.
      iprot.ReadFieldEnd();
    }
    // Pairs with ReadStructBegin and is reached only after the Stop marker.
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Emits a struct named GlobalConstCfg to oprot. Every scalar field is written unconditionally in
  /// ascending ID order. The nested struct, the map and the four strings are written only when
  /// non-null, and a Stop marker closes the list. Because Read leaves absent fields untouched, a
  /// null string here means the receiver keeps its own value, such as "" on a fresh instance. An ID
  /// or type changed here must also be changed in the matching Read case, or Read will skip the
  /// field.
  /// </summary>
  public virtual void Write(TProtocol oprot)
  {
    TStruct struc = new TStruct("GlobalConstCfg");
    oprot.WriteStructBegin(struc);
    // One TField is reused for every field. Name, Type and ID are set again before each
    // WriteFieldBegin, so all three must be assigned before that call, or the previous field's
    // values end up in the header.
    TField field = new TField();
    // Read dispatches only on field.ID and field.Type, never on the name, so renaming here does
    // not affect Read.
    field.Name = "coefficient_def_";
    field.Type = TType.Double;
    field.ID = 20;
    // Every field is bracketed by WriteFieldBegin and WriteFieldEnd, matching ReadFieldBegin and
    // ReadFieldEnd on the reading side.
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(coefficient_def_);
    oprot.WriteFieldEnd();
    field.Name = "role_growing_base_ratio_";
    field.Type = TType.Double;
    field.ID = 21;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(role_growing_base_ratio_);
    oprot.WriteFieldEnd();
    field.Name = "growing_ratio_uplimit_";
    field.Type = TType.I16;
    field.ID = 22;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(growing_ratio_uplimit_);
    oprot.WriteFieldEnd();
    field.Name = "equip_grade_span_";
    field.Type = TType.I16;
    field.ID = 23;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(equip_grade_span_);
    oprot.WriteFieldEnd();
    field.Name = "equip_star_span_";
    field.Type = TType.I16;
    field.ID = 24;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(equip_star_span_);
    oprot.WriteFieldEnd();
    field.Name = "max_enhance_uplimit_";
    field.Type = TType.I16;
    field.ID = 25;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(max_enhance_uplimit_);
    oprot.WriteFieldEnd();
    field.Name = "init_val_rate_";
    field.Type = TType.Double;
    field.ID = 26;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(init_val_rate_);
    oprot.WriteFieldEnd();
    field.Name = "init_hurt_effrate_";
    field.Type = TType.Double;
    field.ID = 27;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(init_hurt_effrate_);
    oprot.WriteFieldEnd();
    field.Name = "grow_rate_value_";
    field.Type = TType.Double;
    field.ID = 28;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(grow_rate_value_);
    oprot.WriteFieldEnd();
    field.Name = "money_value_rate_";
    field.Type = TType.Double;
    field.ID = 29;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(money_value_rate_);
    oprot.WriteFieldEnd();
    field.Name = "fabric_value_rate_";
    field.Type = TType.Double;
    field.ID = 30;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(fabric_value_rate_);
    oprot.WriteFieldEnd();
    field.Name = "servant_float_level_";
    field.Type = TType.I16;
    field.ID = 31;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(servant_float_level_);
    oprot.WriteFieldEnd();
    field.Name = "white_quality";
    field.Type = TType.Double;
    field.ID = 32;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(white_quality);
    oprot.WriteFieldEnd();
    field.Name = "green_quality";
    field.Type = TType.Double;
    field.ID = 33;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(green_quality);
    oprot.WriteFieldEnd();
    field.Name = "blue_quality";
    field.Type = TType.Double;
    field.ID = 34;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(blue_quality);
    oprot.WriteFieldEnd();
    field.Name = "purple_quality";
    field.Type = TType.Double;
    field.ID = 35;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(purple_quality);
    oprot.WriteFieldEnd();
    field.Name = "orange_quality";
    field.Type = TType.Double;
    field.ID = 36;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(orange_quality);
    oprot.WriteFieldEnd();
    field.Name = "level_train_point_";
    // Byte fields are written from sbyte values, so -1 goes out as -1 and comes back unchanged
    // through ReadByte.
    field.Type = TType.Byte;
    field.ID = 37;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(level_train_point_);
    oprot.WriteFieldEnd();
    field.Name = "respawn_item_id_";
    field.Type = TType.I32;
    field.ID = 100;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(respawn_item_id_);
    oprot.WriteFieldEnd();
    field.Name = "respawn_item_count_";
    field.Type = TType.I32;
    field.ID = 101;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(respawn_item_count_);
    oprot.WriteFieldEnd();
    field.Name = "respawn_item_increase_count_";
    field.Type = TType.I32;
    field.ID = 102;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(respawn_item_increase_count_);
    oprot.WriteFieldEnd();
    field.Name = "mission_reset_normal_count_";
    field.Type = TType.I16;
    field.ID = 103;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(mission_reset_normal_count_);
    oprot.WriteFieldEnd();
    field.Name = "mission_reset_elite_count_";
    field.Type = TType.I16;
    field.ID = 104;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(mission_reset_elite_count_);
    oprot.WriteFieldEnd();
    field.Name = "mission_reset_boss_count_";
    field.Type = TType.I16;
    field.ID = 105;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(mission_reset_boss_count_);
    oprot.WriteFieldEnd();
    field.Name = "mission_respawn_count_";
    field.Type = TType.I16;
    field.ID = 106;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(mission_respawn_count_);
    oprot.WriteFieldEnd();
    field.Name = "hurt_anger_val_";
    field.Type = TType.I16;
    field.ID = 110;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(hurt_anger_val_);
    oprot.WriteFieldEnd();
    field.Name = "damage_anger_val_";
    field.Type = TType.I16;
    field.ID = 111;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(damage_anger_val_);
    oprot.WriteFieldEnd();
    field.Name = "anger_val_max_";
    field.Type = TType.I32;
    field.ID = 112;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(anger_val_max_);
    oprot.WriteFieldEnd();
    field.Name = "left_percent_after_angry_";
    field.Type = TType.Double;
    field.ID = 113;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(left_percent_after_angry_);
    oprot.WriteFieldEnd();
    field.Name = "mission_failed_money_rate_";
    field.Type = TType.Double;
    field.ID = 114;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(mission_failed_money_rate_);
    oprot.WriteFieldEnd();
    field.Name = "mission_exp_rate_";
    field.Type = TType.Double;
    field.ID = 115;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(mission_exp_rate_);
    oprot.WriteFieldEnd();
    field.Name = "mission_failed_energy_rate_";
    field.Type = TType.Double;
    field.ID = 116;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(mission_failed_energy_rate_);
    oprot.WriteFieldEnd();

    // The null check means a missing nested object is left out of the stream instead of being
    // called into.
    if (power_and_energy_restore_ != null)
    {
      field.Name = "power_and_energy_restore_";
      field.Type = TType.Struct;
      field.ID = 117;
      oprot.WriteFieldBegin(field);
      // The nested struct serializes itself between this field's begin and end.
      power_and_energy_restore_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (mission_reset_cost_ != null)
    {
      field.Name = "mission_reset_cost_";
      field.Type = TType.Map;
      field.ID = 118;
      oprot.WriteFieldBegin(field);
      {
        // The header declares I16 keys, I64 values and the entry count, which Read uses to know
        // how many pairs follow. For example, a map of 2 entries becomes header (I16, I64, 2)
        // followed by key, value, key, value.
        oprot.WriteMapBegin(new TMap(TType.I16, TType.I64, mission_reset_cost_.Count));
        // Writes the key before the value for each entry, which is the order Read expects.
        foreach (KeyValuePair<short, long> _iter448 in mission_reset_cost_)
        {
          oprot.WriteI16(_iter448.Key);
          oprot.WriteI64(_iter448.Value);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    field.Name = "energy_restore_time_";
    field.Type = TType.I16;
    field.ID = 216;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(energy_restore_time_);
    oprot.WriteFieldEnd();
    field.Name = "energy_max_count_";
    field.Type = TType.I16;
    field.ID = 217;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(energy_max_count_);
    oprot.WriteFieldEnd();
    field.Name = "power_restore_time_";
    field.Type = TType.I16;
    field.ID = 218;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(power_restore_time_);
    oprot.WriteFieldEnd();
    field.Name = "power_max_count_";
    field.Type = TType.I16;
    field.ID = 219;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(power_max_count_);
    oprot.WriteFieldEnd();
    field.Name = "white_mix_exp";
    field.Type = TType.I32;
    field.ID = 220;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(white_mix_exp);
    oprot.WriteFieldEnd();
    field.Name = "green_mix_exp";
    field.Type = TType.I32;
    field.ID = 221;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(green_mix_exp);
    oprot.WriteFieldEnd();
    field.Name = "blue_mix_exp";
    field.Type = TType.I32;
    field.ID = 222;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(blue_mix_exp);
    oprot.WriteFieldEnd();
    field.Name = "purple_mix_exp";
    field.Type = TType.I32;
    field.ID = 223;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(purple_mix_exp);
    oprot.WriteFieldEnd();
    field.Name = "upstar_limit_blue";
    field.Type = TType.Byte;
    field.ID = 224;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(upstar_limit_blue);
    oprot.WriteFieldEnd();
    field.Name = "upstar_limit_purple";
    field.Type = TType.Byte;
    field.ID = 225;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(upstar_limit_purple);
    oprot.WriteFieldEnd();
    field.Name = "star_up_item_id_";
    field.Type = TType.I32;
    field.ID = 226;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(star_up_item_id_);
    oprot.WriteFieldEnd();
    field.Name = "strengthen_level_ratio";
    field.Type = TType.Byte;
    field.ID = 227;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(strengthen_level_ratio);
    oprot.WriteFieldEnd();
    field.Name = "player_level_limit_";
    field.Type = TType.I16;
    field.ID = 229;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(player_level_limit_);
    oprot.WriteFieldEnd();

    // Strings start as "", so these checks matter only when a caller assigns null. In that case
    // the field is omitted and the reader keeps its own value.
    if (boss_die_effect_ != null)
    {
      field.Name = "boss_die_effect_";
      field.Type = TType.String;
      field.ID = 230;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(boss_die_effect_);
      oprot.WriteFieldEnd();
    }
    field.Name = "stars_influence_rate_";
    field.Type = TType.I16;
    field.ID = 231;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(stars_influence_rate_);
    oprot.WriteFieldEnd();
    field.Name = "stars_influence_level_";
    field.Type = TType.I16;
    field.ID = 232;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(stars_influence_level_);
    oprot.WriteFieldEnd();
    field.Name = "player_vip_level_limit_";
    field.Type = TType.I16;
    field.ID = 239;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(player_vip_level_limit_);
    oprot.WriteFieldEnd();
    field.Name = "mp_restore_interval_";
    field.Type = TType.I16;
    field.ID = 240;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(mp_restore_interval_);
    oprot.WriteFieldEnd();
    field.Name = "mp_restore_val_";
    field.Type = TType.I16;
    field.ID = 241;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(mp_restore_val_);
    oprot.WriteFieldEnd();
    field.Name = "mp_max_val_";
    field.Type = TType.I16;
    field.ID = 242;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(mp_max_val_);
    oprot.WriteFieldEnd();

    if (task_rate_default_color_ != null)
    {
      field.Name = "task_rate_default_color_";
      field.Type = TType.String;
      field.ID = 243;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(task_rate_default_color_);
      oprot.WriteFieldEnd();
    }
    if (task_rate_complete_color_ != null)
    {
      field.Name = "task_rate_complete_color_";
      field.Type = TType.String;
      field.ID = 244;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(task_rate_complete_color_);
      oprot.WriteFieldEnd();
    }
    field.Name = "hero_mission_reward_money_id_";
    field.Type = TType.I32;
    field.ID = 248;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(hero_mission_reward_money_id_);
    oprot.WriteFieldEnd();
    field.Name = "level_up_skill_rate_";
    field.Type = TType.Double;
    field.ID = 250;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(level_up_skill_rate_);
    oprot.WriteFieldEnd();
    field.Name = "atk_def_rate_";
    field.Type = TType.Double;
    field.ID = 251;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(atk_def_rate_);
    oprot.WriteFieldEnd();
    field.Name = "talent_three_open_level_";
    field.Type = TType.I16;
    field.ID = 253;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(talent_three_open_level_);
    oprot.WriteFieldEnd();
    field.Name = "talent_four_open_level_";
    field.Type = TType.I16;
    field.ID = 254;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(talent_four_open_level_);
    oprot.WriteFieldEnd();

    if (mission_talk_player_name_color_ != null)
    {
      field.Name = "mission_talk_player_name_color_";
      field.Type = TType.String;
      field.ID = 255;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(mission_talk_player_name_color_);
      oprot.WriteFieldEnd();
    }
    // IDs stay ascending throughout, in the same order the Read cases use.
    field.Name = "gold_item_id_";
    field.Type = TType.I32;
    field.ID = 300;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(gold_item_id_);
    oprot.WriteFieldEnd();
    field.Name = "silver_item_id_";
    field.Type = TType.I32;
    field.ID = 301;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(silver_item_id_);
    oprot.WriteFieldEnd();
    field.Name = "exp_item_id_";
    field.Type = TType.I32;
    field.ID = 302;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(exp_item_id_);
    oprot.WriteFieldEnd();
    field.Name = "soul_item_id_";
    field.Type = TType.I32;
    field.ID = 303;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(soul_item_id_);
    oprot.WriteFieldEnd();
    field.Name = "power_item_id_";
    field.Type = TType.I32;
    field.ID = 304;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(power_item_id_);
    oprot.WriteFieldEnd();
    field.Name = "energy_item_id_";
    field.Type = TType.I32;
    field.ID = 305;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(energy_item_id_);
    oprot.WriteFieldEnd();
    // The Stop marker ends Read's loop. Without it, Read would treat the bytes that follow as
    // another field header.
    oprot.WriteFieldStop();
    // Pairs with WriteStructBegin at the top.
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Builds text of the form GlobalConstCfg(name: value,...) with the fields in Write's order, for
  /// logs and inspection. Read does not parse this text.
  /// </summary>
  public override string ToString()
  {
    StringBuilder __sb = new StringBuilder("GlobalConstCfg(");
    __sb.Append("coefficient_def_: ");
    // StringBuilder.Append(double) formats with the current culture, so the decimal separator can
    // differ between machines, giving for example 1.5 or 1,5.
    __sb.Append(coefficient_def_);
    __sb.Append(",role_growing_base_ratio_: ");
    __sb.Append(role_growing_base_ratio_);
    __sb.Append(",growing_ratio_uplimit_: ");
    __sb.Append(growing_ratio_uplimit_);
    __sb.Append(",equip_grade_span_: ");
    __sb.Append(equip_grade_span_);
    __sb.Append(",equip_star_span_: ");
    __sb.Append(equip_star_span_);
    __sb.Append(",max_enhance_uplimit_: ");
    __sb.Append(max_enhance_uplimit_);
    __sb.Append(",init_val_rate_: ");
    __sb.Append(init_val_rate_);
    __sb.Append(",init_hurt_effrate_: ");
    __sb.Append(init_hurt_effrate_);
    __sb.Append(",grow_rate_value_: ");
    __sb.Append(grow_rate_value_);
    __sb.Append(",money_value_rate_: ");
    __sb.Append(money_value_rate_);
    __sb.Append(",fabric_value_rate_: ");
    __sb.Append(fabric_value_rate_);
    __sb.Append(",servant_float_level_: ");
    __sb.Append(servant_float_level_);
    __sb.Append(",white_quality: ");
    __sb.Append(white_quality);
    __sb.Append(",green_quality: ");
    __sb.Append(green_quality);
    __sb.Append(",blue_quality: ");
    __sb.Append(blue_quality);
    __sb.Append(",purple_quality: ");
    __sb.Append(purple_quality);
    __sb.Append(",orange_quality: ");
    __sb.Append(orange_quality);
    __sb.Append(",level_train_point_: ");
    __sb.Append(level_train_point_);
    __sb.Append(",respawn_item_id_: ");
    __sb.Append(respawn_item_id_);
    __sb.Append(",respawn_item_count_: ");
    __sb.Append(respawn_item_count_);
    __sb.Append(",respawn_item_increase_count_: ");
    __sb.Append(respawn_item_increase_count_);
    __sb.Append(",mission_reset_normal_count_: ");
    __sb.Append(mission_reset_normal_count_);
    __sb.Append(",mission_reset_elite_count_: ");
    __sb.Append(mission_reset_elite_count_);
    __sb.Append(",mission_reset_boss_count_: ");
    __sb.Append(mission_reset_boss_count_);
    __sb.Append(",mission_respawn_count_: ");
    __sb.Append(mission_respawn_count_);
    __sb.Append(",hurt_anger_val_: ");
    __sb.Append(hurt_anger_val_);
    __sb.Append(",damage_anger_val_: ");
    __sb.Append(damage_anger_val_);
    __sb.Append(",anger_val_max_: ");
    __sb.Append(anger_val_max_);
    __sb.Append(",left_percent_after_angry_: ");
    __sb.Append(left_percent_after_angry_);
    __sb.Append(",mission_failed_money_rate_: ");
    __sb.Append(mission_failed_money_rate_);
    __sb.Append(",mission_exp_rate_: ");
    __sb.Append(mission_exp_rate_);
    __sb.Append(",mission_failed_energy_rate_: ");
    __sb.Append(mission_failed_energy_rate_);
    __sb.Append(",power_and_energy_restore_: ");
    // A null nested struct prints as <null>, not as empty text.
    __sb.Append(power_and_energy_restore_== null ? "<null>" : power_and_energy_restore_.ToString());
    __sb.Append(",mission_reset_cost_: ");
    // The map goes through Append(object), so its text is whatever the map's ToString returns. A
    // null map appends nothing after the label.
    __sb.Append(mission_reset_cost_);
    __sb.Append(",energy_restore_time_: ");
    __sb.Append(energy_restore_time_);
    __sb.Append(",energy_max_count_: ");
    __sb.Append(energy_max_count_);
    __sb.Append(",power_restore_time_: ");
    __sb.Append(power_restore_time_);
    __sb.Append(",power_max_count_: ");
    __sb.Append(power_max_count_);
    __sb.Append(",white_mix_exp: ");
    __sb.Append(white_mix_exp);
    __sb.Append(",green_mix_exp: ");
    __sb.Append(green_mix_exp);
    __sb.Append(",blue_mix_exp: ");
    __sb.Append(blue_mix_exp);
    __sb.Append(",purple_mix_exp: ");
    __sb.Append(purple_mix_exp);
    __sb.Append(",upstar_limit_blue: ");
    __sb.Append(upstar_limit_blue);
    __sb.Append(",upstar_limit_purple: ");
    __sb.Append(upstar_limit_purple);
    __sb.Append(",star_up_item_id_: ");
    __sb.Append(star_up_item_id_);
    __sb.Append(",strengthen_level_ratio: ");
    __sb.Append(strengthen_level_ratio);
    __sb.Append(",player_level_limit_: ");
    __sb.Append(player_level_limit_);
    __sb.Append(",boss_die_effect_: ");
    // A null string appends nothing and leaves only the label, which looks the same as an empty
    // string.
    __sb.Append(boss_die_effect_);
    __sb.Append(",stars_influence_rate_: ");
    __sb.Append(stars_influence_rate_);
    __sb.Append(",stars_influence_level_: ");
    __sb.Append(stars_influence_level_);
    __sb.Append(",player_vip_level_limit_: ");
    __sb.Append(player_vip_level_limit_);
    __sb.Append(",mp_restore_interval_: ");
    __sb.Append(mp_restore_interval_);
    __sb.Append(",mp_restore_val_: ");
    __sb.Append(mp_restore_val_);
    __sb.Append(",mp_max_val_: ");
    __sb.Append(mp_max_val_);
    __sb.Append(",task_rate_default_color_: ");
    __sb.Append(task_rate_default_color_);
    __sb.Append(",task_rate_complete_color_: ");
    __sb.Append(task_rate_complete_color_);
    __sb.Append(",hero_mission_reward_money_id_: ");
    __sb.Append(hero_mission_reward_money_id_);
    __sb.Append(",level_up_skill_rate_: ");
    __sb.Append(level_up_skill_rate_);
    __sb.Append(",atk_def_rate_: ");
    __sb.Append(atk_def_rate_);
    __sb.Append(",talent_three_open_level_: ");
    __sb.Append(talent_three_open_level_);
    __sb.Append(",talent_four_open_level_: ");
    __sb.Append(talent_four_open_level_);
    __sb.Append(",mission_talk_player_name_color_: ");
    __sb.Append(mission_talk_player_name_color_);
    __sb.Append(",gold_item_id_: ");
    __sb.Append(gold_item_id_);
    __sb.Append(",silver_item_id_: ");
    __sb.Append(silver_item_id_);
    __sb.Append(",exp_item_id_: ");
    __sb.Append(exp_item_id_);
    __sb.Append(",soul_item_id_: ");
    __sb.Append(soul_item_id_);
    __sb.Append(",power_item_id_: ");
    __sb.Append(power_item_id_);
    __sb.Append(",energy_item_id_: ");
    __sb.Append(energy_item_id_);
    // The closing parenthesis ends the list; there is no trailing comma because each label carries
    // its own leading comma.
    __sb.Append(")");
    return __sb.ToString();
  }

}
