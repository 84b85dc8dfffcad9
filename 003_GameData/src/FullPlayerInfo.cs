/*
 * Carries a wide record of counters, timestamps, flags, collections and nested structs on top of
 * PlayerInfo, and moves it to and from a Thrift protocol stream. Write lets the base class write
 * first, then emits this class's own struct, tagging each field with a fixed numeric ID and wire
 * type. Read mirrors that order: it calls base.Read, then walks field headers until the stop
 * marker and dispatches on ID. Clone copies another instance field by field, building new list
 * elements and map values through their own Clone. The ID and type pairs in Read and Write must
 * stay in step, and ToString renders everything as one diagnostic line.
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
/// Every reference-typed field starts as a fresh empty instance. Clone and Read fill nested structs
/// in place rather than replacing them, so they depend on those fields still being non-null, which
/// holds unless outside code assigns null to one.
/// </summary>
public class FullPlayerInfo : PlayerInfo, TBase
{
  /// <summary>
  /// Serialized as a Thrift list of Byte under field ID 1. Each element is a signed byte, so it
  /// ranges from -128 to 127.
  /// </summary>
  public List<sbyte> intro_data_ = new List<sbyte>();
  /// <summary>
  /// Field 2, a list whose elements travel as nested structs. Clone and Read build new EmailInfo
  /// instances for each element rather than sharing the source's objects.
  /// </summary>
  public List<EmailInfo> email_datas_ = new List<EmailInfo>();
  public ActivityInfo activity_stats_ = new ActivityInfo();
  /// <summary>
  /// Field 4 on the wire: a map from I32 keys to PurchaseLimitData struct values.
  /// </summary>
  public Map<int, PurchaseLimitData> purchase_track_ = new Map<int, PurchaseLimitData>(0);
  /// <summary>
  /// Value-typed fields like this one are always written, even when zero. Reference-typed fields
  /// are written only when non-null.
  /// </summary>
  public short thefirst_id_ = (short)0;
  public TaskInfo task_datas_ = new TaskInfo();
  public TaskInfo daily_task_datas_ = new TaskInfo();
  public TaskInfo achievement_datas_ = new TaskInfo();
  public TaskInfo emperor_task_datas_ = new TaskInfo();
  public BagData bag_data_ = new BagData();
  public ServantBagData servant_bag_data_ = new ServantBagData();
  /// <summary>
  /// silver_money_, gold_money_ and total_recharge_gold_ travel as I64 fields 40, 41 and 42.
  /// </summary>
  public long silver_money_ = (long)0;
  public long gold_money_ = (long)0;
  public long total_recharge_gold_ = (long)0;
  /// <summary>
  /// Field 43, with both key and value carried as I16 on the wire.
  /// </summary>
  public Map<short, short> recharge_time_ = new Map<short, short>(0);
  /// <summary>
  /// Field 44, a map from I16 keys to RechargeCardData structs; each value is cloned or read into a
  /// new instance.
  /// </summary>
  public Map<short, RechargeCardData> recharge_card_data_ = new Map<short, RechargeCardData>(0);
  public long soul_num_ = (long)0;
  public long wakan_num_ = (long)0;
  public long refresh_times_ = (long)0;
  /// <summary>
  /// A single signed byte on the wire (field 67), unlike the I64 counters declared around it.
  /// </summary>
  public sbyte first_refresh_ = (sbyte)0;
  public long exp_ = (long)0;
  public long vip_exp_ = (long)0;
  /// <summary>
  /// Carried as I32 (field 112), a narrower wire type than the I64 fields 110 and 111 declared
  /// above it.
  /// </summary>
  public int vip_gift_gotted_ = (int)0;
  public MissionTrack mission_track_ = new MissionTrack();
  /// <summary>
  /// Fields 120 to 123 are all I16, so each holds values from -32768 to 32767.
  /// </summary>
  public short growing_coefficient_ = (short)0;
  public short train_count_atk_ = (short)0;
  public short train_count_def_ = (short)0;
  public short train_count_hp_ = (short)0;
  /// <summary>
  /// The two tick counters are I32 (fields 150 and 151), while power_ and energy_ below are I16
  /// (fields 152 and 153).
  /// </summary>
  public int energy_restore_ticks_ = (int)0;
  public int power_restore_ticks_ = (int)0;
  public short power_ = (short)0;
  public short energy_ = (short)0;
  public short handsel_servants_id_ = (short)0;
  public short handsel_equips_id_ = (short)0;
  public short handsel_items_id_ = (short)0;
  /// <summary>
  /// daily_update_time_, pvp_update_time_ and commodity_update_time_ are I64 fields 157, 189 and
  /// 201.
  /// </summary>
  public long daily_update_time_ = (long)0;
  public int pvp_point_ = (int)0;
  public long pvp_update_time_ = (long)0;
  /// <summary>
  /// Field 190 has signed-byte keys and I16 values, so the map can hold at most 256 distinct keys.
  /// </summary>
  public Map<sbyte, short> pvp_free_count_ = new Map<sbyte, short>(0);
  public HegemonyData hegemony_data_ = new HegemonyData();
  /// <summary>
  /// Field 200, a list of SecretGoodsData structs handled the same way as email_datas_.
  /// </summary>
  public List<SecretGoodsData> commodity_datas_ = new List<SecretGoodsData>();
  public long commodity_update_time_ = (long)0;
  public SplitItemData split_data_ = new SplitItemData();
  public int daily_charge_ = (int)0;
  public long logout_time_ = (long)0;
  public long login_time_ = (long)0;
  public short skills_switch_ = (short)0;
  public short skills_train_flag_ = (short)0;
  /// <summary>
  /// An I32 (field 503), while its neighbours skills_switch_, skills_train_flag_ and
  /// operations_record_ are I16.
  /// </summary>
  public int functions_switch_ = (int)0;
  public short operations_record_ = (short)0;
  public AccumRechargeRecord accum_recharge_record_ = new AccumRechargeRecord();
  /// <summary>
  /// Field 620: I32 keys mapped to single signed-byte values.
  /// </summary>
  public Map<int, sbyte> key_exchange_times_ = new Map<int, sbyte>(0);

  /// <summary>
  /// Leaves every field at its initializer value, ready to be filled by Read or Clone.
  /// </summary>
  public FullPlayerInfo() {
  }

  /// <summary>
  /// Copy constructor. Clone overwrites the freshly initialized fields, so the new object ends up
  /// holding its own lists, maps and nested structs.
  /// </summary>
  public FullPlayerInfo(FullPlayerInfo src) {
    Clone(src);
  }

  /// <summary>
  /// Copies src into this instance, starting with the PlayerInfo part through base.Clone. Lists are
  /// cleared and refilled, and maps are Reset with the source count and then refilled. Nested
  /// structs are cloned into the instances this object already holds, so those fields must be
  /// non-null here. Struct-valued list elements and map values get new instances filled by their
  /// own Clone, so later edits to them do not reach src. Keys and primitive values are copied by
  /// plain assignment.
  /// </summary>
  public void Clone(FullPlayerInfo src)
  {
    base.Clone(src);
    intro_data_.Clear();
    // After Clear the count is 0, so the list can be sized to the source count up front, and it
    // never regrows inside the loop. An empty source gives a capacity of 0.
    intro_data_.Capacity = src.intro_data_.Count;
    for (int field_list_index_1 = 0; field_list_index_1 < src.intro_data_.Count; field_list_index_1++)
    {
      sbyte field_list_item_1 = 0;
      field_list_item_1 = src.intro_data_[field_list_index_1];
      intro_data_.Add(field_list_item_1);
    }

    email_datas_.Clear();
    email_datas_.Capacity = src.email_datas_.Count;
    for (int field_list_index_1 = 0; field_list_index_1 < src.email_datas_.Count; field_list_index_1++)
    {
      // A new EmailInfo per element keeps the two lists from sharing element objects.
      EmailInfo field_list_item_1 = new EmailInfo();
      field_list_item_1.Clone(src.email_datas_[field_list_index_1]);
      email_datas_.Add(field_list_item_1);
    }

    // Cloned into the existing activity_stats_ instance rather than replaced, so any other
    // reference to that instance sees the new contents.
    activity_stats_.Clone(src.activity_stats_);
    // Reset receives the source count before the loop refills the map entry by entry through the
    // indexer.
    purchase_track_.Reset(src.purchase_track_.Count);
    foreach (KeyValuePair<int, PurchaseLimitData> map_item_1 in src.purchase_track_)
    {
      int map_1_key = 0;
      // Each value gets its own PurchaseLimitData, filled by Clone from the source entry, so the
      // two maps never share value objects.
      PurchaseLimitData map_1_value = new PurchaseLimitData();
      map_1_key = map_item_1.Key;
      map_1_value.Clone(map_item_1.Value);
      purchase_track_[map_1_key] = map_1_value;
    }

    // Scalar fields are copied directly; they are value types, so no sharing with src is possible.
    thefirst_id_ = src.thefirst_id_;
    task_datas_.Clone(src.task_datas_);
    daily_task_datas_.Clone(src.daily_task_datas_);
    achievement_datas_.Clone(src.achievement_datas_);
    emperor_task_datas_.Clone(src.emperor_task_datas_);
    bag_data_.Clone(src.bag_data_);
    servant_bag_data_.Clone(src.servant_bag_data_);
    silver_money_ = src.silver_money_;
    gold_money_ = src.gold_money_;
    total_recharge_gold_ = src.total_recharge_gold_;
    // Keys and values are both short, so plain assignment copies each entry completely.
    recharge_time_.Reset(src.recharge_time_.Count);
    foreach (KeyValuePair<short, short> map_item_1 in src.recharge_time_)
    {
      short map_1_key = 0;
      short map_1_value = 0;
      map_1_key = map_item_1.Key;
      map_1_value = map_item_1.Value;
      recharge_time_[map_1_key] = map_1_value;
    }

    recharge_card_data_.Reset(src.recharge_card_data_.Count);
    foreach (KeyValuePair<short, RechargeCardData> map_item_1 in src.recharge_card_data_)
    {
      short map_1_key = 0;
      // Same pattern as purchase_track_: a new RechargeCardData per entry, filled from the source
      // value.
      RechargeCardData map_1_value = new RechargeCardData();
      map_1_key = map_item_1.Key;
      map_1_value.Clone(map_item_1.Value);
      recharge_card_data_[map_1_key] = map_1_value;
    }

    soul_num_ = src.soul_num_;
    wakan_num_ = src.wakan_num_;
    refresh_times_ = src.refresh_times_;
    first_refresh_ = src.first_refresh_;
    exp_ = src.exp_;
    vip_exp_ = src.vip_exp_;
    vip_gift_gotted_ = src.vip_gift_gotted_;
    // Filled in place like the other nested structs, so mission_track_ must not be null when Clone
    // runs.
    mission_track_.Clone(src.mission_track_);
    growing_coefficient_ = src.growing_coefficient_;
    train_count_atk_ = src.train_count_atk_;
    train_count_def_ = src.train_count_def_;
    train_count_hp_ = src.train_count_hp_;
    energy_restore_ticks_ = src.energy_restore_ticks_;
    power_restore_ticks_ = src.power_restore_ticks_;
    power_ = src.power_;
    energy_ = src.energy_;
    handsel_servants_id_ = src.handsel_servants_id_;
    handsel_equips_id_ = src.handsel_equips_id_;
    handsel_items_id_ = src.handsel_items_id_;
    daily_update_time_ = src.daily_update_time_;
    pvp_point_ = src.pvp_point_;
    pvp_update_time_ = src.pvp_update_time_;
    // Signed-byte keys and short values are copied as-is; an empty source leaves the map empty
    // after Reset.
    pvp_free_count_.Reset(src.pvp_free_count_.Count);
    foreach (KeyValuePair<sbyte, short> map_item_1 in src.pvp_free_count_)
    {
      sbyte map_1_key = 0;
      short map_1_value = 0;
      map_1_key = map_item_1.Key;
      map_1_value = map_item_1.Value;
      pvp_free_count_[map_1_key] = map_1_value;
    }

    hegemony_data_.Clone(src.hegemony_data_);
    // Rebuilt like email_datas_: cleared, sized to the source count, then given one cloned
    // SecretGoodsData per element.
    commodity_datas_.Clear();
    commodity_datas_.Capacity = src.commodity_datas_.Count;
    for (int field_list_index_1 = 0; field_list_index_1 < src.commodity_datas_.Count; field_list_index_1++)
    {
      SecretGoodsData field_list_item_1 = new SecretGoodsData();
      field_list_item_1.Clone(src.commodity_datas_[field_list_index_1]);
      commodity_datas_.Add(field_list_item_1);
    }

    commodity_update_time_ = src.commodity_update_time_;
    split_data_.Clone(src.split_data_);
    daily_charge_ = src.daily_charge_;
    logout_time_ = src.logout_time_;
    login_time_ = src.login_time_;
    skills_switch_ = src.skills_switch_;
    skills_train_flag_ = src.skills_train_flag_;
    functions_switch_ = src.functions_switch_;
    operations_record_ = src.operations_record_;
    accum_recharge_record_.Clone(src.accum_recharge_record_);
    // The last map copied; its order in Clone has no effect on the result, since every field is
    // copied independently.
    key_exchange_times_.Reset(src.key_exchange_times_.Count);
    foreach (KeyValuePair<int, sbyte> map_item_1 in src.key_exchange_times_)
    {
      int map_1_key = 0;
      sbyte map_1_value = 0;
      map_1_key = map_item_1.Key;
      map_1_value = map_item_1.Value;
      key_exchange_times_[map_1_key] = map_1_value;
    }

    return;
  }

  /// <summary>
  /// Populates this instance from iprot. base.Read consumes the PlayerInfo part first, then this
  /// struct's fields are read in whatever order the stream presents them. A field is applied only
  /// when both its ID and its wire type match the expected pair. Otherwise TProtocolUtil.Skip
  /// discards its bytes, which keeps the stream aligned for the next header. Fields absent from the
  /// stream keep their current values, so reading into a reused object merges into it rather than
  /// resetting it.
  /// </summary>
  public override void Read(TProtocol iprot)
  {
    base.Read(iprot);
    // This initial instance is replaced by the first ReadFieldBegin result; it only gives the
    // variable a starting value.
    TField field_ = new TField();
    iprot.ReadStructBegin();
    while (true)
    {
      field_ = iprot.ReadFieldBegin();
      // Stop is the terminator that Write emits through WriteFieldStop. It ends the loop before
      // ReadStructEnd.
      if (field_.Type == TType.Stop) { 
        break;
      }
      // IDs are sparse (1-5, 20-23, 30-31, 40-44, 64-67, 110-113, 120-123, 150-157, 188-191,
      // 200-203, 307-308, 403-404, 503-504, 600, 620). Each must match the ID and type used for
      // the same field in Write.
      switch (field_.ID)
      {
        case 1:
          // Example: if field 1 arrives as a Map instead of a List, the else branch skips it, and
          // intro_data_ keeps whatever it held before this Read.
          if (field_.Type == TType.List) {
            {
              // Cleared only once a well-typed field 1 is seen, so the stream's list replaces the
              // old contents rather than appending to them.
              intro_data_.Clear();
              TList _list19 = iprot.ReadListBegin();
              // The header's element count sizes the list and bounds the loop; a count of 0 leaves
              // the list empty.
              intro_data_.Capacity = _list19.Count;
              for(int _i20 = 0; _i20 < _list19.Count; ++_i20)
              {
                sbyte _elem21 = 0;
                // ReadByte yields a signed byte, matching the sbyte element type.
                _elem21 = iprot.ReadByte();
                intro_data_.Add(_elem21);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 2:
          if (field_.Type == TType.List) {
            {
              email_datas_.Clear();
              TList _list38 = iprot.ReadListBegin();
              email_datas_.Capacity = _list38.Count;
              for(int _i39 = 0; _i39 < _list38.Count; ++_i39)
              {
                // A fresh EmailInfo per element, filled by its own Read from the current stream
                // position.
                EmailInfo _elem40 = new EmailInfo();
                _elem40.Read(iprot);
                email_datas_.Add(_elem40);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 3:
          if (field_.Type == TType.Struct) {
            // Reads into the existing instance rather than creating a new one, so it relies on
            // activity_stats_ being non-null.
            activity_stats_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 4:
          if (field_.Type == TType.Map) {
            {
              // Clear and then Reset with the header count prepare the map before entries are
              // read. Each entry is an I32 key followed by a PurchaseLimitData struct, the same
              // order Write emits.
              purchase_track_.Clear();
              TMap _map41 = iprot.ReadMapBegin();
              purchase_track_.Reset(_map41.Count);
              for(int _i42 = 0; _i42 < _map41.Count; ++_i42)
              {
                int _key43 = 0;
                PurchaseLimitData _val44 = new PurchaseLimitData();
                _key43 = iprot.ReadI32();
                _val44.Read(iprot);
                // Entries are assigned through the indexer in stream order; if a key repeats, the
                // later value is the one assigned last.
                purchase_track_[_key43] = _val44;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 5:
          // Example: field 5 with type I16 and value 7 sets thefirst_id_ to 7. The same ID with
          // any other type is skipped and leaves thefirst_id_ unchanged.
          if (field_.Type == TType.I16) {
            thefirst_id_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 20:
          if (field_.Type == TType.Struct) {
            // The four TaskInfo fields (IDs 20-23) share a type but are told apart only by their
            // IDs, so swapping IDs would swap their contents.
            task_datas_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 21:
          if (field_.Type == TType.Struct) {
            daily_task_datas_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 22:
          if (field_.Type == TType.Struct) {
            achievement_datas_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 23:
          if (field_.Type == TType.Struct) {
            emperor_task_datas_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 30:
          if (field_.Type == TType.Struct) {
            bag_data_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 31:
          if (field_.Type == TType.Struct) {
            servant_bag_data_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 40:
          if (field_.Type == TType.I64) {
            // Example: field 40 sent as I64 500 sets silver_money_ to 500; sent as I32, it is
            // skipped and silver_money_ is unchanged.
            silver_money_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 41:
          if (field_.Type == TType.I64) {
            gold_money_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 42:
          if (field_.Type == TType.I64) {
            total_recharge_gold_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 43:
          if (field_.Type == TType.Map) {
            {
              recharge_time_.Clear();
              TMap _map45 = iprot.ReadMapBegin();
              recharge_time_.Reset(_map45.Count);
              for(int _i46 = 0; _i46 < _map45.Count; ++_i46)
              {
                short _key47 = 0;
                short _val48 = 0;
                // Key first, then value, both I16, in the order Write emits them.
                _key47 = iprot.ReadI16();
                _val48 = iprot.ReadI16();
                recharge_time_[_key47] = _val48;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 44:
          if (field_.Type == TType.Map) {
            {
              recharge_card_data_.Clear();
              TMap _map49 = iprot.ReadMapBegin();
              recharge_card_data_.Reset(_map49.Count);
              for(int _i50 = 0; _i50 < _map49.Count; ++_i50)
              {
                short _key51 = 0;
                RechargeCardData _val52 = new RechargeCardData();
                _key51 = iprot.ReadI16();
                // Each map value is a new RechargeCardData filled by its own Read after the key
                // has been consumed.
                _val52.Read(iprot);
                recharge_card_data_[_key51] = _val52;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 64:
          if (field_.Type == TType.I64) {
            soul_num_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 65:
          if (field_.Type == TType.I64) {
            wakan_num_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 66:
          if (field_.Type == TType.I64) {
            refresh_times_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 67:
          if (field_.Type == TType.Byte) {
            // Field 67 is the only Byte-typed scalar here; ReadByte returns a signed byte.
            first_refresh_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 110:
          if (field_.Type == TType.I64) {
            exp_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 111:
          if (field_.Type == TType.I64) {
            vip_exp_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 112:
          if (field_.Type == TType.I32) {
            // Only an I32 header is accepted for field 112; the same ID carried as I64 would be
            // skipped.
            vip_gift_gotted_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 113:
          if (field_.Type == TType.Struct) {
            mission_track_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 120:
          if (field_.Type == TType.I16) {
            growing_coefficient_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 121:
          if (field_.Type == TType.I16) {
            train_count_atk_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 122:
          if (field_.Type == TType.I16) {
            train_count_def_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 123:
          if (field_.Type == TType.I16) {
            train_count_hp_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 150:
          if (field_.Type == TType.I32) {
            energy_restore_ticks_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 151:
          if (field_.Type == TType.I32) {
            power_restore_ticks_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 152:
          if (field_.Type == TType.I16) {
            power_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 153:
          if (field_.Type == TType.I16) {
            energy_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 154:
          if (field_.Type == TType.I16) {
            handsel_servants_id_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 155:
          if (field_.Type == TType.I16) {
            handsel_equips_id_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 156:
          if (field_.Type == TType.I16) {
            handsel_items_id_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 157:
          if (field_.Type == TType.I64) {
            daily_update_time_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 188:
          if (field_.Type == TType.I32) {
            pvp_point_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 189:
          if (field_.Type == TType.I64) {
            pvp_update_time_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 190:
          if (field_.Type == TType.Map) {
            {
              pvp_free_count_.Clear();
              TMap _map53 = iprot.ReadMapBegin();
              pvp_free_count_.Reset(_map53.Count);
              for(int _i54 = 0; _i54 < _map53.Count; ++_i54)
              {
                sbyte _key55 = 0;
                short _val56 = 0;
                // The key is a single signed byte and the value an I16, mirroring Write's
                // WriteByte and WriteI16 pair.
                _key55 = iprot.ReadByte();
                _val56 = iprot.ReadI16();
                pvp_free_count_[_key55] = _val56;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 191:
          if (field_.Type == TType.Struct) {
            hegemony_data_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 200:
          if (field_.Type == TType.List) {
            {
              commodity_datas_.Clear();
              TList _list57 = iprot.ReadListBegin();
              commodity_datas_.Capacity = _list57.Count;
              for(int _i58 = 0; _i58 < _list57.Count; ++_i58)
              {
                SecretGoodsData _elem59 = new SecretGoodsData();
                // Each element is a new SecretGoodsData filled by its own Read.
                _elem59.Read(iprot);
                commodity_datas_.Add(_elem59);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 201:
          if (field_.Type == TType.I64) {
            commodity_update_time_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 202:
          if (field_.Type == TType.Struct) {
            split_data_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 203:
          if (field_.Type == TType.I32) {
            daily_charge_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        // IDs jump to the 300s, 400s, 500s and 600s from here. The numbers, not the declaration
        // order, pair these cases with Write.
        case 307:
          if (field_.Type == TType.I64) {
            logout_time_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 308:
          if (field_.Type == TType.I64) {
            login_time_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 403:
          if (field_.Type == TType.I16) {
            skills_switch_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 404:
          if (field_.Type == TType.I16) {
            skills_train_flag_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 503:
          if (field_.Type == TType.I32) {
            functions_switch_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 504:
          if (field_.Type == TType.I16) {
            operations_record_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 600:
          if (field_.Type == TType.Struct) {
            accum_recharge_record_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        case 620:
          if (field_.Type == TType.Map) {
            {
              key_exchange_times_.Clear();
              TMap _map60 = iprot.ReadMapBegin();
              key_exchange_times_.Reset(_map60.Count);
              for(int _i61 = 0; _i61 < _map60.Count; ++_i61)
              {
                int _key62 = 0;
                sbyte _val63 = 0;
                // An I32 key followed by a signed-byte value, matching the TMap header Write emits
                // for field 620.
                _key62 = iprot.ReadI32();
                _val63 = iprot.ReadByte();
                key_exchange_times_[_key62] = _val63;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field_.Type);
          }
          break;
        // IDs not listed above are skipped rather than rejected, so decoding carries on past them.
        default: 
          TProtocolUtil.Skip(iprot, field_.Type);
          break;
      }
      // Closes each field, including skipped ones, before the next ReadFieldBegin.
      iprot.ReadFieldEnd();
    }
    // Consumes the end of this class's struct, once, after the Stop marker.
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Serializes this instance: base.Write first, then a struct named FullPlayerInfo whose fields
  /// appear in ascending ID order. Lists, maps and nested structs are emitted only when non-null,
  /// so a null field is simply absent and a reader keeps its own value for it. Value-typed fields
  /// are always emitted. The closing WriteFieldStop is what ends Read's loop.
  /// </summary>
  public override void Write(TProtocol oprot) {
    base.Write(oprot);
    TStruct struct_ = new TStruct("FullPlayerInfo");
    oprot.WriteStructBegin(struct_);
    // One TField is reused for every header. Name, Type and ID are all set before each
    // WriteFieldBegin, so nothing carries over from the previous field.
    TField field_ = new TField();
    if (intro_data_ != null)
    {
      field_.Name = "intro_data_";
      field_.Type = TType.List;
      field_.ID = 1;
      oprot.WriteFieldBegin(field_);
      {
        // The list header records element type Byte and the count, which Read uses to size
        // intro_data_ and bound its loop.
        oprot.WriteListBegin(new TList(TType.Byte, intro_data_.Count));
        for(int iter64 = 0; iter64 < intro_data_.Count; ++iter64)
        {
          oprot.WriteByte(intro_data_[iter64]);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (email_datas_ != null)
    {
      field_.Name = "email_datas_";
      field_.Type = TType.List;
      field_.ID = 2;
      oprot.WriteFieldBegin(field_);
      {
        // Declares Struct elements; each EmailInfo then writes itself in list order.
        oprot.WriteListBegin(new TList(TType.Struct, email_datas_.Count));
        for(int iter65 = 0; iter65 < email_datas_.Count; ++iter65)
        {
          email_datas_[iter65].Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (activity_stats_ != null)
    {
      field_.Name = "activity_stats_";
      field_.Type = TType.Struct;
      field_.ID = 3;
      oprot.WriteFieldBegin(field_);
      activity_stats_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (purchase_track_ != null)
    {
      field_.Name = "purchase_track_";
      field_.Type = TType.Map;
      field_.ID = 4;
      oprot.WriteFieldBegin(field_);
      {
        // The header declares I32 keys, Struct values and the entry count. Each entry then writes
        // its key before its struct, which is the order Read consumes them.
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, purchase_track_.Count));
        foreach (KeyValuePair<int, PurchaseLimitData> iter66 in purchase_track_)
        {
          oprot.WriteI32(iter66.Key);
          iter66.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // No null check for value types: thefirst_id_ is written even when it is 0.
    field_.Name = "thefirst_id_";
    field_.Type = TType.I16;
    field_.ID = 5;
    oprot.WriteFieldBegin(field_);
    oprot.WriteI16(thefirst_id_);
    oprot.WriteFieldEnd();
    if (task_datas_ != null)
    {
      field_.Name = "task_datas_";
      field_.Type = TType.Struct;
      field_.ID = 20;
      oprot.WriteFieldBegin(field_);
      task_datas_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (daily_task_datas_ != null)
    {
      field_.Name = "daily_task_datas_";
      field_.Type = TType.Struct;
      field_.ID = 21;
      oprot.WriteFieldBegin(field_);
      daily_task_datas_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (achievement_datas_ != null)
    {
      field_.Name = "achievement_datas_";
      field_.Type = TType.Struct;
      field_.ID = 22;
      oprot.WriteFieldBegin(field_);
      achievement_datas_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (emperor_task_datas_ != null)
    {
      field_.Name = "emperor_task_datas_";
      field_.Type = TType.Struct;
      field_.ID = 23;
      oprot.WriteFieldBegin(field_);
      emperor_task_datas_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (bag_data_ != null)
    {
      field_.Name = "bag_data_";
      field_.Type = TType.Struct;
      field_.ID = 30;
      oprot.WriteFieldBegin(field_);
      bag_data_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (servant_bag_data_ != null)
    {
      field_.Name = "servant_bag_data_";
      field_.Type = TType.Struct;
      field_.ID = 31;
      oprot.WriteFieldBegin(field_);
      servant_bag_data_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    field_.Name = "silver_money_";
    field_.Type = TType.I64;
    field_.ID = 40;
    oprot.WriteFieldBegin(field_);
    oprot.WriteI64(silver_money_);
    oprot.WriteFieldEnd();
    field_.Name = "gold_money_";
    field_.Type = TType.I64;
    field_.ID = 41;
    oprot.WriteFieldBegin(field_);
    oprot.WriteI64(gold_money_);
    oprot.WriteFieldEnd();
    field_.Name = "total_recharge_gold_";
    field_.Type = TType.I64;
    field_.ID = 42;
    oprot.WriteFieldBegin(field_);
    oprot.WriteI64(total_recharge_gold_);
    oprot.WriteFieldEnd();
    if (recharge_time_ != null)
    {
      field_.Name = "recharge_time_";
      field_.Type = TType.Map;
      field_.ID = 43;
      oprot.WriteFieldBegin(field_);
      {
        // Both key and value are written as I16, matching the types Read checks for field 43.
        oprot.WriteMapBegin(new TMap(TType.I16, TType.I16, recharge_time_.Count));
        foreach (KeyValuePair<short, short> iter67 in recharge_time_)
        {
          oprot.WriteI16(iter67.Key);
          oprot.WriteI16(iter67.Value);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (recharge_card_data_ != null)
    {
      field_.Name = "recharge_card_data_";
      field_.Type = TType.Map;
      field_.ID = 44;
      oprot.WriteFieldBegin(field_);
      {
        // I16 keys paired with RechargeCardData structs, each written by the value's own Write.
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, recharge_card_data_.Count));
        foreach (KeyValuePair<short, RechargeCardData> iter68 in recharge_card_data_)
        {
          oprot.WriteI16(iter68.Key);
          iter68.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    field_.Name = "soul_num_";
    field_.Type = TType.I64;
    field_.ID = 64;
    oprot.WriteFieldBegin(field_);
    oprot.WriteI64(soul_num_);
    oprot.WriteFieldEnd();
    field_.Name = "wakan_num_";
    field_.Type = TType.I64;
    field_.ID = 65;
    oprot.WriteFieldBegin(field_);
    oprot.WriteI64(wakan_num_);
    oprot.WriteFieldEnd();
    field_.Name = "refresh_times_";
    field_.Type = TType.I64;
    field_.ID = 66;
    oprot.WriteFieldBegin(field_);
    oprot.WriteI64(refresh_times_);
    oprot.WriteFieldEnd();
    // first_refresh_ goes out as Byte, the type Read checks for field 67.
    field_.Name = "first_refresh_";
    field_.Type = TType.Byte;
    field_.ID = 67;
    oprot.WriteFieldBegin(field_);
    oprot.WriteByte(first_refresh_);
    oprot.WriteFieldEnd();
    field_.Name = "exp_";
    field_.Type = TType.I64;
    field_.ID = 110;
    oprot.WriteFieldBegin(field_);
    oprot.WriteI64(exp_);
    oprot.WriteFieldEnd();
    field_.Name = "vip_exp_";
    field_.Type = TType.I64;
    field_.ID = 111;
    oprot.WriteFieldBegin(field_);
    oprot.WriteI64(vip_exp_);
    oprot.WriteFieldEnd();
    field_.Name = "vip_gift_gotted_";
    field_.Type = TType.I32;
    field_.ID = 112;
    oprot.WriteFieldBegin(field_);
    // Written as I32; Read accepts field 112 only with type I32.
    oprot.WriteI32(vip_gift_gotted_);
    oprot.WriteFieldEnd();
    if (mission_track_ != null)
    {
      field_.Name = "mission_track_";
      field_.Type = TType.Struct;
      field_.ID = 113;
      oprot.WriteFieldBegin(field_);
      mission_track_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    field_.Name = "growing_coefficient_";
    field_.Type = TType.I16;
    field_.ID = 120;
    oprot.WriteFieldBegin(field_);
    oprot.WriteI16(growing_coefficient_);
    oprot.WriteFieldEnd();
    field_.Name = "train_count_atk_";
    field_.Type = TType.I16;
    field_.ID = 121;
    oprot.WriteFieldBegin(field_);
    oprot.WriteI16(train_count_atk_);
    oprot.WriteFieldEnd();
    field_.Name = "train_count_def_";
    field_.Type = TType.I16;
    field_.ID = 122;
    oprot.WriteFieldBegin(field_);
    oprot.WriteI16(train_count_def_);
    oprot.WriteFieldEnd();
    field_.Name = "train_count_hp_";
    field_.Type = TType.I16;
    field_.ID = 123;
    oprot.WriteFieldBegin(field_);
    oprot.WriteI16(train_count_hp_);
    oprot.WriteFieldEnd();
    field_.Name = "energy_restore_ticks_";
    field_.Type = TType.I32;
    field_.ID = 150;
    oprot.WriteFieldBegin(field_);
    oprot.WriteI32(energy_restore_ticks_);
    oprot.WriteFieldEnd();
    field_.Name = "power_restore_ticks_";
    field_.Type = TType.I32;
    field_.ID = 151;
    oprot.WriteFieldBegin(field_);
    oprot.WriteI32(power_restore_ticks_);
    oprot.WriteFieldEnd();
    field_.Name = "power_";
    field_.Type = TType.I16;
    field_.ID = 152;
    oprot.WriteFieldBegin(field_);
    oprot.WriteI16(power_);
    oprot.WriteFieldEnd();
    field_.Name = "energy_";
    field_.Type = TType.I16;
    field_.ID = 153;
    oprot.WriteFieldBegin(field_);
    oprot.WriteI16(energy_);
    oprot.WriteFieldEnd();
    field_.Name = "handsel_servants_id_";
    field_.Type = TType.I16;
    field_.ID = 154;
    oprot.WriteFieldBegin(field_);
    oprot.WriteI16(handsel_servants_id_);
    oprot.WriteFieldEnd();
    field_.Name = "handsel_equips_id_";
    field_.Type = TType.I16;
    field_.ID = 155;
    oprot.WriteFieldBegin(field_);
    oprot.WriteI16(handsel_equips_id_);
    oprot.WriteFieldEnd();
    field_.Name = "handsel_items_id_";
    field_.Type = TType.I16;
    field_.ID = 156;
    oprot.WriteFieldBegin(field_);
    oprot.WriteI16(handsel_items_id_);
    oprot.WriteFieldEnd();
    field_.Name = "daily_update_time_";
    field_.Type = TType.I64;
    field_.ID = 157;
    oprot.WriteFieldBegin(field_);
    oprot.WriteI64(daily_update_time_);
    oprot.WriteFieldEnd();
    field_.Name = "pvp_point_";
    field_.Type = TType.I32;
    field_.ID = 188;
    oprot.WriteFieldBegin(field_);
    oprot.WriteI32(pvp_point_);
    oprot.WriteFieldEnd();
    field_.Name = "pvp_update_time_";
    field_.Type = TType.I64;
    field_.ID = 189;
    oprot.WriteFieldBegin(field_);
    oprot.WriteI64(pvp_update_time_);
    oprot.WriteFieldEnd();
    if (pvp_free_count_ != null)
    {
      field_.Name = "pvp_free_count_";
      field_.Type = TType.Map;
      field_.ID = 190;
      oprot.WriteFieldBegin(field_);
      {
        // The header declares Byte keys and I16 values, matching what Read expects for field 190.
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.I16, pvp_free_count_.Count));
        foreach (KeyValuePair<sbyte, short> iter69 in pvp_free_count_)
        {
          oprot.WriteByte(iter69.Key);
          oprot.WriteI16(iter69.Value);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (hegemony_data_ != null)
    {
      field_.Name = "hegemony_data_";
      field_.Type = TType.Struct;
      field_.ID = 191;
      oprot.WriteFieldBegin(field_);
      hegemony_data_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (commodity_datas_ != null)
    {
      field_.Name = "commodity_datas_";
      field_.Type = TType.List;
      field_.ID = 200;
      oprot.WriteFieldBegin(field_);
      {
        // Same layout as email_datas_: a Struct list whose elements write themselves in order.
        oprot.WriteListBegin(new TList(TType.Struct, commodity_datas_.Count));
        for(int iter70 = 0; iter70 < commodity_datas_.Count; ++iter70)
        {
          commodity_datas_[iter70].Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    field_.Name = "commodity_update_time_";
    field_.Type = TType.I64;
    field_.ID = 201;
    oprot.WriteFieldBegin(field_);
    oprot.WriteI64(commodity_update_time_);
    oprot.WriteFieldEnd();
    if (split_data_ != null)
    {
      field_.Name = "split_data_";
      field_.Type = TType.Struct;
      field_.ID = 202;
      oprot.WriteFieldBegin(field_);
      split_data_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    field_.Name = "daily_charge_";
    field_.Type = TType.I32;
    field_.ID = 203;
    oprot.WriteFieldBegin(field_);
    oprot.WriteI32(daily_charge_);
    oprot.WriteFieldEnd();
    field_.Name = "logout_time_";
    field_.Type = TType.I64;
    field_.ID = 307;
    oprot.WriteFieldBegin(field_);
    oprot.WriteI64(logout_time_);
    oprot.WriteFieldEnd();
    field_.Name = "login_time_";
    field_.Type = TType.I64;
    field_.ID = 308;
    oprot.WriteFieldBegin(field_);
    oprot.WriteI64(login_time_);
    oprot.WriteFieldEnd();
    field_.Name = "skills_switch_";
    field_.Type = TType.I16;
    field_.ID = 403;
    oprot.WriteFieldBegin(field_);
    oprot.WriteI16(skills_switch_);
    oprot.WriteFieldEnd();
    field_.Name = "skills_train_flag_";
    field_.Type = TType.I16;
    field_.ID = 404;
    oprot.WriteFieldBegin(field_);
    oprot.WriteI16(skills_train_flag_);
    oprot.WriteFieldEnd();
    field_.Name = "functions_switch_";
    field_.Type = TType.I32;
    field_.ID = 503;
    oprot.WriteFieldBegin(field_);
    oprot.WriteI32(functions_switch_);
    oprot.WriteFieldEnd();
    field_.Name = "operations_record_";
    field_.Type = TType.I16;
    field_.ID = 504;
    oprot.WriteFieldBegin(field_);
    oprot.WriteI16(operations_record_);
    oprot.WriteFieldEnd();
    // Written only when non-null; a missing field 600 leaves the reader's accum_recharge_record_
    // as it was.
    if (accum_recharge_record_ != null)
    {
      field_.Name = "accum_recharge_record_";
      field_.Type = TType.Struct;
      field_.ID = 600;
      oprot.WriteFieldBegin(field_);
      accum_recharge_record_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (key_exchange_times_ != null)
    {
      field_.Name = "key_exchange_times_";
      field_.Type = TType.Map;
      field_.ID = 620;
      oprot.WriteFieldBegin(field_);
      {
        // Each entry is an I32 key followed by a single byte value; Read expects exactly this pair
        // under ID 620.
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Byte, key_exchange_times_.Count));
        foreach (KeyValuePair<int, sbyte> iter71 in key_exchange_times_)
        {
          oprot.WriteI32(iter71.Key);
          oprot.WriteByte(iter71.Value);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // The Stop marker ends the field sequence. Read's loop breaks on it, and without it the reader
    // would expect another field header.
    oprot.WriteFieldStop();
    // Closes this class's struct, matching Read's final ReadStructEnd.
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Builds a one-line diagnostic string. The base class's text comes right after the opening
  /// parenthesis, followed by each field as name and value. Nested struct fields print
  /// "&lt;null&gt;" when null and their own ToString otherwise; scalars print their numeric value.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("FullPlayerInfo(");
    __sb.Append(base.ToString());
    __sb.Append("intro_data_: ");
    // Lists are appended as objects, so the text comes from List<T>.ToString, which gives the type
    // name rather than the elements.
    __sb.Append(intro_data_);
    __sb.Append(",email_datas_: ");
    __sb.Append(email_datas_);
    __sb.Append(",activity_stats_: ");
    // Struct fields are null-checked before ToString, so a field set to null prints "<null>"
    // instead of throwing.
    __sb.Append(activity_stats_== null ? "<null>" : activity_stats_.ToString());
    __sb.Append(",purchase_track_: ");
    // Maps are appended as objects too, so their text is whatever the Map type's ToString
    // produces.
    __sb.Append(purchase_track_);
    __sb.Append(",thefirst_id_: ");
    __sb.Append(thefirst_id_);
    __sb.Append(",task_datas_: ");
    __sb.Append(task_datas_== null ? "<null>" : task_datas_.ToString());
    __sb.Append(",daily_task_datas_: ");
    __sb.Append(daily_task_datas_== null ? "<null>" : daily_task_datas_.ToString());
    __sb.Append(",achievement_datas_: ");
    __sb.Append(achievement_datas_== null ? "<null>" : achievement_datas_.ToString());
    __sb.Append(",emperor_task_datas_: ");
    __sb.Append(emperor_task_datas_== null ? "<null>" : emperor_task_datas_.ToString());
    __sb.Append(",bag_data_: ");
    __sb.Append(bag_data_== null ? "<null>" : bag_data_.ToString());
    __sb.Append(",servant_bag_data_: ");
    __sb.Append(servant_bag_data_== null ? "<null>" : servant_bag_data_.ToString());
    __sb.Append(",silver_money_: ");
    __sb.Append(silver_money_);
    __sb.Append(",gold_money_: ");
    __sb.Append(gold_money_);
    __sb.Append(",total_recharge_gold_: ");
    __sb.Append(total_recharge_gold_);
    __sb.Append(",recharge_time_: ");
    __sb.Append(recharge_time_);
    __sb.Append(",recharge_card_data_: ");
    __sb.Append(recharge_card_data_);
    __sb.Append(",soul_num_: ");
    __sb.Append(soul_num_);
    __sb.Append(",wakan_num_: ");
    __sb.Append(wakan_num_);
    __sb.Append(",refresh_times_: ");
    __sb.Append(refresh_times_);
    __sb.Append(",first_refresh_: ");
    __sb.Append(first_refresh_);
    __sb.Append(",exp_: ");
    __sb.Append(exp_);
    __sb.Append(",vip_exp_: ");
    __sb.Append(vip_exp_);
    __sb.Append(",vip_gift_gotted_: ");
    __sb.Append(vip_gift_gotted_);
    __sb.Append(",mission_track_: ");
    __sb.Append(mission_track_== null ? "<null>" : mission_track_.ToString());
    __sb.Append(",growing_coefficient_: ");
    __sb.Append(growing_coefficient_);
    __sb.Append(",train_count_atk_: ");
    __sb.Append(train_count_atk_);
    __sb.Append(",train_count_def_: ");
    __sb.Append(train_count_def_);
    __sb.Append(",train_count_hp_: ");
    __sb.Append(train_count_hp_);
    __sb.Append(",energy_restore_ticks_: ");
    __sb.Append(energy_restore_ticks_);
    __sb.Append(",power_restore_ticks_: ");
    __sb.Append(power_restore_ticks_);
    __sb.Append(",power_: ");
    __sb.Append(power_);
    __sb.Append(",energy_: ");
    __sb.Append(energy_);
    __sb.Append(",handsel_servants_id_: ");
    __sb.Append(handsel_servants_id_);
    __sb.Append(",handsel_equips_id_: ");
    __sb.Append(handsel_equips_id_);
    __sb.Append(",handsel_items_id_: ");
    __sb.Append(handsel_items_id_);
    __sb.Append(",daily_update_time_: ");
    __sb.Append(daily_update_time_);
    __sb.Append(",pvp_point_: ");
    __sb.Append(pvp_point_);
    __sb.Append(",pvp_update_time_: ");
    __sb.Append(pvp_update_time_);
    __sb.Append(",pvp_free_count_: ");
    __sb.Append(pvp_free_count_);
    __sb.Append(",hegemony_data_: ");
    __sb.Append(hegemony_data_== null ? "<null>" : hegemony_data_.ToString());
    __sb.Append(",commodity_datas_: ");
    __sb.Append(commodity_datas_);
    __sb.Append(",commodity_update_time_: ");
    __sb.Append(commodity_update_time_);
    __sb.Append(",split_data_: ");
    __sb.Append(split_data_== null ? "<null>" : split_data_.ToString());
    __sb.Append(",daily_charge_: ");
    __sb.Append(daily_charge_);
    __sb.Append(",logout_time_: ");
    __sb.Append(logout_time_);
    __sb.Append(",login_time_: ");
    __sb.Append(login_time_);
    __sb.Append(",skills_switch_: ");
    __sb.Append(skills_switch_);
    __sb.Append(",skills_train_flag_: ");
    __sb.Append(skills_train_flag_);
    __sb.Append(",functions_switch_: ");
    __sb.Append(functions_switch_);
    __sb.Append(",operations_record_: ");
    __sb.Append(operations_record_);
    __sb.Append(",accum_recharge_record_: ");
    __sb.Append(accum_recharge_record_== null ? "<null>" : accum_recharge_record_.ToString());
    __sb.Append(",key_exchange_times_: ");
    __sb.Append(key_exchange_times_);
    __sb.Append(")");
    // The closing parenthesis appended just before this matches the one opened with
    // "FullPlayerInfo(".
    return __sb.ToString();
  }

}
