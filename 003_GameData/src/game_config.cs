/*
 * Defines two Thrift-serializable config records: a mission configuration holding scalar limits,
 * reward maps, preview, trigger and target lists and per-stage configs, and a batch record holding
 * one list of short ids. Each type has a Clone that deep-copies another instance, which its copy
 * constructor also uses. Each has a Read that fills fields by numeric field ID from a TProtocol, a
 * Write that emits the same IDs and wire types, and a debug ToString. Nested values delegate to
 * their own Clone, Read and Write, so reading a mission pulls stage, reward, trigger and target
 * records off the same protocol stream in order. Read overwrites only the fields present in the
 * stream, so it is normally called on a fresh or freshly cloned instance.
 */
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Mission configuration record. Every field starts at zero, empty or an empty collection, so a
/// stream that omits a field still leaves a usable value behind.
/// </summary>
public class MissionCfgData : TBase, TAbstractBase
{
  public sbyte type_ = 0;

  public int icon_id_ = 0;

  public int min_time_ = 0;

  public int max_damage_ = 0;

  public int auto_complete_time_ = 0;

  /// <summary>
  /// Written and read as field 7, with I16 keys and I16 values.
  /// </summary>
  public Map<short, short> rewards_ = new Map<short, short>(0);

  /// <summary>
  /// Keyed by int. The values are nested structs that serialize themselves through their own Read
  /// and Write.
  /// </summary>
  public Map<int, MissionStaticReward> static_rewards_ = new Map<int, MissionStaticReward>(0);

  public long max_reward_silver_ = 0L;

  public long max_reward_gold_ = 0L;

  public long max_reward_exp_ = 0L;

  public long max_reward_servant_exp_ = 0L;

  public List<MissionRewardPreview> reward_item_preview_ = new List<MissionRewardPreview>();

  public List<TriggerInfo> global_triggers_ = new List<TriggerInfo>();

  public Map<int, MissionStageCfg> stages_ = new Map<int, MissionStageCfg>(0);

  public List<MissionTarget> mission_target_ = new List<MissionTarget>();

  public short first_pass_reward_ = 0;

  /// <summary>
  /// Starts as an empty string rather than null. Clone passes the source value to string.Copy,
  /// which throws ArgumentNullException on null, so a source with a null value here cannot be
  /// cloned.
  /// </summary>
  public string calc_reward_events_ = "";

  public MissionCfgData() {
  }

  /// <summary>
  /// Delegates to Clone, so the collections created by the field initializers are refilled rather
  /// than replaced.
  /// </summary>
  public MissionCfgData(MissionCfgData src) {
    Clone(src);
  }

  /// <summary>
  /// Deep copy. Scalars are assigned, and each collection is emptied and refilled with new element
  /// objects cloned from the source, so later edits on either instance do not reach the other. A
  /// null src throws NullReferenceException at the first field access.
  /// </summary>
  public void Clone(MissionCfgData src) {
    this.type_ = src.type_;
    this.icon_id_ = src.icon_id_;
    this.min_time_ = src.min_time_;
    this.max_damage_ = src.max_damage_;
    this.auto_complete_time_ = src.auto_complete_time_;
    // Reset is given the source count before the entries are copied one by one while enumerating
    // the source map. Short keys and values are value types, so plain assignment copies them.
    this.rewards_.Reset(src.rewards_.Count);
    {
      var dictSet102 = src.rewards_;
      Map<short, short>.Enumerator _iter103 = dictSet102.GetEnumerator();
      while (_iter103.MoveNext()) {
        short _key104 = 0;
        short _val105 = 0;
        {
          System.Collections.Generic.KeyValuePair<short, short> kv = _iter103.Current;
          _key104 = kv.Key;
        }
        {
          _val105 = _iter103.Current.Value;
        }
        this.rewards_[_key104] = _val105;
      }
    }
    this.static_rewards_.Reset(src.static_rewards_.Count);
    {
      var dictSet106 = src.static_rewards_;
      Map<int, MissionStaticReward>.Enumerator _iter107 = dictSet106.GetEnumerator();
      while (_iter107.MoveNext()) {
        int _key108 = 0;
        // A fresh MissionStaticReward is created for each entry and filled by Clone, so the two
        // maps never share value objects.
        MissionStaticReward _val109 = new MissionStaticReward();
        {
          System.Collections.Generic.KeyValuePair<int, MissionStaticReward> kv = _iter107.Current;
          _key108 = kv.Key;
        }
        {
          _val109.Clone(_iter107.Current.Value);
        }
        this.static_rewards_[_key108] = _val109;
      }
    }
    this.max_reward_silver_ = src.max_reward_silver_;
    this.max_reward_gold_ = src.max_reward_gold_;
    this.max_reward_exp_ = src.max_reward_exp_;
    this.max_reward_servant_exp_ = src.max_reward_servant_exp_;
    // Clear has to come before the Capacity assignment. Setting Capacity below the current Count
    // throws ArgumentOutOfRangeException, and Clear drops Count to zero so any source size is
    // accepted. Presizing also avoids regrowth during the Adds.
    this.reward_item_preview_.Clear();
    this.reward_item_preview_.Capacity = src.reward_item_preview_.Count;
    for (int _i110 = 0; _i110 < src.reward_item_preview_.Count; ++_i110)
    {
      MissionRewardPreview _elem111 = new MissionRewardPreview();
      _elem111.Clone(src.reward_item_preview_[_i110]);
      this.reward_item_preview_.Add(_elem111);
    }
    this.global_triggers_.Clear();
    this.global_triggers_.Capacity = src.global_triggers_.Count;
    for (int _i112 = 0; _i112 < src.global_triggers_.Count; ++_i112)
    {
      TriggerInfo _elem113 = new TriggerInfo();
      _elem113.Clone(src.global_triggers_[_i112]);
      this.global_triggers_.Add(_elem113);
    }
    this.stages_.Reset(src.stages_.Count);
    {
      var dictSet114 = src.stages_;
      Map<int, MissionStageCfg>.Enumerator _iter115 = dictSet114.GetEnumerator();
      while (_iter115.MoveNext()) {
        int _key116 = 0;
        MissionStageCfg _val117 = new MissionStageCfg();
        {
          System.Collections.Generic.KeyValuePair<int, MissionStageCfg> kv = _iter115.Current;
          _key116 = kv.Key;
        }
        {
          _val117.Clone(_iter115.Current.Value);
        }
        this.stages_[_key116] = _val117;
      }
    }
    this.mission_target_.Clear();
    this.mission_target_.Capacity = src.mission_target_.Count;
    for (int _i118 = 0; _i118 < src.mission_target_.Count; ++_i118)
    {
      MissionTarget _elem119 = new MissionTarget();
      _elem119.Clone(src.mission_target_[_i118]);
      this.mission_target_.Add(_elem119);
    }
    this.first_pass_reward_ = src.first_pass_reward_;
    // string.Copy returns a new string instance with the same characters.
    this.calc_reward_events_ = string.Copy(src.calc_reward_events_);
  }

  /// <summary>
  /// Loops over fields until the Stop marker. Each known ID is accepted only with its expected wire
  /// type. A mismatched type or an unknown ID is passed to TProtocolUtil.Skip, which consumes that
  /// field's bytes so the stream stays aligned for the next field. Fields missing from the stream
  /// keep their current values, and a collection is cleared only when its own field appears.
  /// </summary>
  public virtual void Read (TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      // The handled IDs are 2 through 10, 12, 13 and 23 through 28, each paired with the wire type
      // Write uses for it. A new field needs a matching case here and a block in Write.
      switch (field.ID)
      {
        case 2:
          if (field.Type == TType.Byte) {
            type_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            icon_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            min_time_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I32) {
            max_damage_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.I32) {
            auto_complete_time_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.Map) {
            {
              // Each entry is read as an I16 key and then an I16 value, the order Write emits them
              // in. For example, a two-entry map {1:5, 3:9} consumes the four I16 values 1, 5, 3,
              // 9 after the map header.
              rewards_.Clear();
              TMap _map120 = iprot.ReadMapBegin();
              rewards_.Reset(_map120.Count);
              for( int _i121 = 0; _i121 < _map120.Count; ++_i121)
              {
                short _key122 = 0;
                short _val123 = 0;
                _key122 = iprot.ReadI16();
                _val123 = iprot.ReadI16();
                rewards_[_key122] = _val123;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.Map) {
            {
              static_rewards_.Clear();
              TMap _map124 = iprot.ReadMapBegin();
              static_rewards_.Reset(_map124.Count);
              for( int _i125 = 0; _i125 < _map124.Count; ++_i125)
              {
                int _key126 = 0;
                // A new struct is created per entry. Its Read consumes that struct's fields from
                // the same protocol, up to its own stop marker, before the next key is read.
                MissionStaticReward _val127 = new MissionStaticReward();
                _key126 = iprot.ReadI32();
                _val127.Read(iprot);
                static_rewards_[_key126] = _val127;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.I64) {
            max_reward_silver_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 10:
          if (field.Type == TType.I64) {
            max_reward_gold_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 12:
          if (field.Type == TType.I64) {
            max_reward_exp_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 13:
          if (field.Type == TType.I64) {
            max_reward_servant_exp_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 23:
          if (field.Type == TType.List) {
            {
              reward_item_preview_.Clear();
              TList _list128 = iprot.ReadListBegin();
              // Capacity comes from the count in the wire header. A negative count would make this
              // assignment throw ArgumentOutOfRangeException. The Clear above guarantees Count is
              // zero, so any non-negative count is valid here.
              reward_item_preview_.Capacity = _list128.Count;
              for( int _i129 = 0; _i129 < _list128.Count; ++_i129)
              {
                MissionRewardPreview _elem130 = new MissionRewardPreview();
                _elem130.Read(iprot);
                reward_item_preview_.Add(_elem130);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 24:
          if (field.Type == TType.List) {
            {
              global_triggers_.Clear();
              TList _list131 = iprot.ReadListBegin();
              global_triggers_.Capacity = _list131.Count;
              for( int _i132 = 0; _i132 < _list131.Count; ++_i132)
              {
                TriggerInfo _elem133 = new TriggerInfo();
                _elem133.Read(iprot);
                global_triggers_.Add(_elem133);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 25:
          if (field.Type == TType.Map) {
            {
              stages_.Clear();
              TMap _map134 = iprot.ReadMapBegin();
              stages_.Reset(_map134.Count);
              for( int _i135 = 0; _i135 < _map134.Count; ++_i135)
              {
                int _key136 = 0;
                MissionStageCfg _val137 = new MissionStageCfg();
                _key136 = iprot.ReadI32();
                _val137.Read(iprot);
                stages_[_key136] = _val137;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 26:
          if (field.Type == TType.List) {
            {
              mission_target_.Clear();
              TList _list138 = iprot.ReadListBegin();
              mission_target_.Capacity = _list138.Count;
              for( int _i139 = 0; _i139 < _list138.Count; ++_i139)
              {
                MissionTarget _elem140 = new MissionTarget();
                _elem140.Read(iprot);
                mission_target_.Add(_elem140);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 27:
          if (field.Type == TType.I16) {
            first_pass_reward_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 28:
          if (field.Type == TType.String) {
            calc_reward_events_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      // Called after every field, including skipped ones, so each ReadFieldBegin is paired with an
      // end call.
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Emits every field with the ID and wire type Read expects. Scalars are always written, but a
  /// collection or string is written only when non-null. If one is omitted, a reader keeps its own
  /// default for that field. The stream ends with the stop marker that Read's loop waits for.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("MissionCfgData");
    oprot.WriteStructBegin(struc);
    // A single TField is mutated and reused for every field. This works because each field is
    // begun and ended before the next mutation.
    TField field = new TField();
    field.Name = "type_";
    field.Type = TType.Byte;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(type_);
    oprot.WriteFieldEnd();
    field.Name = "icon_id_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(icon_id_);
    oprot.WriteFieldEnd();
    field.Name = "min_time_";
    field.Type = TType.I32;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(min_time_);
    oprot.WriteFieldEnd();
    field.Name = "max_damage_";
    field.Type = TType.I32;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(max_damage_);
    oprot.WriteFieldEnd();
    field.Name = "auto_complete_time_";
    field.Type = TType.I32;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(auto_complete_time_);
    oprot.WriteFieldEnd();
    if (rewards_ != null) {
      field.Name = "rewards_";
      field.Type = TType.Map;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      {
        // The map header carries the key type, value type and entry count before the pairs. The
        // count matches the pairs that follow because it is taken from the same map that is
        // enumerated immediately afterward.
        oprot.WriteMapBegin(new TMap(TType.I16, TType.I16, rewards_.Count));
        {
          var _iter141 = rewards_;
          Map<short, short>.Enumerator _enumerator142 = _iter141.GetEnumerator();
          while (_enumerator142.MoveNext())
          {
            oprot.WriteI16(_enumerator142.Current.Key);
            oprot.WriteI16(_enumerator142.Current.Value);
          }
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (static_rewards_ != null) {
      field.Name = "static_rewards_";
      field.Type = TType.Map;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, static_rewards_.Count));
        {
          var _iter143 = static_rewards_;
          Map<int, MissionStaticReward>.Enumerator _enumerator144 = _iter143.GetEnumerator();
          while (_enumerator144.MoveNext())
          {
            oprot.WriteI32(_enumerator144.Current.Key);
            // The nested struct writes itself inline right after its key, which is the order Read
            // relies on when it reads a key and then calls the value's Read.
            _enumerator144.Current.Value.Write(oprot);
          }
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    field.Name = "max_reward_silver_";
    field.Type = TType.I64;
    field.ID = 9;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(max_reward_silver_);
    oprot.WriteFieldEnd();
    field.Name = "max_reward_gold_";
    field.Type = TType.I64;
    field.ID = 10;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(max_reward_gold_);
    oprot.WriteFieldEnd();
    field.Name = "max_reward_exp_";
    field.Type = TType.I64;
    field.ID = 12;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(max_reward_exp_);
    oprot.WriteFieldEnd();
    field.Name = "max_reward_servant_exp_";
    field.Type = TType.I64;
    field.ID = 13;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(max_reward_servant_exp_);
    oprot.WriteFieldEnd();
    if (reward_item_preview_ != null) {
      field.Name = "reward_item_preview_";
      field.Type = TType.List;
      field.ID = 23;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, reward_item_preview_.Count));
        {
          var _iter145 = reward_item_preview_;
          for (int _i146 = 0; _i146 < _iter145.Count; ++_i146)
          {
            _iter145[_i146].Write(oprot);
          }
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (global_triggers_ != null) {
      field.Name = "global_triggers_";
      field.Type = TType.List;
      field.ID = 24;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, global_triggers_.Count));
        {
          var _iter147 = global_triggers_;
          for (int _i148 = 0; _i148 < _iter147.Count; ++_i148)
          {
            _iter147[_i148].Write(oprot);
          }
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (stages_ != null) {
      field.Name = "stages_";
      field.Type = TType.Map;
      field.ID = 25;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, stages_.Count));
        {
          var _iter149 = stages_;
          Map<int, MissionStageCfg>.Enumerator _enumerator150 = _iter149.GetEnumerator();
          while (_enumerator150.MoveNext())
          {
            oprot.WriteI32(_enumerator150.Current.Key);
            _enumerator150.Current.Value.Write(oprot);
          }
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (mission_target_ != null) {
      field.Name = "mission_target_";
      field.Type = TType.List;
      field.ID = 26;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, mission_target_.Count));
        {
          var _iter151 = mission_target_;
          for (int _i152 = 0; _i152 < _iter151.Count; ++_i152)
          {
            _iter151[_i152].Write(oprot);
          }
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    field.Name = "first_pass_reward_";
    field.Type = TType.I16;
    field.ID = 27;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(first_pass_reward_);
    oprot.WriteFieldEnd();
    if (calc_reward_events_ != null) {
      field.Name = "calc_reward_events_";
      field.Type = TType.String;
      field.ID = 28;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(calc_reward_events_);
      oprot.WriteFieldEnd();
    }
    // Without the stop marker, a reader's field loop would keep reading past the end of this
    // struct.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Builds a one-line debug string of name and value pairs. Collection fields go through their own
  /// ToString, and for List&lt;T&gt; that gives the type name, not the elements. A null string
  /// field appends nothing.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MissionCfgData(");
    __sb.Append("type_: ");
    __sb.Append(type_);
    __sb.Append(",icon_id_: ");
    __sb.Append(icon_id_);
    __sb.Append(",min_time_: ");
    __sb.Append(min_time_);
    __sb.Append(",max_damage_: ");
    __sb.Append(max_damage_);
    __sb.Append(",auto_complete_time_: ");
    __sb.Append(auto_complete_time_);
    __sb.Append(",rewards_: ");
    __sb.Append(rewards_);
    __sb.Append(",static_rewards_: ");
    __sb.Append(static_rewards_);
    __sb.Append(",max_reward_silver_: ");
    __sb.Append(max_reward_silver_);
    __sb.Append(",max_reward_gold_: ");
    __sb.Append(max_reward_gold_);
    __sb.Append(",max_reward_exp_: ");
    __sb.Append(max_reward_exp_);
    __sb.Append(",max_reward_servant_exp_: ");
    __sb.Append(max_reward_servant_exp_);
    __sb.Append(",reward_item_preview_: ");
    __sb.Append(reward_item_preview_);
    __sb.Append(",global_triggers_: ");
    __sb.Append(global_triggers_);
    __sb.Append(",stages_: ");
    __sb.Append(stages_);
    __sb.Append(",mission_target_: ");
    __sb.Append(mission_target_);
    __sb.Append(",first_pass_reward_: ");
    __sb.Append(first_pass_reward_);
    __sb.Append(",calc_reward_events_: ");
    __sb.Append(calc_reward_events_);
    __sb.Append(")");
    return __sb.ToString();
  }
}

/// <summary>
/// Record holding one list of short values, serialized as field 1 with I16 elements.
/// </summary>
public class NpcBatchCfg : TBase, TAbstractBase
{
  public List<short> org_ids_ = new List<short>();

  public NpcBatchCfg() {
  }

  public NpcBatchCfg(NpcBatchCfg src) {
    Clone(src);
  }

  /// <summary>
  /// Shorts are copied by value into the cleared, presized list, so the copy shares nothing with
  /// the source list.
  /// </summary>
  public void Clone(NpcBatchCfg src) {
    this.org_ids_.Clear();
    this.org_ids_.Capacity = src.org_ids_.Count;
    for (int _i29 = 0; _i29 < src.org_ids_.Count; ++_i29)
    {
      short _elem30 = 0;
      _elem30 = src.org_ids_[_i29];
      this.org_ids_.Add(_elem30);
    }
  }

  /// <summary>
  /// Follows the same loop as the mission record's Read. Only field 1 with list type is taken, and
  /// any other field or type is skipped to keep the stream aligned.
  /// </summary>
  public virtual void Read (TProtocol iprot)
  {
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
          if (field.Type == TType.List) {
            {
              org_ids_.Clear();
              TList _list35 = iprot.ReadListBegin();
              org_ids_.Capacity = _list35.Count;
              for( int _i36 = 0; _i36 < _list35.Count; ++_i36)
              {
                short _elem37 = 0;
                // Each element is read as an I16, matching the element type Write declares in the
                // list header.
                _elem37 = iprot.ReadI16();
                org_ids_.Add(_elem37);
              }
              iprot.ReadListEnd();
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

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("NpcBatchCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null list is left out of the stream entirely, while an empty list is written as a header
    // with count 0, so a reader clears its list only in the second case.
    if (org_ids_ != null) {
      field.Name = "org_ids_";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.I16, org_ids_.Count));
        {
          var _iter38 = org_ids_;
          for (int _i39 = 0; _i39 < _iter38.Count; ++_i39)
          {
            oprot.WriteI16(_iter38[_i39]);
          }
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("NpcBatchCfg(");
    __sb.Append("org_ids_: ");
    __sb.Append(org_ids_);
    __sb.Append(")");
    return __sb.ToString();
  }
}
