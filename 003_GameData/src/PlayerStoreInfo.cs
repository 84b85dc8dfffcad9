/*
 * Holds one stored player-character record as public fields and moves it between memory and a
 * Thrift protocol stream. Clone copies every field from another instance, reusing the nested
 * objects and collections this instance already owns rather than replacing them. Read fills fields
 * from a stream by numeric field ID and skips anything it does not recognise. Write emits every
 * field in declaration order with ascending IDs and ends with a stop marker, which is what ends
 * Read's loop. Read and Write must agree on each field's ID and wire type for a round trip to
 * restore a value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

/**
 * 储存的角色数据
 */
public class PlayerStoreInfo : TBase
{
  /// <summary>
  /// Every field is public and starts at zero, an empty string, a new nested object or an empty
  /// collection. Clone and Read can therefore fill nested objects in place without first checking
  /// for null. Fields a stream does not carry keep whatever value they held before Read.
  /// </summary>
  public long account_id_ = 0;
  public long id_ = 0;
  public sbyte job_ = 0;
  public int game_stage_ = 0;
  public short level_ = 0;
  public short vip_level_ = 0;
  /// <summary>
  /// Written as field 7 only when non-null. Clone passes it to string.Copy, which throws
  /// ArgumentNullException on null, so a source with a null name cannot be cloned.
  /// </summary>
  public string name_ = "";
  public sbyte sex_ = 0;
  public int scene_id_ = 0;
  /// <summary>
  /// Serialized as a nested struct under field 10. Clone and Read both write into this existing
  /// instance, so it must not be null when either runs.
  /// </summary>
  public Coodinate2D pos_ = new Coodinate2D();
  public double direction_ = 0;
  public short thefirst_id_ = 0;
  public short str_ = 0;
  public short max_str_ = 0;
  public short endu_ = 0;
  public short max_endu_ = 0;
  /// <summary>
  /// Sent as a Thrift list of Byte elements under field 201. Each sbyte goes through ReadByte and
  /// WriteByte unchanged.
  /// </summary>
  public List<sbyte> intro_data_ = new List<sbyte>();
  public ActivityInfo activity_stats_ = new ActivityInfo();
  /// <summary>
  /// Serialized as a map from I32 keys to PurchaseLimitData structs under field 204. Each value is
  /// a separate object that this record owns.
  /// </summary>
  public CoreSystem.Basis.Map<int, PurchaseLimitData> purchase_track_ = new CoreSystem.Basis.Map<int, PurchaseLimitData>(0);
  public long daily_update_time_ = 0;
  public MissionTrack mission_track_ = new MissionTrack();
  public TaskInfo task_datas_ = new TaskInfo();
  public TaskInfo daily_task_datas_ = new TaskInfo();
  public TaskInfo achievement_datas_ = new TaskInfo();
  public TaskInfo emperor_task_datas_ = new TaskInfo();
  public BagData bag_data_ = new BagData();
  public ServantBagData servant_bag_data_ = new ServantBagData();
  public long soul_num_ = 0;
  public long wakan_num_ = 0;
  public long refresh_card_ = 0;
  public long refresh_times_ = 0;
  public List<SecretGoodsData> commodity_datas_ = new List<SecretGoodsData>();
  public long commodity_update_time_ = 0;
  public SplitItemData split_data_ = new SplitItemData();
  /// <summary>
  /// Maps I16 keys to RechargeCardData structs and travels as field 313. Its sibling recharge_time_
  /// maps I16 keys to I16 values and travels as field 314.
  /// </summary>
  public CoreSystem.Basis.Map<short, RechargeCardData> recharge_card_data_ = new CoreSystem.Basis.Map<short, RechargeCardData>(0);
  public CoreSystem.Basis.Map<short, short> recharge_time_ = new CoreSystem.Basis.Map<short, short>(0);
  public short fame_ = 0;
  public long total_recharge_gold_ = 0;
  public long silver_money_ = 0;
  public long gold_money_ = 0;
  public long exp_ = 0;
  public long vip_exp_ = 0;
  public int vip_gift_gotted_ = 0;
  public short growing_coefficient_ = 0;
  public short train_count_atk_ = 0;
  public short train_count_def_ = 0;
  public short train_count_hp_ = 0;
  public short energy_restore_ticks_ = 0;
  public short power_restore_ticks_ = 0;
  public long logout_time_ = 0;
  public long login_time_ = 0;
  public short power_ = 0;
  public short energy_ = 0;
  public short handsel_servants_id_ = 0;
  public short handsel_equips_id_ = 0;
  public short handsel_items_id_ = 0;
  public int pvp_point_ = 0;
  public long pvp_update_time_ = 0;
  /// <summary>
  /// Uses sbyte keys and short values and is sent as a Byte-to-I16 map under field 453.
  /// </summary>
  public CoreSystem.Basis.Map<sbyte, short> pvp_free_count_ = new CoreSystem.Basis.Map<sbyte, short>(0);
  public short skills_switch_ = 0;
  public short skills_train_flag_ = 0;
  public int functions_switch_ = 0;
  public short operations_record_ = 0;
  public AccumRechargeRecord accum_recharge_record_ = new AccumRechargeRecord();
  /// <summary>
  /// The last field in both Read and Write order. It is sent as an I32-to-Byte map under field 620,
  /// the highest ID used.
  /// </summary>
  public CoreSystem.Basis.Map<int, sbyte> key_exchange_times_ = new CoreSystem.Basis.Map<int, sbyte>(0);

  /// <summary>
  /// Leaves every field at its initializer value. This gives Read an empty record to fill; any
  /// field missing from the stream stays at zero, an empty string or an empty collection.
  /// </summary>
  public PlayerStoreInfo() {
  }

  /// <summary>
  /// Field initializers run before this body, so every nested object and collection Clone writes
  /// into already exists. A null src throws NullReferenceException at the first field access.
  /// </summary>
  public PlayerStoreInfo(PlayerStoreInfo src) {
    Clone(src);
  }

  /// <summary>
  /// Makes this instance a deep copy of src. Scalars are assigned directly and the name is copied
  /// with string.Copy. Nested records are copied through their own Clone into the objects this
  /// instance already holds. Lists and maps are emptied and refilled with per-element copies, so no
  /// list, map or struct value ends up shared with src afterwards.
  /// </summary>
  public void Clone(PlayerStoreInfo src) {
 account_id_ = src.account_id_;
 id_ = src.id_;
 job_ = src.job_;
 game_stage_ = src.game_stage_;
 level_ = src.level_;
 vip_level_ = src.vip_level_;
 // string.Copy returns a new string instance with the same characters rather than sharing src's
 // reference.
 name_ = string.Copy(src.name_);
 sex_ = src.sex_;
 scene_id_ = src.scene_id_;
 // Copies into the existing pos_ object instead of assigning src.pos_, so the two records never
 // share a coordinate object.
 pos_.Clone(src.pos_);
 direction_ = src.direction_;
 thefirst_id_ = src.thefirst_id_;
 str_ = src.str_;
 max_str_ = src.max_str_;
 endu_ = src.endu_;
 max_endu_ = src.max_endu_;
 // The list must be cleared before its Capacity is lowered. List<T> throws
 // ArgumentOutOfRangeException when Capacity is set below the current Count.
 intro_data_.Clear();
 // Sizing the list to the source count up front means the Add loop below never has to grow it. For
 // a 3-element source, Capacity becomes 3 and three Adds follow.
 intro_data_.Capacity = src.intro_data_.Count;
 for (int i_intro_data_list = 0; i_intro_data_list < src.intro_data_.Count; ++i_intro_data_list) {
   sbyte tmp_intro_data_list = 0;
   tmp_intro_data_list = src.intro_data_[i_intro_data_list];
   intro_data_.Add(tmp_intro_data_list);
 }
 // Every nested struct field from here on is copied the same way: by calling Clone on the instance
 // this object already owns.
 activity_stats_.Clone(src.activity_stats_);
 // Reset receives the source entry count before the map is refilled from the source enumerator.
 // Keys are copied as plain ints.
 purchase_track_.Reset(src.purchase_track_.Count);
 var enumerator1652 = src.purchase_track_.GetEnumerator();
 while (enumerator1652.MoveNext()) {
   System.Int32 tmp_purchase_track_key = 0;
   // A fresh PurchaseLimitData is cloned for each entry. Mutating a value in one record therefore
   // cannot change the same key's value in the other.
   PurchaseLimitData tmp_purchase_track_value = new PurchaseLimitData();
   tmp_purchase_track_key = enumerator1652.Current.Key;
   tmp_purchase_track_value.Clone(enumerator1652.Current.Value);
   purchase_track_[tmp_purchase_track_key] = tmp_purchase_track_value;
 }
 daily_update_time_ = src.daily_update_time_;
 mission_track_.Clone(src.mission_track_);
 task_datas_.Clone(src.task_datas_);
 daily_task_datas_.Clone(src.daily_task_datas_);
 achievement_datas_.Clone(src.achievement_datas_);
 emperor_task_datas_.Clone(src.emperor_task_datas_);
 bag_data_.Clone(src.bag_data_);
 servant_bag_data_.Clone(src.servant_bag_data_);
 soul_num_ = src.soul_num_;
 wakan_num_ = src.wakan_num_;
 refresh_card_ = src.refresh_card_;
 refresh_times_ = src.refresh_times_;
 // Same pattern as intro_data_: clear, size to the source count, then append. Each element is a
 // new SecretGoodsData cloned from its source counterpart rather than the source reference itself.
 commodity_datas_.Clear();
 commodity_datas_.Capacity = src.commodity_datas_.Count;
 for (int i_commodity_datas_list = 0; i_commodity_datas_list < src.commodity_datas_.Count; ++i_commodity_datas_list) {
   SecretGoodsData tmp_commodity_datas_list = new SecretGoodsData();
   tmp_commodity_datas_list.Clone(src.commodity_datas_[i_commodity_datas_list]);
   commodity_datas_.Add(tmp_commodity_datas_list);
 }
 commodity_update_time_ = src.commodity_update_time_;
 split_data_.Clone(src.split_data_);
 // Same refill pattern as purchase_track_, but keyed by short. Each RechargeCardData value is a
 // new object cloned from the source entry.
 recharge_card_data_.Reset(src.recharge_card_data_.Count);
 var enumerator1653 = src.recharge_card_data_.GetEnumerator();
 while (enumerator1653.MoveNext()) {
   System.Int16 tmp_recharge_card_data_key = 0;
   RechargeCardData tmp_recharge_card_data_value = new RechargeCardData();
   tmp_recharge_card_data_key = enumerator1653.Current.Key;
   tmp_recharge_card_data_value.Clone(enumerator1653.Current.Value);
   recharge_card_data_[tmp_recharge_card_data_key] = tmp_recharge_card_data_value;
 }
 // Keys and values here are both short value types, so plain assignment copies them fully and no
 // per-entry Clone is needed.
 recharge_time_.Reset(src.recharge_time_.Count);
 var enumerator1654 = src.recharge_time_.GetEnumerator();
 while (enumerator1654.MoveNext()) {
   System.Int16 tmp_recharge_time_key = 0;
   System.Int16 tmp_recharge_time_value = 0;
   tmp_recharge_time_key = enumerator1654.Current.Key;
   tmp_recharge_time_value = enumerator1654.Current.Value;
   recharge_time_[tmp_recharge_time_key] = tmp_recharge_time_value;
 }
 fame_ = src.fame_;
 total_recharge_gold_ = src.total_recharge_gold_;
 silver_money_ = src.silver_money_;
 gold_money_ = src.gold_money_;
 exp_ = src.exp_;
 vip_exp_ = src.vip_exp_;
 vip_gift_gotted_ = src.vip_gift_gotted_;
 growing_coefficient_ = src.growing_coefficient_;
 train_count_atk_ = src.train_count_atk_;
 train_count_def_ = src.train_count_def_;
 train_count_hp_ = src.train_count_hp_;
 energy_restore_ticks_ = src.energy_restore_ticks_;
 power_restore_ticks_ = src.power_restore_ticks_;
 logout_time_ = src.logout_time_;
 login_time_ = src.login_time_;
 power_ = src.power_;
 energy_ = src.energy_;
 handsel_servants_id_ = src.handsel_servants_id_;
 handsel_equips_id_ = src.handsel_equips_id_;
 handsel_items_id_ = src.handsel_items_id_;
 pvp_point_ = src.pvp_point_;
 pvp_update_time_ = src.pvp_update_time_;
 // Value-typed map with sbyte keys and short values, copied entry by entry without any Clone
 // calls.
 pvp_free_count_.Reset(src.pvp_free_count_.Count);
 var enumerator1655 = src.pvp_free_count_.GetEnumerator();
 while (enumerator1655.MoveNext()) {
   System.SByte tmp_pvp_free_count_key = 0;
   System.Int16 tmp_pvp_free_count_value = 0;
   tmp_pvp_free_count_key = enumerator1655.Current.Key;
   tmp_pvp_free_count_value = enumerator1655.Current.Value;
   pvp_free_count_[tmp_pvp_free_count_key] = tmp_pvp_free_count_value;
 }
 skills_switch_ = src.skills_switch_;
 skills_train_flag_ = src.skills_train_flag_;
 functions_switch_ = src.functions_switch_;
 operations_record_ = src.operations_record_;
 // The recharge record struct is cloned into the instance this object already holds, following the
 // same pattern as the other nested structs.
 accum_recharge_record_.Clone(src.accum_recharge_record_);
 // The final map copy, from int keys to sbyte values. Once it finishes, every field declared on
 // the class has been copied from src.
 key_exchange_times_.Reset(src.key_exchange_times_.Count);
 var enumerator1656 = src.key_exchange_times_.GetEnumerator();
 while (enumerator1656.MoveNext()) {
   System.Int32 tmp_key_exchange_times_key = 0;
   System.SByte tmp_key_exchange_times_value = 0;
   tmp_key_exchange_times_key = enumerator1656.Current.Key;
   tmp_key_exchange_times_value = enumerator1656.Current.Value;
   key_exchange_times_[tmp_key_exchange_times_key] = tmp_key_exchange_times_value;
 }
  }

  /// <summary>
  /// Fills this instance from iprot. It reads field headers until a Stop header, and for each known
  /// ID whose wire type matches, stores the value into the corresponding field. Mismatched types
  /// and unknown IDs are skipped, so a stream from a writer with extra or retyped fields still
  /// decodes. Fields that are absent keep their prior values; reusing an instance for a second Read
  /// can therefore leave values from the earlier one.
  /// </summary>
  public virtual void Read(TProtocol iprot) {
    TField field;
    // Opens the struct on the protocol. It must be balanced by the ReadStructEnd after the loop.
    iprot.ReadStructBegin();
    while (true)
    {
      // Each header carries a numeric ID and a wire type. The field name is not used for dispatch.
      field = iprot.ReadFieldBegin();
      // Write always finishes with WriteFieldStop, so a well-formed record ends this loop here.
      // Stop is not followed by a ReadFieldEnd.
      if (field.Type == TType.Stop)
      {
        break;
      }
      // Dispatch is by ID alone. Every case then checks the wire type before reading, so one
      // wrong-typed value cannot misalign the rest of the stream.
      switch (field.ID)
      {
        // Example: a header with ID 1 and type I64 stores the next 64-bit value into account_id_.
        // The same ID with type I32 takes the else branch instead.
        case 1:
          if (field.Type == TType.I64) {
            account_id_ = iprot.ReadI64();
          } else {
            // Skip reads past one value of the stated type, including nested structs and
            // collections. The field keeps its previous value and the loop continues with the next
            // header.
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I64) {
            id_ = iprot.ReadI64();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Byte) {
            job_ = iprot.ReadByte();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            game_stage_ = iprot.ReadI32();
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
          if (field.Type == TType.I16) {
            vip_level_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.String) {
            // Replaces the current name. If field 7 is absent, a new instance keeps its
            // empty-string default.
            name_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.Byte) {
            sex_ = iprot.ReadByte();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.I32) {
            scene_id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 10:
          if (field.Type == TType.Struct) {
            // Reads the nested struct into the existing pos_ object. Because Read does not reset
            // first, any members of pos_ that are missing from the stream keep their old values.
            pos_.Read(iprot);
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 11:
          if (field.Type == TType.Double) {
            direction_ = iprot.ReadDouble();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 12:
          if (field.Type == TType.I16) {
            thefirst_id_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // IDs jump from 12 to 111 here. Each case is matched by value, so the gaps have no effect
        // on decoding.
        case 111:
          if (field.Type == TType.I16) {
            str_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 112:
          if (field.Type == TType.I16) {
            max_str_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 113:
          if (field.Type == TType.I16) {
            endu_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 114:
          if (field.Type == TType.I16) {
            max_endu_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 201:
          if (field.Type == TType.List) {
            {
              // The list is cleared only when field 201 arrives with the List type. If it is
              // absent or has the wrong type, the existing contents are kept.
              intro_data_.Clear();
              TList _list79 = iprot.ReadListBegin();
              // The capacity comes from the list header's count. A negative count makes this
              // assignment throw ArgumentOutOfRangeException before any element is read.
              intro_data_.Capacity = _list79.Count;
              for( int _i80 = 0; _i80 < _list79.Count; ++_i80) {
                sbyte _elem81 = 0;
                // ReadByte yields an sbyte, which is stored as is. A header count of 4 means
                // exactly four ReadByte calls before ReadListEnd.
                _elem81 = iprot.ReadByte();
                intro_data_.Add(_elem81);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 203:
          if (field.Type == TType.Struct) {
            activity_stats_.Read(iprot);
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 204:
          if (field.Type == TType.Map) {
            {
              // Cleared before Reset and refill, so keys that were present before this Read but
              // are absent from the stream do not survive.
              purchase_track_.Clear();
              TMap _map82 = iprot.ReadMapBegin();
              purchase_track_.Reset(_map82.Count);
              for( int _i83 = 0; _i83 < _map82.Count; ++_i83) {
                int _key84 = 0;
                // Each map value is a new PurchaseLimitData filled by its own Read. The key is
                // read first, then the value, matching the order Write emits them.
                PurchaseLimitData _val85 = new PurchaseLimitData();
                _key84 = iprot.ReadI32();
                _val85.Read(iprot);
                purchase_track_[_key84] = _val85;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 220:
          if (field.Type == TType.I64) {
            daily_update_time_ = iprot.ReadI64();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 221:
          if (field.Type == TType.Struct) {
            mission_track_.Read(iprot);
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 222:
          if (field.Type == TType.Struct) {
            task_datas_.Read(iprot);
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 223:
          if (field.Type == TType.Struct) {
            daily_task_datas_.Read(iprot);
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 224:
          if (field.Type == TType.Struct) {
            achievement_datas_.Read(iprot);
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 225:
          if (field.Type == TType.Struct) {
            emperor_task_datas_.Read(iprot);
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 230:
          if (field.Type == TType.Struct) {
            bag_data_.Read(iprot);
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 231:
          if (field.Type == TType.Struct) {
            servant_bag_data_.Read(iprot);
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 250:
          if (field.Type == TType.I64) {
            soul_num_ = iprot.ReadI64();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 251:
          if (field.Type == TType.I64) {
            wakan_num_ = iprot.ReadI64();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 252:
          if (field.Type == TType.I64) {
            refresh_card_ = iprot.ReadI64();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 253:
          if (field.Type == TType.I64) {
            refresh_times_ = iprot.ReadI64();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 254:
          if (field.Type == TType.List) {
            {
              // Same clear-and-size pattern as intro_data_. Each element is a new SecretGoodsData
              // that reads itself from the stream before being appended.
              commodity_datas_.Clear();
              TList _list86 = iprot.ReadListBegin();
              commodity_datas_.Capacity = _list86.Count;
              for( int _i87 = 0; _i87 < _list86.Count; ++_i87) {
                SecretGoodsData _elem88 = new SecretGoodsData();
                _elem88.Read(iprot);
                commodity_datas_.Add(_elem88);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 255:
          if (field.Type == TType.I64) {
            commodity_update_time_ = iprot.ReadI64();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 256:
          if (field.Type == TType.Struct) {
            split_data_.Read(iprot);
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 313:
          if (field.Type == TType.Map) {
            {
              // Reads short keys with ReadI16, each followed by a nested RechargeCardData struct.
              // With a header count of 2, the loop makes two key reads and two struct reads.
              recharge_card_data_.Clear();
              TMap _map89 = iprot.ReadMapBegin();
              recharge_card_data_.Reset(_map89.Count);
              for( int _i90 = 0; _i90 < _map89.Count; ++_i90) {
                short _key91 = 0;
                RechargeCardData _val92 = new RechargeCardData();
                _key91 = iprot.ReadI16();
                _val92.Read(iprot);
                recharge_card_data_[_key91] = _val92;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 314:
          if (field.Type == TType.Map) {
            {
              // Both key and value are I16, read in key-then-value order for each entry.
              recharge_time_.Clear();
              TMap _map93 = iprot.ReadMapBegin();
              recharge_time_.Reset(_map93.Count);
              for( int _i94 = 0; _i94 < _map93.Count; ++_i94) {
                short _key95 = 0;
                short _val96 = 0;
                _key95 = iprot.ReadI16();
                _val96 = iprot.ReadI16();
                recharge_time_[_key95] = _val96;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 315:
          if (field.Type == TType.I16) {
            fame_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 316:
          if (field.Type == TType.I64) {
            total_recharge_gold_ = iprot.ReadI64();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 317:
          if (field.Type == TType.I64) {
            silver_money_ = iprot.ReadI64();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 318:
          if (field.Type == TType.I64) {
            gold_money_ = iprot.ReadI64();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 319:
          if (field.Type == TType.I64) {
            exp_ = iprot.ReadI64();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 320:
          if (field.Type == TType.I64) {
            vip_exp_ = iprot.ReadI64();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 321:
          if (field.Type == TType.I32) {
            vip_gift_gotted_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 430:
          if (field.Type == TType.I16) {
            growing_coefficient_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 431:
          if (field.Type == TType.I16) {
            train_count_atk_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 432:
          if (field.Type == TType.I16) {
            train_count_def_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 433:
          if (field.Type == TType.I16) {
            train_count_hp_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 442:
          if (field.Type == TType.I16) {
            energy_restore_ticks_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 443:
          if (field.Type == TType.I16) {
            power_restore_ticks_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 444:
          if (field.Type == TType.I64) {
            logout_time_ = iprot.ReadI64();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 445:
          if (field.Type == TType.I64) {
            login_time_ = iprot.ReadI64();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 446:
          if (field.Type == TType.I16) {
            power_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 447:
          if (field.Type == TType.I16) {
            energy_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 448:
          if (field.Type == TType.I16) {
            handsel_servants_id_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 449:
          if (field.Type == TType.I16) {
            handsel_equips_id_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 450:
          if (field.Type == TType.I16) {
            handsel_items_id_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 451:
          if (field.Type == TType.I32) {
            pvp_point_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 452:
          if (field.Type == TType.I64) {
            pvp_update_time_ = iprot.ReadI64();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 453:
          if (field.Type == TType.Map) {
            {
              // Keys come through ReadByte as sbyte, and each value is then read with ReadI16.
              pvp_free_count_.Clear();
              TMap _map97 = iprot.ReadMapBegin();
              pvp_free_count_.Reset(_map97.Count);
              for( int _i98 = 0; _i98 < _map97.Count; ++_i98) {
                sbyte _key99 = 0;
                short _val100 = 0;
                _key99 = iprot.ReadByte();
                _val100 = iprot.ReadI16();
                pvp_free_count_[_key99] = _val100;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 500:
          if (field.Type == TType.I16) {
            skills_switch_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 501:
          if (field.Type == TType.I16) {
            skills_train_flag_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 503:
          if (field.Type == TType.I32) {
            functions_switch_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 504:
          if (field.Type == TType.I16) {
            operations_record_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 600:
          if (field.Type == TType.Struct) {
            accum_recharge_record_.Read(iprot);
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 620:
          if (field.Type == TType.Map) {
            {
              // Keys are I32 and values are Byte. This is the last known ID; anything higher
              // reaches the default branch.
              key_exchange_times_.Clear();
              TMap _map101 = iprot.ReadMapBegin();
              key_exchange_times_.Reset(_map101.Count);
              for( int _i102 = 0; _i102 < _map101.Count; ++_i102) {
                int _key103 = 0;
                sbyte _val104 = 0;
                _key103 = iprot.ReadI32();
                _val104 = iprot.ReadByte();
                key_exchange_times_[_key103] = _val104;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // IDs without a case, such as 13 or 202, are skipped whatever their type. This lets the
        // reader accept streams that carry fields this class does not declare.
        default:
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      // Closes every field that was read or skipped. This must run once per non-Stop header to
      // keep the protocol balanced.
      iprot.ReadFieldEnd();
    }
    // Closes the struct opened at the start, after the Stop header has been consumed.
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Serializes all fields to oprot in declaration order with ascending IDs. Scalar fields are
  /// always written. Strings, nested structs, lists and maps are written only when the reference is
  /// non-null, so a null one is simply absent from the stream. The output ends with a Stop marker
  /// so Read knows where the record ends.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("PlayerStoreInfo");
    oprot.WriteStructBegin(struc);
    // One TField instance is reused for every field. Name, Type and ID are all set again before
    // each WriteFieldBegin, so none of them can carry over from the previous field.
    TField field = new TField();
    field.Name = "account_id_";
    field.Type = TType.I64;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(account_id_);
    oprot.WriteFieldEnd();
    field.Name = "id_";
    field.Type = TType.I64;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(id_);
    oprot.WriteFieldEnd();
    field.Name = "job_";
    field.Type = TType.Byte;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(job_);
    oprot.WriteFieldEnd();
    field.Name = "game_stage_";
    field.Type = TType.I32;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(game_stage_);
    oprot.WriteFieldEnd();
    field.Name = "level_";
    field.Type = TType.I16;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(level_);
    oprot.WriteFieldEnd();
    field.Name = "vip_level_";
    field.Type = TType.I16;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(vip_level_);
    oprot.WriteFieldEnd();
    // Null check shared by every reference field. If name_ is null, field 7 is left out entirely,
    // and a reader then keeps its own current name.
    if (name_ != null) {
      field.Name = "name_";
      field.Type = TType.String;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(name_);
      oprot.WriteFieldEnd();
    }
    field.Name = "sex_";
    field.Type = TType.Byte;
    field.ID = 8;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(sex_);
    oprot.WriteFieldEnd();
    field.Name = "scene_id_";
    field.Type = TType.I32;
    field.ID = 9;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(scene_id_);
    oprot.WriteFieldEnd();
    if (pos_ != null) {
      field.Name = "pos_";
      field.Type = TType.Struct;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      pos_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    field.Name = "direction_";
    field.Type = TType.Double;
    field.ID = 11;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(direction_);
    oprot.WriteFieldEnd();
    field.Name = "thefirst_id_";
    field.Type = TType.I16;
    field.ID = 12;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(thefirst_id_);
    oprot.WriteFieldEnd();
    field.Name = "str_";
    field.Type = TType.I16;
    field.ID = 111;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(str_);
    oprot.WriteFieldEnd();
    field.Name = "max_str_";
    field.Type = TType.I16;
    field.ID = 112;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(max_str_);
    oprot.WriteFieldEnd();
    field.Name = "endu_";
    field.Type = TType.I16;
    field.ID = 113;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(endu_);
    oprot.WriteFieldEnd();
    field.Name = "max_endu_";
    field.Type = TType.I16;
    field.ID = 114;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(max_endu_);
    oprot.WriteFieldEnd();
    // The list header records element type Byte and the current Count, followed by exactly that
    // many WriteByte calls. An empty list is written as a header with count 0.
    if (intro_data_ != null) {
      field.Name = "intro_data_";
      field.Type = TType.List;
      field.ID = 201;
      oprot.WriteFieldBegin(field);
      {
        // The count in the header is what Read uses to size the list and bound its loop. It must
        // equal the number of elements written after it.
        oprot.WriteListBegin(new TList(TType.Byte, intro_data_.Count));
        foreach (sbyte _iter105 in intro_data_) {
          oprot.WriteByte(_iter105);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (activity_stats_ != null) {
      field.Name = "activity_stats_";
      field.Type = TType.Struct;
      field.ID = 203;
      oprot.WriteFieldBegin(field);
      activity_stats_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (purchase_track_ != null) {
      field.Name = "purchase_track_";
      field.Type = TType.Map;
      field.ID = 204;
      oprot.WriteFieldBegin(field);
      {
        // The map header declares I32 keys and Struct values, plus the entry count, which Read
        // uses as its loop bound.
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, purchase_track_.Count));
        // Entries are written in whatever order the map's enumerator yields them. Each entry is
        // written as a key followed by its value struct.
        var enumerator1657 = purchase_track_.GetEnumerator();
        while (enumerator1657.MoveNext()) {
        oprot.WriteI32(enumerator1657.Current.Key);
        enumerator1657.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    field.Name = "daily_update_time_";
    field.Type = TType.I64;
    field.ID = 220;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(daily_update_time_);
    oprot.WriteFieldEnd();
    if (mission_track_ != null) {
      field.Name = "mission_track_";
      field.Type = TType.Struct;
      field.ID = 221;
      oprot.WriteFieldBegin(field);
      mission_track_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (task_datas_ != null) {
      field.Name = "task_datas_";
      field.Type = TType.Struct;
      field.ID = 222;
      oprot.WriteFieldBegin(field);
      task_datas_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (daily_task_datas_ != null) {
      field.Name = "daily_task_datas_";
      field.Type = TType.Struct;
      field.ID = 223;
      oprot.WriteFieldBegin(field);
      daily_task_datas_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (achievement_datas_ != null) {
      field.Name = "achievement_datas_";
      field.Type = TType.Struct;
      field.ID = 224;
      oprot.WriteFieldBegin(field);
      achievement_datas_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (emperor_task_datas_ != null) {
      field.Name = "emperor_task_datas_";
      field.Type = TType.Struct;
      field.ID = 225;
      oprot.WriteFieldBegin(field);
      emperor_task_datas_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (bag_data_ != null) {
      field.Name = "bag_data_";
      field.Type = TType.Struct;
      field.ID = 230;
      oprot.WriteFieldBegin(field);
      bag_data_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (servant_bag_data_ != null) {
      field.Name = "servant_bag_data_";
      field.Type = TType.Struct;
      field.ID = 231;
      oprot.WriteFieldBegin(field);
      servant_bag_data_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    field.Name = "soul_num_";
    field.Type = TType.I64;
    field.ID = 250;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(soul_num_);
    oprot.WriteFieldEnd();
    field.Name = "wakan_num_";
    field.Type = TType.I64;
    field.ID = 251;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(wakan_num_);
    oprot.WriteFieldEnd();
    field.Name = "refresh_card_";
    field.Type = TType.I64;
    field.ID = 252;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(refresh_card_);
    oprot.WriteFieldEnd();
    field.Name = "refresh_times_";
    field.Type = TType.I64;
    field.ID = 253;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(refresh_times_);
    oprot.WriteFieldEnd();
    if (commodity_datas_ != null) {
      field.Name = "commodity_datas_";
      field.Type = TType.List;
      field.ID = 254;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, commodity_datas_.Count));
        foreach (SecretGoodsData _iter106 in commodity_datas_) {
          _iter106.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    field.Name = "commodity_update_time_";
    field.Type = TType.I64;
    field.ID = 255;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(commodity_update_time_);
    oprot.WriteFieldEnd();
    if (split_data_ != null) {
      field.Name = "split_data_";
      field.Type = TType.Struct;
      field.ID = 256;
      oprot.WriteFieldBegin(field);
      split_data_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (recharge_card_data_ != null) {
      field.Name = "recharge_card_data_";
      field.Type = TType.Map;
      field.ID = 313;
      oprot.WriteFieldBegin(field);
      {
        // I16 keys with Struct values, matching the types that case 313 in Read checks for and
        // reads.
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, recharge_card_data_.Count));
        var enumerator1658 = recharge_card_data_.GetEnumerator();
        while (enumerator1658.MoveNext()) {
        oprot.WriteI16(enumerator1658.Current.Key);
        enumerator1658.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (recharge_time_ != null) {
      field.Name = "recharge_time_";
      field.Type = TType.Map;
      field.ID = 314;
      oprot.WriteFieldBegin(field);
      {
        // Both key and value are I16, matching the map header that Read's case 314 expects.
        oprot.WriteMapBegin(new TMap(TType.I16, TType.I16, recharge_time_.Count));
        var enumerator1659 = recharge_time_.GetEnumerator();
        while (enumerator1659.MoveNext()) {
        oprot.WriteI16(enumerator1659.Current.Key);
        oprot.WriteI16(enumerator1659.Current.Value);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    field.Name = "fame_";
    field.Type = TType.I16;
    field.ID = 315;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(fame_);
    oprot.WriteFieldEnd();
    field.Name = "total_recharge_gold_";
    field.Type = TType.I64;
    field.ID = 316;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(total_recharge_gold_);
    oprot.WriteFieldEnd();
    field.Name = "silver_money_";
    field.Type = TType.I64;
    field.ID = 317;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(silver_money_);
    oprot.WriteFieldEnd();
    field.Name = "gold_money_";
    field.Type = TType.I64;
    field.ID = 318;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(gold_money_);
    oprot.WriteFieldEnd();
    field.Name = "exp_";
    field.Type = TType.I64;
    field.ID = 319;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(exp_);
    oprot.WriteFieldEnd();
    field.Name = "vip_exp_";
    field.Type = TType.I64;
    field.ID = 320;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(vip_exp_);
    oprot.WriteFieldEnd();
    field.Name = "vip_gift_gotted_";
    field.Type = TType.I32;
    field.ID = 321;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(vip_gift_gotted_);
    oprot.WriteFieldEnd();
    field.Name = "growing_coefficient_";
    field.Type = TType.I16;
    field.ID = 430;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(growing_coefficient_);
    oprot.WriteFieldEnd();
    field.Name = "train_count_atk_";
    field.Type = TType.I16;
    field.ID = 431;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(train_count_atk_);
    oprot.WriteFieldEnd();
    field.Name = "train_count_def_";
    field.Type = TType.I16;
    field.ID = 432;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(train_count_def_);
    oprot.WriteFieldEnd();
    field.Name = "train_count_hp_";
    field.Type = TType.I16;
    field.ID = 433;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(train_count_hp_);
    oprot.WriteFieldEnd();
    field.Name = "energy_restore_ticks_";
    field.Type = TType.I16;
    field.ID = 442;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(energy_restore_ticks_);
    oprot.WriteFieldEnd();
    field.Name = "power_restore_ticks_";
    field.Type = TType.I16;
    field.ID = 443;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(power_restore_ticks_);
    oprot.WriteFieldEnd();
    field.Name = "logout_time_";
    field.Type = TType.I64;
    field.ID = 444;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(logout_time_);
    oprot.WriteFieldEnd();
    field.Name = "login_time_";
    field.Type = TType.I64;
    field.ID = 445;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(login_time_);
    oprot.WriteFieldEnd();
    field.Name = "power_";
    field.Type = TType.I16;
    field.ID = 446;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(power_);
    oprot.WriteFieldEnd();
    field.Name = "energy_";
    field.Type = TType.I16;
    field.ID = 447;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(energy_);
    oprot.WriteFieldEnd();
    field.Name = "handsel_servants_id_";
    field.Type = TType.I16;
    field.ID = 448;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(handsel_servants_id_);
    oprot.WriteFieldEnd();
    field.Name = "handsel_equips_id_";
    field.Type = TType.I16;
    field.ID = 449;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(handsel_equips_id_);
    oprot.WriteFieldEnd();
    field.Name = "handsel_items_id_";
    field.Type = TType.I16;
    field.ID = 450;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(handsel_items_id_);
    oprot.WriteFieldEnd();
    field.Name = "pvp_point_";
    field.Type = TType.I32;
    field.ID = 451;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(pvp_point_);
    oprot.WriteFieldEnd();
    field.Name = "pvp_update_time_";
    field.Type = TType.I64;
    field.ID = 452;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(pvp_update_time_);
    oprot.WriteFieldEnd();
    if (pvp_free_count_ != null) {
      field.Name = "pvp_free_count_";
      field.Type = TType.Map;
      field.ID = 453;
      oprot.WriteFieldBegin(field);
      {
        // Keys are written with WriteByte and values with WriteI16, mirroring the Byte/I16 header
        // declared here.
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.I16, pvp_free_count_.Count));
        var enumerator1660 = pvp_free_count_.GetEnumerator();
        while (enumerator1660.MoveNext()) {
        oprot.WriteByte(enumerator1660.Current.Key);
        oprot.WriteI16(enumerator1660.Current.Value);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    field.Name = "skills_switch_";
    field.Type = TType.I16;
    field.ID = 500;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(skills_switch_);
    oprot.WriteFieldEnd();
    field.Name = "skills_train_flag_";
    field.Type = TType.I16;
    field.ID = 501;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(skills_train_flag_);
    oprot.WriteFieldEnd();
    field.Name = "functions_switch_";
    field.Type = TType.I32;
    field.ID = 503;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(functions_switch_);
    oprot.WriteFieldEnd();
    field.Name = "operations_record_";
    field.Type = TType.I16;
    field.ID = 504;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(operations_record_);
    oprot.WriteFieldEnd();
    if (accum_recharge_record_ != null) {
      field.Name = "accum_recharge_record_";
      field.Type = TType.Struct;
      field.ID = 600;
      oprot.WriteFieldBegin(field);
      accum_recharge_record_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (key_exchange_times_ != null) {
      field.Name = "key_exchange_times_";
      field.Type = TType.Map;
      field.ID = 620;
      oprot.WriteFieldBegin(field);
      {
        // Int keys and sbyte values go out as I32 and Byte, the last field before the Stop marker.
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Byte, key_exchange_times_.Count));
        var enumerator1661 = key_exchange_times_.GetEnumerator();
        while (enumerator1661.MoveNext()) {
        oprot.WriteI32(enumerator1661.Current.Key);
        oprot.WriteByte(enumerator1661.Current.Value);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // The Stop marker is what ends Read's header loop. Without it, a reader would treat whatever
    // bytes follow as another field header.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Builds a single-line "PlayerStoreInfo(name: value,...)" text of all fields in declaration
  /// order. Nested structs print through their own ToString, or as &lt;null&gt; when the reference
  /// is null.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("PlayerStoreInfo(");
    __sb.Append("account_id_: ");
    __sb.Append(account_id_);
    __sb.Append(",id_: ");
    __sb.Append(id_);
    __sb.Append(",job_: ");
    __sb.Append(job_);
    __sb.Append(",game_stage_: ");
    __sb.Append(game_stage_);
    __sb.Append(",level_: ");
    __sb.Append(level_);
    __sb.Append(",vip_level_: ");
    __sb.Append(vip_level_);
    __sb.Append(",name_: ");
    // StringBuilder.Append with a null string appends nothing, so a null name shows as an empty
    // value after "name_: ".
    __sb.Append(name_);
    __sb.Append(",sex_: ");
    __sb.Append(sex_);
    __sb.Append(",scene_id_: ");
    __sb.Append(scene_id_);
    __sb.Append(",pos_: ");
    // Unlike the scalar fields, nested struct references are checked so that a null prints as
    // <null> instead of throwing.
    __sb.Append(pos_ == null ? "<null>" : pos_.ToString());
    __sb.Append(",direction_: ");
    __sb.Append(direction_);
    __sb.Append(",thefirst_id_: ");
    __sb.Append(thefirst_id_);
    __sb.Append(",str_: ");
    __sb.Append(str_);
    __sb.Append(",max_str_: ");
    __sb.Append(max_str_);
    __sb.Append(",endu_: ");
    __sb.Append(endu_);
    __sb.Append(",max_endu_: ");
    __sb.Append(max_endu_);
    __sb.Append(",intro_data_: ");
    // Append(object) uses the list's own ToString. For List<T> this gives the type name, not the
    // elements.
    __sb.Append(intro_data_);
    __sb.Append(",activity_stats_: ");
    __sb.Append(activity_stats_== null ? "<null>" : activity_stats_.ToString());
    __sb.Append(",purchase_track_: ");
    __sb.Append(purchase_track_);
    __sb.Append(",daily_update_time_: ");
    __sb.Append(daily_update_time_);
    __sb.Append(",mission_track_: ");
    __sb.Append(mission_track_== null ? "<null>" : mission_track_.ToString());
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
    __sb.Append(",soul_num_: ");
    __sb.Append(soul_num_);
    __sb.Append(",wakan_num_: ");
    __sb.Append(wakan_num_);
    __sb.Append(",refresh_card_: ");
    __sb.Append(refresh_card_);
    __sb.Append(",refresh_times_: ");
    __sb.Append(refresh_times_);
    __sb.Append(",commodity_datas_: ");
    __sb.Append(commodity_datas_);
    __sb.Append(",commodity_update_time_: ");
    __sb.Append(commodity_update_time_);
    __sb.Append(",split_data_: ");
    __sb.Append(split_data_== null ? "<null>" : split_data_.ToString());
    __sb.Append(",recharge_card_data_: ");
    __sb.Append(recharge_card_data_);
    __sb.Append(",recharge_time_: ");
    __sb.Append(recharge_time_);
    __sb.Append(",fame_: ");
    __sb.Append(fame_);
    __sb.Append(",total_recharge_gold_: ");
    __sb.Append(total_recharge_gold_);
    __sb.Append(",silver_money_: ");
    __sb.Append(silver_money_);
    __sb.Append(",gold_money_: ");
    __sb.Append(gold_money_);
    __sb.Append(",exp_: ");
    __sb.Append(exp_);
    __sb.Append(",vip_exp_: ");
    __sb.Append(vip_exp_);
    __sb.Append(",vip_gift_gotted_: ");
    __sb.Append(vip_gift_gotted_);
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
    __sb.Append(",logout_time_: ");
    __sb.Append(logout_time_);
    __sb.Append(",login_time_: ");
    __sb.Append(login_time_);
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
    __sb.Append(",pvp_point_: ");
    __sb.Append(pvp_point_);
    __sb.Append(",pvp_update_time_: ");
    __sb.Append(pvp_update_time_);
    __sb.Append(",pvp_free_count_: ");
    __sb.Append(pvp_free_count_);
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
    // The result ends with ")" and has no line breaks, whatever the contents of nested ToString
    // results.
    return __sb.ToString();
  }

}
