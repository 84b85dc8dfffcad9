/*
 * Carries one servant's state (scalar stats, four keyed maps of nested records, a talent struct
 * and a map of FateRelationData) and converts it to and from a Thrift protocol. Write emits the
 * scalars under fixed field IDs, then each map or struct that is non-null. Read walks the incoming
 * fields until Stop, dispatching on ID and skipping anything unknown or mistyped. Clone gives
 * every map value a new instance filled through that type's own Clone, so the copy holds no
 * references to the source's value objects. Read, Write and Clone must list the same IDs and types
 * for a value to round-trip.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class ServantItemData : TBase, TAbstractBase
{
  /// <summary>
  /// Each field's Thrift ID and wire type are fixed in Read and Write. The IDs are not consecutive
  /// (1, 2, 4, 5, 6, 8, 9, 19, ...), and incoming IDs outside the handled set, such as 3, are
  /// skipped.
  /// </summary>
  public long guid_ = 0L;
  /// <summary>
  /// The signed narrow types bound the values: sbyte fields hold -128 to 127 and short fields
  /// -32768 to 32767, and nothing larger can be stored or sent.
  /// </summary>
  public short class_id_ = 0;
  public sbyte quality_ = 0;
  public short fabric_ = 0;
  public short level_ = 0;
  public sbyte gradation_ = 0;
  public long gradation_expr_ = 0L;
  public long level_expr_ = 0L;
  public int hp_ = 0;
  public int atk_ = 0;
  public int def_ = 0;
  public short hit_ = 0;
  public sbyte grade_ = 0;
  public sbyte status_ = 0;
  public short slg_status_ = 0;
  /// <summary>
  /// Map fields start empty rather than null, so Write emits them and Read can Clear them without a
  /// null check. Setting one to null makes Write omit that field.
  /// </summary>
  public Map<sbyte, short> training_point_ = new Map<sbyte, short>(0);
  public Map<sbyte, TrainRecord> train_record_ = new Map<sbyte, TrainRecord>(0);
  public Map<sbyte, ItemDataBase> equips_ = new Map<sbyte, ItemDataBase>(0);
  public Map<int, LearnedSkill> learned_skills_ = new Map<int, LearnedSkill>(0);
  public short talents_points_ = 0;
  /// <summary>
  /// talents_ starts as an instance because Read and Clone both call methods on it directly and
  /// would throw on null, while Write and ToString tolerate null.
  /// </summary>
  public LearnedTalentData talents_ = new LearnedTalentData();
  public Map<short, FateRelationData> fate_relation_ = new Map<short, FateRelationData>(0);

  public ServantItemData() {
  }

  // Clone content from one to another
  public ServantItemData(ServantItemData src)
  {
    // The new object first gets its field initializers (empty maps, a fresh LearnedTalentData) and
    // then Clone applies the source's values.
    Clone(src);
  }

  // Clone content from one to another
  public void Clone(ServantItemData src)
  {
    // Scalars are copied by value; src must not be null.
    this.guid_ = src.guid_;
    this.class_id_ = src.class_id_;
    this.quality_ = src.quality_;
    this.fabric_ = src.fabric_;
    this.level_ = src.level_;
    this.gradation_ = src.gradation_;
    this.gradation_expr_ = src.gradation_expr_;
    this.level_expr_ = src.level_expr_;
    this.hp_ = src.hp_;
    this.atk_ = src.atk_;
    this.def_ = src.def_;
    this.hit_ = src.hit_;
    this.grade_ = src.grade_;
    this.status_ = src.status_;
    this.slg_status_ = src.slg_status_;
    // Reset is called with the source's count, then each source pair is assigned by key. For
    // example, a source holding {1: 5, 2: 7} gives this map the entries 1→5 and 2→7.
    this.training_point_.Reset(src.training_point_.Count);
    foreach (KeyValuePair<sbyte, short> _iter11 in src.training_point_) {
      sbyte _key12 = 0;
      short _value13 = 0;
      _key12 = _iter11.Key;
      _value13 = _iter11.Value;
      this.training_point_[_key12] = _value13;
                    
                  }
    this.train_record_.Reset(src.train_record_.Count);
    foreach (KeyValuePair<sbyte, TrainRecord> _iter14 in src.train_record_) {
      sbyte _key15 = 0;
      // Values are new TrainRecord objects filled by TrainRecord.Clone, which copies both shorts.
      // Later changes to the source's records therefore do not reach this copy.
      TrainRecord _value16 = new TrainRecord();
      _key15 = _iter14.Key;
      _value16.Clone(_iter14.Value);
      this.train_record_[_key15] = _value16;
                    
                  }
    this.equips_.Reset(src.equips_.Count);
    foreach (KeyValuePair<sbyte, ItemDataBase> _iter17 in src.equips_) {
      sbyte _key18 = 0;
      // equips_ and learned_skills_ follow the same pattern: a fresh value per key, filled by that
      // type's Clone.
      ItemDataBase _value19 = new ItemDataBase();
      _key18 = _iter17.Key;
      _value19.Clone(_iter17.Value);
      this.equips_[_key18] = _value19;
                    
                  }
    this.learned_skills_.Reset(src.learned_skills_.Count);
    foreach (KeyValuePair<int, LearnedSkill> _iter20 in src.learned_skills_) {
      int _key21 = 0;
      LearnedSkill _value22 = new LearnedSkill();
      _key21 = _iter20.Key;
      _value22.Clone(_iter20.Value);
      this.learned_skills_[_key21] = _value22;
                    
                  }
    this.talents_points_ = src.talents_points_;
    // talents_ is cloned into the existing object rather than replaced, so this relies on
    // this.talents_ being non-null.
    this.talents_.Clone(src.talents_);
    this.fate_relation_.Reset(src.fate_relation_.Count);
    foreach (KeyValuePair<short, FateRelationData> _iter23 in src.fate_relation_) {
      short _key24 = 0;
      // Each FateRelationData is copied through its Clone, taking type_ and is_activating_.
      FateRelationData _value25 = new FateRelationData();
      _key24 = _iter23.Key;
      _value25.Clone(_iter23.Value);
      this.fate_relation_[_key24] = _value25;
                    
                  }
    
  }

  public virtual void Read (TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    // Loops until the Stop field. Each pass reads one field header, dispatches on its ID, and
    // calls ReadFieldEnd so the protocol stays aligned for the next header.
    while (true)
    {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          // A known ID with an unexpected wire type is skipped as a whole and leaves the field's
          // previous value. The same guard precedes every case below.
          if (field.Type == TType.I64) {
            guid_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I16) {
            class_id_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Byte) {
            quality_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I16) {
            fabric_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.I16) {
            level_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.Byte) {
            gradation_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.I64) {
            gradation_expr_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 19:
          if (field.Type == TType.I64) {
            level_expr_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 20:
          if (field.Type == TType.I32) {
            hp_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 22:
          if (field.Type == TType.I32) {
            atk_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 23:
          if (field.Type == TType.I32) {
            def_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 24:
          if (field.Type == TType.I16) {
            hit_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 25:
          if (field.Type == TType.Byte) {
            grade_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 27:
          if (field.Type == TType.Byte) {
            status_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 28:
          if (field.Type == TType.I16) {
            slg_status_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 31:
          if (field.Type == TType.Map) {
            {
              // Clear empties the map before reading, so a received map replaces the old contents
              // instead of merging. A map that is absent from the stream leaves its field
              // untouched.
              training_point_.Clear();
              TMap _map8 = iprot.ReadMapBegin();
              // The wire count from ReadMapBegin drives both Reset and the loop. For a count of 0
              // the loop body never runs and the map stays empty.
              this.training_point_.Reset(_map8.Count);
              for( int _i9 = 0; _i9 < _map8.Count; ++_i9)
              {
                sbyte _key10 = 0;
                short _val11 = 0;
                // The key is read before the value, matching how Write emits each pair: a byte key
                // followed by an i16.
                _key10 = iprot.ReadByte();
                _val11 = iprot.ReadI16();
                                              
                this.training_point_[_key10] = _val11;
                                              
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
              train_record_.Clear();
              TMap _map12 = iprot.ReadMapBegin();
              this.train_record_.Reset(_map12.Count);
              for( int _i13 = 0; _i13 < _map12.Count; ++_i13)
              {
                sbyte _key14 = 0;
                // Each entry gets a new TrainRecord, filled by its Read, which consumes one nested
                // struct including its Stop marker.
                TrainRecord _val15 = new TrainRecord();
                _key14 = iprot.ReadByte();
                _val15.Read( iprot);
                                              
                this.train_record_[_key14] = _val15;
                                              
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 213:
          if (field.Type == TType.Map) {
            {
              equips_.Clear();
              TMap _map16 = iprot.ReadMapBegin();
              this.equips_.Reset(_map16.Count);
              for( int _i17 = 0; _i17 < _map16.Count; ++_i17)
              {
                sbyte _key18 = 0;
                ItemDataBase _val19 = new ItemDataBase();
                _key18 = iprot.ReadByte();
                _val19.Read( iprot);
                                              
                this.equips_[_key18] = _val19;
                                              
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 216:
          if (field.Type == TType.Map) {
            {
              learned_skills_.Clear();
              TMap _map20 = iprot.ReadMapBegin();
              this.learned_skills_.Reset(_map20.Count);
              for( int _i21 = 0; _i21 < _map20.Count; ++_i21)
              {
                int _key22 = 0;
                LearnedSkill _val23 = new LearnedSkill();
                // learned_skills_ is keyed by an i32 rather than a byte, so this key read must
                // stay ReadI32 to match Write.
                _key22 = iprot.ReadI32();
                _val23.Read( iprot);
                                              
                this.learned_skills_[_key22] = _val23;
                                              
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 220:
          if (field.Type == TType.I16) {
            talents_points_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 221:
          if (field.Type == TType.Struct) {
            // talents_ is read into its existing instance, not a new one, so anything
            // LearnedTalentData.Read leaves unset keeps its prior value.
            talents_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 223:
          if (field.Type == TType.Map) {
            {
              fate_relation_.Clear();
              TMap _map24 = iprot.ReadMapBegin();
              // Example: a wire map of two entries with keys 3 and 7 produces exactly two
              // FateRelationData objects. Each starts from type_ 0 and is_activating_ false before
              // its Read.
              this.fate_relation_.Reset(_map24.Count);
              for( int _i25 = 0; _i25 < _map24.Count; ++_i25)
              {
                short _key26 = 0;
                FateRelationData _val27 = new FateRelationData();
                // fate_relation_ keys are i16 values; each value is a FateRelationData read with
                // its IDs 1 and 2.
                _key26 = iprot.ReadI16();
                _val27.Read( iprot);
                                              
                this.fate_relation_[_key26] = _val27;
                                              
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          // Unknown IDs, including the gaps between the handled ones, are skipped so that streams
          // with extra fields still parse.
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("ServantItemData");
    oprot.WriteStructBegin(struc);
    // A single TField is reused. Each block sets Name, Type and ID just before WriteFieldBegin, so
    // those three assignments must stay together.
    TField field = new TField();
      // The scalar fields from ID 1 to 28 are written unconditionally, so each appears in the
      // output even when it is zero.
      field.Name = "guid_";
      field.Type = TType.I64;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(guid_);
      oprot.WriteFieldEnd();
      field.Name = "class_id_";
      field.Type = TType.I16;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(class_id_);
      oprot.WriteFieldEnd();
      field.Name = "quality_";
      field.Type = TType.Byte;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteByte(quality_);
      oprot.WriteFieldEnd();
      field.Name = "fabric_";
      field.Type = TType.I16;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(fabric_);
      oprot.WriteFieldEnd();
      field.Name = "level_";
      field.Type = TType.I16;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(level_);
      oprot.WriteFieldEnd();
      field.Name = "gradation_";
      field.Type = TType.Byte;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteByte(gradation_);
      oprot.WriteFieldEnd();
      field.Name = "gradation_expr_";
      field.Type = TType.I64;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(gradation_expr_);
      oprot.WriteFieldEnd();
      field.Name = "level_expr_";
      field.Type = TType.I64;
      field.ID = 19;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(level_expr_);
      oprot.WriteFieldEnd();
      field.Name = "hp_";
      field.Type = TType.I32;
      field.ID = 20;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(hp_);
      oprot.WriteFieldEnd();
      field.Name = "atk_";
      field.Type = TType.I32;
      field.ID = 22;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(atk_);
      oprot.WriteFieldEnd();
      field.Name = "def_";
      field.Type = TType.I32;
      field.ID = 23;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(def_);
      oprot.WriteFieldEnd();
      field.Name = "hit_";
      field.Type = TType.I16;
      field.ID = 24;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(hit_);
      oprot.WriteFieldEnd();
      field.Name = "grade_";
      field.Type = TType.Byte;
      field.ID = 25;
      oprot.WriteFieldBegin(field);
      oprot.WriteByte(grade_);
      oprot.WriteFieldEnd();
      field.Name = "status_";
      field.Type = TType.Byte;
      field.ID = 27;
      oprot.WriteFieldBegin(field);
      oprot.WriteByte(status_);
      oprot.WriteFieldEnd();
      field.Name = "slg_status_";
      field.Type = TType.I16;
      field.ID = 28;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(slg_status_);
      oprot.WriteFieldEnd();
      // Maps are written only when non-null. An empty map is still written, as a map header with
      // count 0 and no pairs.
      if (training_point_ != null) {
        field.Name = "training_point_";
        field.Type = TType.Map;
        field.ID = 31;
        oprot.WriteFieldBegin(field);
        {
          // The header declares byte keys, i16 values and the current count. The loop must write
          // exactly that many pairs, key then value, for Read to stay aligned.
          oprot.WriteMapBegin(new TMap(TType.Byte, TType.I16, training_point_.Count));
          foreach (KeyValuePair<sbyte, short> _iter28 in training_point_)
          {
            oprot.WriteByte(_iter28.Key);
            oprot.WriteI16(_iter28.Value);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (train_record_ != null) {
        field.Name = "train_record_";
        field.Type = TType.Map;
        field.ID = 32;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, train_record_.Count));
          foreach (KeyValuePair<sbyte, TrainRecord> _iter29 in train_record_)
          {
            oprot.WriteByte(_iter29.Key);
            // Each TrainRecord writes itself through its own Write, which ends with its own Stop
            // marker.
            _iter29.Value.Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (equips_ != null) {
        field.Name = "equips_";
        field.Type = TType.Map;
        field.ID = 213;
        oprot.WriteFieldBegin(field);
        {
          // Like train_record_, this header declares byte keys and struct values.
          oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, equips_.Count));
          foreach (KeyValuePair<sbyte, ItemDataBase> _iter30 in equips_)
          {
            oprot.WriteByte(_iter30.Key);
            _iter30.Value.Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (learned_skills_ != null) {
        field.Name = "learned_skills_";
        field.Type = TType.Map;
        field.ID = 216;
        oprot.WriteFieldBegin(field);
        {
          // learned_skills_ declares I32 keys, matching the ReadI32 in Read.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, learned_skills_.Count));
          foreach (KeyValuePair<int, LearnedSkill> _iter31 in learned_skills_)
          {
            oprot.WriteI32(_iter31.Key);
            _iter31.Value.Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // talents_points_ is a scalar and is written unconditionally, between the learned_skills_
      // map and the talents_ struct.
      field.Name = "talents_points_";
      field.Type = TType.I16;
      field.ID = 220;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(talents_points_);
      oprot.WriteFieldEnd();
    // If talents_ is null the field is omitted, and a reader then keeps whatever talents_ it
    // already had.
    if (talents_ != null) {
      field.Name = "talents_";
      field.Type = TType.Struct;
      field.ID = 221;
      oprot.WriteFieldBegin(field);
      talents_.Write(oprot);
      oprot.WriteFieldEnd();
    }
      if (fate_relation_ != null) {
        field.Name = "fate_relation_";
        field.Type = TType.Map;
        field.ID = 223;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, fate_relation_.Count));
          foreach (KeyValuePair<short, FateRelationData> _iter32 in fate_relation_)
          {
            oprot.WriteI16(_iter32.Key);
            _iter32.Value.Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
    // The Stop marker ends the struct; without it, Read's loop would run past this object's
    // fields.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    // Lists every field in declaration order as name: value pairs separated by commas.
    StringBuilder __sb = new StringBuilder("ServantItemData(");
    __sb.Append("guid_: ");
    __sb.Append(guid_);
    __sb.Append(",class_id_: ");
    __sb.Append(class_id_);
    __sb.Append(",quality_: ");
    __sb.Append(quality_);
    __sb.Append(",fabric_: ");
    __sb.Append(fabric_);
    __sb.Append(",level_: ");
    __sb.Append(level_);
    __sb.Append(",gradation_: ");
    __sb.Append(gradation_);
    __sb.Append(",gradation_expr_: ");
    __sb.Append(gradation_expr_);
    __sb.Append(",level_expr_: ");
    __sb.Append(level_expr_);
    __sb.Append(",hp_: ");
    __sb.Append(hp_);
    __sb.Append(",atk_: ");
    __sb.Append(atk_);
    __sb.Append(",def_: ");
    __sb.Append(def_);
    __sb.Append(",hit_: ");
    __sb.Append(hit_);
    __sb.Append(",grade_: ");
    __sb.Append(grade_);
    __sb.Append(",status_: ");
    __sb.Append(status_);
    __sb.Append(",slg_status_: ");
    __sb.Append(slg_status_);
    __sb.Append(",training_point_: ");
    // Maps are appended through their own ToString, so this text depends on how Map formats
    // itself.
    __sb.Append(training_point_);
    __sb.Append(",train_record_: ");
    __sb.Append(train_record_);
    __sb.Append(",equips_: ");
    __sb.Append(equips_);
    __sb.Append(",learned_skills_: ");
    __sb.Append(learned_skills_);
    __sb.Append(",talents_points_: ");
    __sb.Append(talents_points_);
    __sb.Append(",talents_: ");
    // StringBuilder.Append(object) writes nothing for a null map, so only talents_ gets an
    // explicit <null> placeholder.
    __sb.Append(talents_== null ? "<null>" : talents_.ToString());
    __sb.Append(",fate_relation_: ");
    __sb.Append(fate_relation_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
