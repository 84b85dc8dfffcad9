/*
 * Holds one activity's state: ten scalar fields (longs, ints and a bool), a two-level map ending
 * in MissionRewradItemInfo, and a list of ints. It carries this state through Thrift. Clone
 * deep-copies every member, Read decodes fields by id, and Write emits them in ascending id order.
 * The scalars use ids 1 to 4 and 14 to 19, reward_items uses id 20 and gived_reward_items_ uses id
 * 21, and Read and Write must keep these ids and wire types in step.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public class ActivityStatus : TBase, TAbstractBase
{
  public long last_play_time = 0L;
  public int done_count_ = 0;
  public int round_done_count_ = 0;
  public int cur_count_ = 0;
  public bool enable = false;
  public long left_base_times = 0L;
  public int left_addition_times = 0;
  public int gold = 0;
  public int silver = 0;
  public long last_leave_time = 0L;
  /// <summary>
  /// Two-level table: an outer int key maps to an inner map of int key to MissionRewradItemInfo,
  /// and Clone, Read and Write all walk both levels.
  /// </summary>
  public CoreSystem.Basis.Map<int, CoreSystem.Basis.Map<int, MissionRewradItemInfo>> reward_items = new CoreSystem.Basis.Map<int, CoreSystem.Basis.Map<int, MissionRewradItemInfo>>(0);
  public List<int> gived_reward_items_ = new List<int>();

  public ActivityStatus()
  {
  }

  public ActivityStatus(ActivityStatus src)
  {
    Clone(src);
  }

  /// <summary>
  /// Scalars are assigned directly, while the collections are rebuilt, so this object shares no
  /// inner map or MissionRewradItemInfo instance with src. A null src throws on the first member
  /// access.
  /// </summary>
  public void Clone(ActivityStatus src)
  {
    this.last_play_time = src.last_play_time;
    this.done_count_ = src.done_count_;
    this.round_done_count_ = src.round_done_count_;
    this.cur_count_ = src.cur_count_;
    this.enable = src.enable;
    this.left_base_times = src.left_base_times;
    this.left_addition_times = src.left_addition_times;
    this.gold = src.gold;
    this.silver = src.silver;
    this.last_leave_time = src.last_leave_time;
    this.reward_items.Reset(src.reward_items.Count);
    foreach (KeyValuePair<int, CoreSystem.Basis.Map<int, MissionRewradItemInfo>> i_src_ in src.reward_items)
    {
      int key = 0;
      // A new inner map per outer key; reusing src's inner map would let edits through either
      // object show up in the other.
      CoreSystem.Basis.Map<int, MissionRewradItemInfo> val = new CoreSystem.Basis.Map<int, MissionRewradItemInfo>(0);
      key = i_src_.Key;
      val.Reset(i_src_.Value.Count);
      foreach (KeyValuePair<int, MissionRewradItemInfo> i_src_1 in i_src_.Value)
      {
        int key_1 = 0;
        MissionRewradItemInfo val_1 = new MissionRewradItemInfo();
        key_1 = i_src_1.Key;
        val_1.Clone(i_src_1.Value);
        val[key_1] = val_1;
      }
      this.reward_items[key] = val;
    }
    // Clear comes before setting Capacity because List<T> throws if Capacity is set below the
    // current Count; with Count at 0, any non-negative size is accepted.
    this.gived_reward_items_.Clear();
    this.gived_reward_items_.Capacity = src.gived_reward_items_.Count;
    for (int _i1 = 0; _i1 < src.gived_reward_items_.Count; ++_i1)
    {
      int _elem2 = 0;
      _elem2 = src.gived_reward_items_[_i1];
      this.gived_reward_items_.Add(_elem2);
    }
  }

  public virtual void Read (TProtocol iprot)
  {
    iprot.ReadStructBegin();
    // Fields are matched by id, not position, and ids absent from the stream keep their current
    // values, so reading into an already used object can leave old values beside new ones.
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        // Each scalar case reads only when the wire type matches; on a mismatch the value is
        // skipped and the field keeps its prior value.
        case 1:
          if (field.Type == TType.I64) {
            last_play_time = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            done_count_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            round_done_count_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            cur_count_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 14:
          if (field.Type == TType.Bool) {
            enable = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 15:
          if (field.Type == TType.I64) {
            left_base_times = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 16:
          if (field.Type == TType.I32) {
            left_addition_times = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 17:
          if (field.Type == TType.I32) {
            gold = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 18:
          if (field.Type == TType.I32) {
            silver = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 19:
          if (field.Type == TType.I64) {
            last_leave_time = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 20:
          if (field.Type == TType.Map) {
            {
              // The outer map is cleared, then each entry is read as an I32 key followed directly
              // by a complete inner map with its own header, I32-key/struct entries and end
              // marker.
              this.reward_items.Clear();
              TMap _map3 = iprot.ReadMapBegin();
              this.reward_items.Reset(_map3.Count);
              for( int _i4 = 0; _i4 < _map3.Count; ++_i4)
              {
                int _key5 = 0;
                CoreSystem.Basis.Map<int, MissionRewradItemInfo> _elem6 = new CoreSystem.Basis.Map<int, MissionRewradItemInfo>(0);
                _key5 = iprot.ReadI32();
                {
                  _elem6.Clear();
                  TMap _map7 = iprot.ReadMapBegin();
                  _elem6.Reset(_map7.Count);
                  for( int _i8 = 0; _i8 < _map7.Count; ++_i8)
                  {
                    int _key9 = 0;
                    MissionRewradItemInfo _val10 = new MissionRewradItemInfo();
                    _key9 = iprot.ReadI32();
                    _val10.Read(iprot);
                    _elem6[_key9] = _val10;
                  }
                  iprot.ReadMapEnd();
                }
                this.reward_items[_key5] = _elem6;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 21:
          if (field.Type == TType.List) {
            {
              this.gived_reward_items_.Clear();
              TList _list11 = iprot.ReadListBegin();
              // Capacity takes the count straight from the stream, so a negative count makes
              // List<T> throw ArgumentOutOfRangeException before any element is read.
              this.gived_reward_items_.Capacity = _list11.Count;
              for( int _i12 = 0; _i12 < _list11.Count; ++_i12)
              {
                int _elem13 = 0;
                _elem13 = iprot.ReadI32();
                this.gived_reward_items_.Add(_elem13);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown ids are skipped whole, so newer streams with extra fields still decode.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("ActivityStatus");
    oprot.WriteStructBegin(struc);
    // Unlike the collections, the scalar fields have no null check and are always written, so a
    // reader always receives ids 1-4 and 14-19 even when they hold 0 or false.
    TField field = new TField();
    field.Name = "last_play_time";
    field.Type = TType.I64;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(last_play_time);
    oprot.WriteFieldEnd();
    field.Name = "done_count_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(done_count_);
    oprot.WriteFieldEnd();
    field.Name = "round_done_count_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(round_done_count_);
    oprot.WriteFieldEnd();
    field.Name = "cur_count_";
    field.Type = TType.I32;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(cur_count_);
    oprot.WriteFieldEnd();
    field.Name = "enable";
    field.Type = TType.Bool;
    field.ID = 14;
    oprot.WriteFieldBegin(field);
    oprot.WriteBool(enable);
    oprot.WriteFieldEnd();
    field.Name = "left_base_times";
    field.Type = TType.I64;
    field.ID = 15;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(left_base_times);
    oprot.WriteFieldEnd();
    field.Name = "left_addition_times";
    field.Type = TType.I32;
    field.ID = 16;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(left_addition_times);
    oprot.WriteFieldEnd();
    field.Name = "gold";
    field.Type = TType.I32;
    field.ID = 17;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(gold);
    oprot.WriteFieldEnd();
    field.Name = "silver";
    field.Type = TType.I32;
    field.ID = 18;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(silver);
    oprot.WriteFieldEnd();
    field.Name = "last_leave_time";
    field.Type = TType.I64;
    field.ID = 19;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(last_leave_time);
    oprot.WriteFieldEnd();
    // The collections are written only when non-null, and an omitted field leaves the reader's
    // copy untouched.
    if (reward_items != null)
    {
      field.Name = "reward_items";
      field.Type = TType.Map;
      field.ID = 20;
      oprot.WriteFieldBegin(field);
      {
        // Worked example: {3: {7: item}} goes out as an outer header (I32, Map, count 1), then key
        // 3, an inner header (I32, Struct, count 1), key 7, the item struct, the inner end and
        // finally the outer end, which is the order Read consumes.
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Map, reward_items.Count));
        foreach (KeyValuePair<int, CoreSystem.Basis.Map<int, MissionRewradItemInfo>> _iter14 in reward_items)
        {
          oprot.WriteI32(_iter14.Key);
          {
            oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, _iter14.Value.Count));
            foreach (KeyValuePair<int, MissionRewradItemInfo> _iter15 in _iter14.Value)
            {
              oprot.WriteI32(_iter15.Key);
              _iter15.Value.Write(oprot);
            }
            oprot.WriteMapEnd();
          }
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (gived_reward_items_ != null)
    {
      field.Name = "gived_reward_items_";
      field.Type = TType.List;
      field.ID = 21;
      oprot.WriteFieldBegin(field);
      {
        // The list header declares I32 elements, matching Read's ReadI32 per element.
        oprot.WriteListBegin(new TList(TType.I32, gived_reward_items_.Count));
        foreach (int _iter16 in gived_reward_items_)
        {
          oprot.WriteI32(_iter16);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Collections are appended through their own ToString. For List&lt;int&gt;, the standard .NET
  /// result is the type name, not the elements, and the reward_items text depends on
  /// CoreSystem.Basis.Map.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("ActivityStatus(");
    __sb.Append("last_play_time: ");
    __sb.Append(last_play_time);
    __sb.Append(",done_count_: ");
    __sb.Append(done_count_);
    __sb.Append(",round_done_count_: ");
    __sb.Append(round_done_count_);
    __sb.Append(",cur_count_: ");
    __sb.Append(cur_count_);
    __sb.Append(",enable: ");
    __sb.Append(enable);
    __sb.Append(",left_base_times: ");
    __sb.Append(left_base_times);
    __sb.Append(",left_addition_times: ");
    __sb.Append(left_addition_times);
    __sb.Append(",gold: ");
    __sb.Append(gold);
    __sb.Append(",silver: ");
    __sb.Append(silver);
    __sb.Append(",last_leave_time: ");
    __sb.Append(last_leave_time);
    __sb.Append(",reward_items: ");
    __sb.Append(reward_items);
    __sb.Append(",gived_reward_items_: ");
    __sb.Append(gived_reward_items_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
