/*
 * Holds one block of hegemony-mode settings as a Thrift struct and moves it between memory and a
 * Thrift protocol stream. Read walks the incoming fields by numeric ID until the stop marker. It
 * fills a member only when the wire type matches and skips anything else. Write emits the members
 * under the same IDs and types, so Read can consume what Write produces. Clone, which the copy
 * constructor also uses, builds a deep copy in which nested structs and list elements are fresh
 * objects, not shared with the source. ToString renders every member in declaration order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

#pragma warning disable 0168, 0219

/// <summary>
/// Every member is public and mutable, and no method here checks ranges. Values are serialized as
/// they stand: short as I16, int as I32, long as I64 and sbyte as a single Byte.
/// </summary>
public class HegemonyMiscData : TBase, TAbstractBase
{
  /// <summary>
  /// Wire field 1 is a map with Byte keys and I32 values. Read replaces its contents whenever field
  /// 1 arrives with map type.
  /// </summary>
  public Map<sbyte, int> produce_item_class_id_ = new Map<sbyte, int>(0);
  public short match_queue_time_ = 0;
  public short match_comfirm_time_ = 0;
  /// <summary>
  /// Wire field 4: each byte key owns a list of nested structs, so it travels as a Byte-to-List map
  /// whose lists carry Struct elements.
  /// </summary>
  public Map<sbyte, List<HegemonyGenNpcTypeCfg>> gen_npc_type_ = new Map<sbyte, List<HegemonyGenNpcTypeCfg>>(0);
  /// <summary>
  /// Wire field 5 starts as a fresh instance. Read and Clone fill this same object instead of
  /// replacing it, so references to it held elsewhere see the new values.
  /// </summary>
  public HegemonyBattleCfg battle_cfg_ = new HegemonyBattleCfg();
  public Map<short, long> winning_streak_desc_ = new Map<short, long>(0);
  public Map<short, long> end_winning_streak_desc_ = new Map<short, long>(0);
  /// <summary>
  /// Field 8 and fields 14 through 25 follow one pattern: a scalar with a fixed wire ID. These are
  /// written unconditionally because value types cannot be null.
  /// </summary>
  public int battle_time_ = 0;
  public short own_rate_ = 0;
  public short other_rate_ = 0;
  public short win_rate_ = 0;
  public short point_k_ = 0;
  public short lowest_point_ = 0;
  public short match_up_point_ = 0;
  public short match_down_point_ = 0;
  public int match_waiting_time_ = 0;
  public int confirm_waiting_time_ = 0;
  public sbyte enter_pay_type_ = 0;
  public short enter_pay_val_ = 0;
  public long protect_rate_ = 0;
  /// <summary>
  /// Wire field 26: short keys mapped to nested cost structs. Read and Clone give each entry its
  /// own new HegemonyCost instance.
  /// </summary>
  public Map<short, HegemonyCost> match_cost_ = new Map<short, HegemonyCost>(0);
  public short battle_record_count_ = 0;
  /// <summary>
  /// Wire field 31 is the highest ID handled. IDs 9 to 13 and 28 to 30 have no member and fall to
  /// Read's default branch.
  /// </summary>
  public Map<int, HegemonyMatchAiMiscData> hegemony_ai_data_ = new Map<int, HegemonyMatchAiMiscData>(0);

  /// <summary>
  /// Leaves every member at its initializer: zero scalars, empty maps and a default-constructed
  /// battle_cfg_.
  /// </summary>
  public HegemonyMiscData() {
  }

  /// <summary>
  /// After Clone, the new object shares no nested struct or list with src, so edits to one do not
  /// reach the other. A null src throws NullReferenceException at the first member access inside
  /// Clone.
  /// </summary>
  public HegemonyMiscData(HegemonyMiscData src) {
    Clone(src);
  }

  /// <summary>
  /// Copies src member by member in declaration order. Maps of plain values copy their entries
  /// directly. Maps holding structs or lists build new containers and call Clone on each element.
  /// Each map goes through Reset with the source's entry count before its loop refills it.
  /// </summary>
  public void Clone(HegemonyMiscData src) {
        produce_item_class_id_.Reset(src.produce_item_class_id_.Count);
        foreach(KeyValuePair<sbyte, int> _iter7 in src.produce_item_class_id_)
        {
          produce_item_class_id_[_iter7.Key] = _iter7.Value;
        }
        match_queue_time_ = src.match_queue_time_;
        match_comfirm_time_ = src.match_comfirm_time_;
        gen_npc_type_.Reset(src.gen_npc_type_.Count);
        foreach(KeyValuePair<sbyte, List<HegemonyGenNpcTypeCfg>> _iter8 in src.gen_npc_type_)
        {
          // A new list per key with Capacity preset to the source count. A key holding five
          // configs therefore allocates its storage once and ends up with five independent clones.
          List<HegemonyGenNpcTypeCfg> _iter9 = new List<HegemonyGenNpcTypeCfg>();
          _iter9.Clear();
          _iter9.Capacity = _iter8.Value.Count;
          for (int _iter10 = 0; _iter10 < _iter8.Value.Count; ++_iter10)
          {
            HegemonyGenNpcTypeCfg _iter11 = new HegemonyGenNpcTypeCfg();
            _iter11.Clone(_iter8.Value[_iter10]);
            _iter9.Add(_iter11);
          }
          gen_npc_type_[_iter8.Key] = _iter9;
        }
        // Clones into the existing battle_cfg_ instead of allocating a new one. The precondition
        // is that battle_cfg_ is non-null on this object, as its initializer makes it.
        battle_cfg_.Clone(src.battle_cfg_);
        winning_streak_desc_.Reset(src.winning_streak_desc_.Count);
        foreach(KeyValuePair<short, long> _iter12 in src.winning_streak_desc_)
        {
          winning_streak_desc_[_iter12.Key] = _iter12.Value;
        }
        end_winning_streak_desc_.Reset(src.end_winning_streak_desc_.Count);
        foreach(KeyValuePair<short, long> _iter13 in src.end_winning_streak_desc_)
        {
          end_winning_streak_desc_[_iter13.Key] = _iter13.Value;
        }
        battle_time_ = src.battle_time_;
        own_rate_ = src.own_rate_;
        other_rate_ = src.other_rate_;
        win_rate_ = src.win_rate_;
        point_k_ = src.point_k_;
        lowest_point_ = src.lowest_point_;
        match_up_point_ = src.match_up_point_;
        match_down_point_ = src.match_down_point_;
        match_waiting_time_ = src.match_waiting_time_;
        confirm_waiting_time_ = src.confirm_waiting_time_;
        enter_pay_type_ = src.enter_pay_type_;
        enter_pay_val_ = src.enter_pay_val_;
        protect_rate_ = src.protect_rate_;
        match_cost_.Reset(src.match_cost_.Count);
        foreach(KeyValuePair<short, HegemonyCost> _iter14 in src.match_cost_)
        {
          // Each cost struct is cloned into a new HegemonyCost, so the copy can be edited without
          // touching src.
          HegemonyCost _iter15 = new HegemonyCost();
          _iter15.Clone(_iter14.Value);
          match_cost_[_iter14.Key] = _iter15;
        }
        battle_record_count_ = src.battle_record_count_;
        hegemony_ai_data_.Reset(src.hegemony_ai_data_.Count);
        foreach(KeyValuePair<int, HegemonyMatchAiMiscData> _iter16 in src.hegemony_ai_data_)
        {
          // Same deep-copy pattern as match_cost_: one new HegemonyMatchAiMiscData per key, filled
          // by its own Clone.
          HegemonyMatchAiMiscData _iter17 = new HegemonyMatchAiMiscData();
          _iter17.Clone(_iter16.Value);
          hegemony_ai_data_[_iter16.Key] = _iter17;
        }
  }

  /// <summary>
  /// Reads fields in whatever order the stream presents them until a Stop field arrives. Only
  /// members whose field arrives are changed, so reading into a reused object keeps old values for
  /// absent fields. If a known ID arrives with a different wire type, the field is skipped and the
  /// member keeps its value. For example, field 23 sent as I16 instead of Byte leaves
  /// enter_pay_type_ unchanged.
  /// </summary>
  public virtual void Read (TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      // Stop marks the end of this struct's fields. Breaking here hands over to ReadStructEnd, so
      // nothing after the struct is consumed as a field.
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.Map) {
            // Clearing first makes a received map replace the old contents instead of merging with
            // them.
            produce_item_class_id_.Clear();
            TMap _map18 = iprot.ReadMapBegin();
            produce_item_class_id_.Reset(_map18.Count);
            // Entries arrive as key, value pairs after the header. A header with count 2 followed
            // by 1, 100, 2, 200 yields {1:100, 2:200}. A repeated key simply overwrites through
            // the indexer.
            for( int _i19 = 0; _i19 < _map18.Count; ++_i19)
            {
              sbyte _key20;
              int _val21;
              _key20 = iprot.ReadByte();
              _val21 = iprot.ReadI32();
              produce_item_class_id_[_key20] = _val21;
            }
            iprot.ReadMapEnd();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I16) {
            match_queue_time_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I16) {
            match_comfirm_time_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Map) {
            gen_npc_type_.Clear();
            TMap _map22 = iprot.ReadMapBegin();
            gen_npc_type_.Reset(_map22.Count);
            for( int _i23 = 0; _i23 < _map22.Count; ++_i23)
            {
              sbyte _key24;
              List<HegemonyGenNpcTypeCfg> _val25;
              _key24 = iprot.ReadByte();
              {
                // Each map value is itself a list. Its own header gives the element count, and
                // each element is a nested struct read by its own Read before ReadListEnd closes
                // the list.
                _val25 = new List<HegemonyGenNpcTypeCfg>();
                _val25.Clear();
                TList _list26 = iprot.ReadListBegin();
                // Presetting Capacity from the list header lets the list hold all elements without
                // growing during the loop.
                _val25.Capacity = _list26.Count;
                for( int _i27 = 0; _i27 < _list26.Count; ++_i27)
                {
                  HegemonyGenNpcTypeCfg _elem28 = new HegemonyGenNpcTypeCfg();
                  _elem28.Read(iprot);
                  _val25.Add(_elem28);
                }
                iprot.ReadListEnd();
              }
              gen_npc_type_[_key24] = _val25;
            }
            iprot.ReadMapEnd();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.Struct) {
            // Reads into the existing instance rather than a new one, matching how Clone treats
            // this member.
            battle_cfg_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.Map) {
            winning_streak_desc_.Clear();
            TMap _map29 = iprot.ReadMapBegin();
            winning_streak_desc_.Reset(_map29.Count);
            for( int _i30 = 0; _i30 < _map29.Count; ++_i30)
            {
              short _key31;
              long _val32;
              // Keys are I16 and values I64, matching the header Write emits for fields 6 and 7.
              // The same pair of reads repeats for field 7 below.
              _key31 = iprot.ReadI16();
              _val32 = iprot.ReadI64();
              winning_streak_desc_[_key31] = _val32;
            }
            iprot.ReadMapEnd();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.Map) {
            end_winning_streak_desc_.Clear();
            TMap _map33 = iprot.ReadMapBegin();
            end_winning_streak_desc_.Reset(_map33.Count);
            for( int _i34 = 0; _i34 < _map33.Count; ++_i34)
            {
              short _key35;
              long _val36;
              _key35 = iprot.ReadI16();
              _val36 = iprot.ReadI64();
              end_winning_streak_desc_[_key35] = _val36;
            }
            iprot.ReadMapEnd();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.I32) {
            battle_time_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // IDs jump from 8 to 14 here, so any field numbered 9 to 13 reaches the default case and
        // is skipped.
        case 14:
          if (field.Type == TType.I16) {
            own_rate_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 15:
          if (field.Type == TType.I16) {
            other_rate_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 16:
          if (field.Type == TType.I16) {
            win_rate_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 17:
          if (field.Type == TType.I16) {
            point_k_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 18:
          if (field.Type == TType.I16) {
            lowest_point_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 19:
          if (field.Type == TType.I16) {
            match_up_point_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 20:
          if (field.Type == TType.I16) {
            match_down_point_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 21:
          if (field.Type == TType.I32) {
            match_waiting_time_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 22:
          if (field.Type == TType.I32) {
            confirm_waiting_time_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 23:
          if (field.Type == TType.Byte) {
            // Field 23 is the only scalar carried as a single Byte. A sender must use that wire
            // type or the value is dropped.
            enter_pay_type_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 24:
          if (field.Type == TType.I16) {
            enter_pay_val_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 25:
          if (field.Type == TType.I64) {
            protect_rate_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 26:
          if (field.Type == TType.Map) {
            match_cost_.Clear();
            TMap _map37 = iprot.ReadMapBegin();
            match_cost_.Reset(_map37.Count);
            for( int _i38 = 0; _i38 < _map37.Count; ++_i38)
            {
              short _key39;
              HegemonyCost _val40;
              _key39 = iprot.ReadI16();
              // A fresh struct per entry, so no two keys share one HegemonyCost object.
              _val40 = new HegemonyCost();
              _val40.Read(iprot);
              match_cost_[_key39] = _val40;
            }
            iprot.ReadMapEnd();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 27:
          if (field.Type == TType.I16) {
            battle_record_count_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 31:
          if (field.Type == TType.Map) {
            hegemony_ai_data_.Clear();
            TMap _map41 = iprot.ReadMapBegin();
            hegemony_ai_data_.Reset(_map41.Count);
            for( int _i42 = 0; _i42 < _map41.Count; ++_i42)
            {
              int _key43;
              HegemonyMatchAiMiscData _val44;
              // Keys here are I32, unlike the short and byte keys of the other maps. Write emits
              // the matching TType.I32 header.
              _key43 = iprot.ReadI32();
              _val44 = new HegemonyMatchAiMiscData();
              _val44.Read(iprot);
              hegemony_ai_data_[_key43] = _val44;
            }
            iprot.ReadMapEnd();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown IDs are skipped whole, including any nested maps or structs. A stream carrying
        // extra fields still reads, and the known fields around it are kept.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      // Called after every field, whether it was read or skipped, to keep the protocol's field
      // framing balanced.
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Writes members in ascending ID order. Reference members are written only when non-null, so a
  /// null map is omitted entirely and a reader keeps its own value for that field. Scalars are
  /// always written, so a zero is sent explicitly. One TField object is reused: its name, type and
  /// ID are reset before each WriteFieldBegin.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("HegemonyMiscData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (produce_item_class_id_ != null) {
      field.Name = "produce_item_class_id_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // The header declares Byte keys, I32 values and the current count, and the loop must write
        // exactly that many pairs. The map must therefore not change while Write runs.
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.I32, produce_item_class_id_.Count));
        foreach (KeyValuePair<sbyte, int> _iter45 in produce_item_class_id_)
        {
          oprot.WriteByte(_iter45.Key);
          oprot.WriteI32(_iter45.Value);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    field.Name = "match_queue_time_";
    field.Type = TType.I16;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(match_queue_time_);
    oprot.WriteFieldEnd();
    field.Name = "match_comfirm_time_";
    field.Type = TType.I16;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(match_comfirm_time_);
    oprot.WriteFieldEnd();
    if (gen_npc_type_ != null) {
      field.Name = "gen_npc_type_";
      field.Type = TType.Map;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      {
        // The value type is List, and each list writes its own header declaring Struct elements
        // and its count. A key with three configs writes the key byte, a three-element list
        // header, then three nested structs.
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.List, gen_npc_type_.Count));
        foreach (KeyValuePair<sbyte, List<HegemonyGenNpcTypeCfg>> _iter46 in gen_npc_type_)
        {
          oprot.WriteByte(_iter46.Key);
          {
            oprot.WriteListBegin(new TList(TType.Struct, _iter46.Value.Count));
            foreach (HegemonyGenNpcTypeCfg _iter47 in _iter46.Value)
            {
              _iter47.Write(oprot);
            }
            oprot.WriteListEnd();
          }
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (battle_cfg_ != null) {
      field.Name = "battle_cfg_";
      field.Type = TType.Struct;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      // The nested struct writes its own fields and stop marker inside this field's framing.
      battle_cfg_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (winning_streak_desc_ != null) {
      field.Name = "winning_streak_desc_";
      field.Type = TType.Map;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      {
        // Same key and value types that Read expects for field 6. Changing either here without
        // changing Read makes the reader skip the field.
        oprot.WriteMapBegin(new TMap(TType.I16, TType.I64, winning_streak_desc_.Count));
        foreach (KeyValuePair<short, long> _iter48 in winning_streak_desc_)
        {
          oprot.WriteI16(_iter48.Key);
          oprot.WriteI64(_iter48.Value);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (end_winning_streak_desc_ != null) {
      field.Name = "end_winning_streak_desc_";
      field.Type = TType.Map;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I16, TType.I64, end_winning_streak_desc_.Count));
        foreach (KeyValuePair<short, long> _iter49 in end_winning_streak_desc_)
        {
          oprot.WriteI16(_iter49.Key);
          oprot.WriteI64(_iter49.Value);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    field.Name = "battle_time_";
    field.Type = TType.I32;
    field.ID = 8;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(battle_time_);
    oprot.WriteFieldEnd();
    field.Name = "own_rate_";
    field.Type = TType.I16;
    field.ID = 14;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(own_rate_);
    oprot.WriteFieldEnd();
    field.Name = "other_rate_";
    field.Type = TType.I16;
    field.ID = 15;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(other_rate_);
    oprot.WriteFieldEnd();
    field.Name = "win_rate_";
    field.Type = TType.I16;
    field.ID = 16;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(win_rate_);
    oprot.WriteFieldEnd();
    field.Name = "point_k_";
    field.Type = TType.I16;
    field.ID = 17;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(point_k_);
    oprot.WriteFieldEnd();
    field.Name = "lowest_point_";
    field.Type = TType.I16;
    field.ID = 18;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(lowest_point_);
    oprot.WriteFieldEnd();
    field.Name = "match_up_point_";
    field.Type = TType.I16;
    field.ID = 19;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(match_up_point_);
    oprot.WriteFieldEnd();
    field.Name = "match_down_point_";
    field.Type = TType.I16;
    field.ID = 20;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(match_down_point_);
    oprot.WriteFieldEnd();
    field.Name = "match_waiting_time_";
    field.Type = TType.I32;
    field.ID = 21;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(match_waiting_time_);
    oprot.WriteFieldEnd();
    field.Name = "confirm_waiting_time_";
    field.Type = TType.I32;
    field.ID = 22;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(confirm_waiting_time_);
    oprot.WriteFieldEnd();
    field.Name = "enter_pay_type_";
    field.Type = TType.Byte;
    field.ID = 23;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(enter_pay_type_);
    oprot.WriteFieldEnd();
    field.Name = "enter_pay_val_";
    field.Type = TType.I16;
    field.ID = 24;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(enter_pay_val_);
    oprot.WriteFieldEnd();
    field.Name = "protect_rate_";
    field.Type = TType.I64;
    field.ID = 25;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(protect_rate_);
    oprot.WriteFieldEnd();
    if (match_cost_ != null) {
      field.Name = "match_cost_";
      field.Type = TType.Map;
      field.ID = 26;
      oprot.WriteFieldBegin(field);
      {
        // Each I16 key is followed directly by the nested struct, with no framing beyond the
        // struct's own.
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, match_cost_.Count));
        foreach (KeyValuePair<short, HegemonyCost> _iter50 in match_cost_)
        {
          oprot.WriteI16(_iter50.Key);
          _iter50.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    field.Name = "battle_record_count_";
    field.Type = TType.I16;
    field.ID = 27;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(battle_record_count_);
    oprot.WriteFieldEnd();
    if (hegemony_ai_data_ != null) {
      field.Name = "hegemony_ai_data_";
      field.Type = TType.Map;
      field.ID = 31;
      oprot.WriteFieldBegin(field);
      {
        // I32 keys followed by nested AI structs, mirroring Read's handling of field 31.
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, hegemony_ai_data_.Count));
        foreach (KeyValuePair<int, HegemonyMatchAiMiscData> _iter51 in hegemony_ai_data_)
        {
          oprot.WriteI32(_iter51.Key);
          _iter51.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // The Stop field terminates the struct. Read's loop depends on it to know where this object's
    // fields end.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Builds a one-line text of all members in declaration order as name then value. Maps go through
  /// StringBuilder.Append(object), which uses their own ToString, and a null map appends nothing.
  /// Only battle_cfg_ has an explicit null check, printed as &lt;null&gt;.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("HegemonyMiscData(");
    __sb.Append("produce_item_class_id_: ");
    __sb.Append(produce_item_class_id_);
    __sb.Append(",match_queue_time_: ");
    __sb.Append(match_queue_time_);
    __sb.Append(",match_comfirm_time_: ");
    __sb.Append(match_comfirm_time_);
    __sb.Append(",gen_npc_type_: ");
    __sb.Append(gen_npc_type_);
    __sb.Append(",battle_cfg_: ");
    __sb.Append(battle_cfg_== null ? "<null>" : battle_cfg_.ToString());
    __sb.Append(",winning_streak_desc_: ");
    __sb.Append(winning_streak_desc_);
    __sb.Append(",end_winning_streak_desc_: ");
    __sb.Append(end_winning_streak_desc_);
    __sb.Append(",battle_time_: ");
    __sb.Append(battle_time_);
    __sb.Append(",own_rate_: ");
    __sb.Append(own_rate_);
    __sb.Append(",other_rate_: ");
    __sb.Append(other_rate_);
    __sb.Append(",win_rate_: ");
    __sb.Append(win_rate_);
    __sb.Append(",point_k_: ");
    __sb.Append(point_k_);
    __sb.Append(",lowest_point_: ");
    __sb.Append(lowest_point_);
    __sb.Append(",match_up_point_: ");
    __sb.Append(match_up_point_);
    __sb.Append(",match_down_point_: ");
    __sb.Append(match_down_point_);
    __sb.Append(",match_waiting_time_: ");
    __sb.Append(match_waiting_time_);
    __sb.Append(",confirm_waiting_time_: ");
    __sb.Append(confirm_waiting_time_);
    __sb.Append(",enter_pay_type_: ");
    __sb.Append(enter_pay_type_);
    __sb.Append(",enter_pay_val_: ");
    __sb.Append(enter_pay_val_);
    __sb.Append(",protect_rate_: ");
    __sb.Append(protect_rate_);
    __sb.Append(",match_cost_: ");
    __sb.Append(match_cost_);
    __sb.Append(",battle_record_count_: ");
    __sb.Append(battle_record_count_);
    __sb.Append(",hegemony_ai_data_: ");
    __sb.Append(hegemony_ai_data_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
