/*
 * Defines Thrift-serializable configuration records for spawn points, traps, instance entries and
 * mission rewards. Each record can copy itself from another, read from and write to a Thrift
 * protocol, and print itself. Read loops over tagged fields until a Stop marker and dispatches by
 * field ID. It skips any field whose ID is unknown or whose wire type doesn't match, so fields
 * absent from the input keep their prior values. Write emits fields in ascending ID order and
 * omits reference-typed fields that are null. InstanceEntryCfg holds SpawnPointCfg values in an
 * int-keyed map, and its Clone and Read build fresh SpawnPointCfg objects for every entry instead
 * of sharing them.
 */
using System;  
using System.Text;
using System.Collections.Generic;


/// <summary>
/// A heading plus a 2D point, serialized as field 1 (Double) and field 2 (Struct); the point object
/// lives as long as the record and is filled in place by Clone and Read rather than replaced.
/// </summary>
public class SpawnPointCfg : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
  
  public double direction_ = 0d;
  
  /// <summary>
  /// Created eagerly so Clone and Read can fill it in place; Write and ToString still check for
  /// null because callers can assign null to this public field.
  /// </summary>
  public Coodinate2D pt_ = new Coodinate2D();

  public SpawnPointCfg() {
  }

  /// <summary>
  /// Runs Clone on the freshly initialized fields, so the new record gets its own point instance
  /// filled from src.pt_ rather than a shared reference.
  /// </summary>
  public SpawnPointCfg(SpawnPointCfg src) {
    Clone(src);
  }

  /// <summary>
  /// Copies into this object and dereferences src and src.pt_ directly, so both must be non-null;
  /// the existing pt_ instance is kept and overwritten.
  /// </summary>
  public void Clone(SpawnPointCfg src) {
    this.direction_ = src.direction_;
    this.pt_.Clone(src.pt_);
  }

  /// <summary>
  /// Fills this object from the protocol's current struct, and fields absent from the input keep
  /// their values; for example, if field 1 arrives typed as I32 instead of Double, it is skipped
  /// and direction_ is unchanged.
  /// </summary>
  public virtual void Read (Thrift.Protocol.TProtocol iprot)
  {
    iprot.ReadStructBegin();
    // Each pass consumes one field header; the loop exits only on a Stop-typed header, so the
    // input struct must end with one, as Write produces.
    while (true)
    {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == Thrift.Protocol.TType.Double) {
            direction_ = iprot.ReadDouble();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.Struct) {
            pt_.Read(iprot);
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown IDs are skipped whole by type, so input carrying extra fields from a wider
        // schema still reads without error.
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Writes direction_ as field 1 every time, then pt_ as field 2 only when it is non-null, and
  /// finally the Stop marker that Read needs to end its loop.
  /// </summary>
  public virtual void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SpawnPointCfg");
    oprot.WriteStructBegin(struc);
    // One TField object is reused for every header; each field must set Name, Type and ID before
    // WriteFieldBegin, or it would carry the previous field's values.
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "direction_";
    field.Type = Thrift.Protocol.TType.Double;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(direction_);
    oprot.WriteFieldEnd();
    if (pt_ != null) {
      field.Name = "pt_";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      pt_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// For direction_ 90 the output starts "SpawnPointCfg(direction_: 90,pt_: " followed by the
  /// point's own ToString or "&lt;null&gt;"; Append(double) formats with the current culture, so
  /// 1.5 can print as "1,5".
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("SpawnPointCfg(");

    __sb.Append("direction_: ");
    __sb.Append(direction_);

    __sb.Append(",pt_: ");
    __sb.Append(pt_== null ? "<null>" : pt_.ToString());
    
    __sb.Append(")");
    return __sb.ToString();
  }

}
/// <summary>
/// A trap record serialized as fields 1 to 8: I16 index, Double heading, Struct point, I16 class
/// id, three String fields and an I32 id.
/// </summary>
public class TrapCfg : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
  
  public short index_ = 0;
  
  public double direction_ = 0d;
  
  public Coodinate2D pt_ = new Coodinate2D();
  
  public short class_id_ = 0;
  
  /// <summary>
  /// The three string fields default to empty rather than null, so Write emits them unless a caller
  /// assigns null.
  /// </summary>
  public string conditions_str_ = "";
  
  public string events_str_ = "";
  
  public string else_events_str_ = "";
  
  public int ai_id_ = 0;

  public TrapCfg() {
  }

  public TrapCfg(TrapCfg src) {
    Clone(src);
  }

  /// <summary>
  /// Scalars are assigned, the point is copied into the existing pt_, and each string is duplicated
  /// with string.Copy, which throws ArgumentNullException when the source string is null.
  /// </summary>
  public void Clone(TrapCfg src) {
    this.index_ = src.index_;
    this.direction_ = src.direction_;
    this.pt_.Clone(src.pt_);
    this.class_id_ = src.class_id_;
    this.conditions_str_ = string.Copy(src.conditions_str_);
    this.events_str_ = string.Copy(src.events_str_);
    this.else_events_str_ = string.Copy(src.else_events_str_);
    this.ai_id_ = src.ai_id_;
  }

  /// <summary>
  /// Maps IDs 1 to 8 onto the fields above. A value whose wire type differs from the expected one
  /// (I16 for IDs 1 and 4, Double for 2, Struct for 3, String for 5 to 7, I32 for 8) is skipped,
  /// and the field keeps its prior value.
  /// </summary>
  public virtual void Read (Thrift.Protocol.TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          // I16 limits index_ and class_id_ to -32768..32767.
          if (field.Type == Thrift.Protocol.TType.I16) {
            index_ = iprot.ReadI16();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.Double) {
            direction_ = iprot.ReadDouble();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == Thrift.Protocol.TType.Struct) {
            pt_.Read(iprot);
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == Thrift.Protocol.TType.I16) {
            class_id_ = iprot.ReadI16();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == Thrift.Protocol.TType.String) {
            conditions_str_ = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == Thrift.Protocol.TType.String) {
            events_str_ = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == Thrift.Protocol.TType.String) {
            else_events_str_ = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == Thrift.Protocol.TType.I32) {
            ai_id_ = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Writes in ID order 1 to 8. The point and the three strings are omitted when null, while
  /// index_, direction_, class_id_ and ai_id_ are always written, so a reader always receives those
  /// four.
  /// </summary>
  public virtual void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("TrapCfg");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "index_";
    field.Type = Thrift.Protocol.TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(index_);
    oprot.WriteFieldEnd();
    field.Name = "direction_";
    field.Type = Thrift.Protocol.TType.Double;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(direction_);
    oprot.WriteFieldEnd();
    if (pt_ != null) {
      field.Name = "pt_";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      pt_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    field.Name = "class_id_";
    field.Type = Thrift.Protocol.TType.I16;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(class_id_);
    oprot.WriteFieldEnd();
    if (conditions_str_ != null) {
      field.Name = "conditions_str_";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(conditions_str_);
      oprot.WriteFieldEnd();
    }
    if (events_str_ != null) {
      field.Name = "events_str_";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(events_str_);
      oprot.WriteFieldEnd();
    }
    if (else_events_str_ != null) {
      field.Name = "else_events_str_";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(else_events_str_);
      oprot.WriteFieldEnd();
    }
    field.Name = "ai_id_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 8;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(ai_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Strings are appended as they are, so an empty one leaves nothing after its label, giving e.g.
  /// ",conditions_str_: ,events_str_: "; a null string also appends nothing.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("TrapCfg(");

    __sb.Append("index_: ");
    __sb.Append(index_);

    __sb.Append(",direction_: ");
    __sb.Append(direction_);

    __sb.Append(",pt_: ");
    __sb.Append(pt_== null ? "<null>" : pt_.ToString());

    __sb.Append(",class_id_: ");
    __sb.Append(class_id_);

    __sb.Append(",conditions_str_: ");
    __sb.Append(conditions_str_);

    __sb.Append(",events_str_: ");
    __sb.Append(events_str_);

    __sb.Append(",else_events_str_: ");
    __sb.Append(else_events_str_);

    __sb.Append(",ai_id_: ");
    __sb.Append(ai_id_);
    
    __sb.Append(")");
    return __sb.ToString();
  }

}
/// <summary>
/// Instance entry settings serialized as fields 1 to 14: scene type, prerequisite, level and
/// player-count bounds, re-entry count, begin and end times, duration, two energy values, an
/// int-keyed map of spawn points, and a recommended level.
/// </summary>
public class InstanceEntryCfg : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
  
  /// <summary>
  /// Travels as a Thrift Byte, so its range is -128..127.
  /// </summary>
  public sbyte scene_type_ = 0;
  
  public short require_scene_no_passed_ = 0;
  
  public short min_level_ = 0;
  
  public short max_level_ = 0;
  
  public short min_player_count_ = 0;
  
  public short max_player_count_ = 0;
  
  public short max_reenter_count_ = 0;
  
  /// <summary>
  /// Both time structs are created eagerly and filled in place by Clone and Read, never replaced.
  /// </summary>
  public TimeLimit begin_time_ = new TimeLimit();
  
  public TimeLimit end_time_ = new TimeLimit();
  
  public int duration_ = 0;
  
  public int expend_energy_ = 0;
  
  public int auto_mission_expend_energy_ = 0;
  
  /// <summary>
  /// Int-keyed spawn points. After Clone or Read, every value is a SpawnPointCfg instance created
  /// by this record.
  /// </summary>
  public CoreSystem.Basis.Map<int, SpawnPointCfg> spawn_point_data_ = new CoreSystem.Basis.Map<int, SpawnPointCfg>(0);
  
  public short recommend_level_ = 0;

  public InstanceEntryCfg() {
  }

  public InstanceEntryCfg(InstanceEntryCfg src) {
    Clone(src);
  }

  /// <summary>
  /// Nested times are copied into the existing instances, and every spawn-point entry gets a new
  /// SpawnPointCfg filled by its Clone, so later edits to the copy's entries don't reach src; src
  /// and every map value in it must be non-null.
  /// </summary>
  public void Clone(InstanceEntryCfg src) {
    this.scene_type_ = src.scene_type_;
    this.require_scene_no_passed_ = src.require_scene_no_passed_;
    this.min_level_ = src.min_level_;
    this.max_level_ = src.max_level_;
    this.min_player_count_ = src.min_player_count_;
    this.max_player_count_ = src.max_player_count_;
    this.max_reenter_count_ = src.max_reenter_count_;
    this.begin_time_.Clone(src.begin_time_);
    this.end_time_.Clone(src.end_time_);
    this.duration_ = src.duration_;
    this.expend_energy_ = src.expend_energy_;
    this.auto_mission_expend_energy_ = src.auto_mission_expend_energy_;
    this.spawn_point_data_.Reset(src.spawn_point_data_.Count);
    foreach(KeyValuePair<int, SpawnPointCfg> _iter0 in src.spawn_point_data_)
    {
      int key = _iter0.Key;
      SpawnPointCfg val = new SpawnPointCfg();
      val.Clone(_iter0.Value);
      this.spawn_point_data_[key] = val;
    }
    this.recommend_level_ = src.recommend_level_;
  }

  /// <summary>
  /// Reads fields 1 to 14 by ID with the same type checks as the other records; any field absent
  /// from the input, the map included, keeps its current value.
  /// </summary>
  public virtual void Read (Thrift.Protocol.TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == Thrift.Protocol.TType.Byte) {
            scene_type_ = iprot.ReadByte();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.I16) {
            require_scene_no_passed_ = iprot.ReadI16();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == Thrift.Protocol.TType.I16) {
            min_level_ = iprot.ReadI16();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == Thrift.Protocol.TType.I16) {
            max_level_ = iprot.ReadI16();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == Thrift.Protocol.TType.I16) {
            min_player_count_ = iprot.ReadI16();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == Thrift.Protocol.TType.I16) {
            max_player_count_ = iprot.ReadI16();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == Thrift.Protocol.TType.I16) {
            max_reenter_count_ = iprot.ReadI16();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == Thrift.Protocol.TType.Struct) {
            begin_time_.Read(iprot);
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == Thrift.Protocol.TType.Struct) {
            end_time_.Read(iprot);
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 10:
          if (field.Type == Thrift.Protocol.TType.I32) {
            duration_ = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 11:
          if (field.Type == Thrift.Protocol.TType.I32) {
            expend_energy_ = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 12:
          if (field.Type == Thrift.Protocol.TType.I32) {
            auto_mission_expend_energy_ = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 13:
          // The map is rebuilt only when field 13 arrives as a Map. It is cleared first, then the
          // header's Count gives how many pairs follow: a header with Count 2 reads key, struct,
          // key, struct, then ReadMapEnd.
          if (field.Type == Thrift.Protocol.TType.Map) {
            {
              spawn_point_data_.Clear();
              Thrift.Protocol.TMap _map1 = iprot.ReadMapBegin();
              spawn_point_data_.Reset(_map1.Count);
              for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
              {
                int _key3;
                SpawnPointCfg _val4;
                // The header's key and value types are not checked here; this reader requires I32
                // keys and SpawnPointCfg structs, which is what Write declares.
                _key3 = iprot.ReadI32();
                _val4 = new SpawnPointCfg();
                _val4.Read(iprot);
                spawn_point_data_[_key3] = _val4;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 14:
          if (field.Type == Thrift.Protocol.TType.I16) {
            recommend_level_ = iprot.ReadI16();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Emits fields 1 to 14 in ID order; the two time structs and the map are skipped when null, and
  /// every scalar field is always written.
  /// </summary>
  public virtual void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("InstanceEntryCfg");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "scene_type_";
    field.Type = Thrift.Protocol.TType.Byte;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(scene_type_);
    oprot.WriteFieldEnd();
    field.Name = "require_scene_no_passed_";
    field.Type = Thrift.Protocol.TType.I16;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(require_scene_no_passed_);
    oprot.WriteFieldEnd();
    field.Name = "min_level_";
    field.Type = Thrift.Protocol.TType.I16;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(min_level_);
    oprot.WriteFieldEnd();
    field.Name = "max_level_";
    field.Type = Thrift.Protocol.TType.I16;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(max_level_);
    oprot.WriteFieldEnd();
    field.Name = "min_player_count_";
    field.Type = Thrift.Protocol.TType.I16;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(min_player_count_);
    oprot.WriteFieldEnd();
    field.Name = "max_player_count_";
    field.Type = Thrift.Protocol.TType.I16;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(max_player_count_);
    oprot.WriteFieldEnd();
    field.Name = "max_reenter_count_";
    field.Type = Thrift.Protocol.TType.I16;
    field.ID = 7;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(max_reenter_count_);
    oprot.WriteFieldEnd();
    if (begin_time_ != null) {
      field.Name = "begin_time_";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      begin_time_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (end_time_ != null) {
      field.Name = "end_time_";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      end_time_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    field.Name = "duration_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 10;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(duration_);
    oprot.WriteFieldEnd();
    field.Name = "expend_energy_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 11;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(expend_energy_);
    oprot.WriteFieldEnd();
    field.Name = "auto_mission_expend_energy_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 12;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(auto_mission_expend_energy_);
    oprot.WriteFieldEnd();
    if ((object)spawn_point_data_ != null) {
      field.Name = "spawn_point_data_";
      field.Type = Thrift.Protocol.TType.Map;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      {
        // The header records key type I32, value type Struct and the entry count that Read uses to
        // know how many pairs follow; each key is then written just before its value's struct.
        oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Struct, spawn_point_data_.Count));
        foreach (KeyValuePair<int, SpawnPointCfg> _iter5 in spawn_point_data_)
        {
          oprot.WriteI32(_iter5.Key);
          _iter5.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    field.Name = "recommend_level_";
    field.Type = Thrift.Protocol.TType.I16;
    field.ID = 14;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(recommend_level_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Time structs print through their own ToString or "&lt;null&gt;"; the map is appended as an
  /// object, so its text is whatever that map type's ToString returns.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("InstanceEntryCfg(");

    __sb.Append("scene_type_: ");
    __sb.Append(scene_type_);

    __sb.Append(",require_scene_no_passed_: ");
    __sb.Append(require_scene_no_passed_);

    __sb.Append(",min_level_: ");
    __sb.Append(min_level_);

    __sb.Append(",max_level_: ");
    __sb.Append(max_level_);

    __sb.Append(",min_player_count_: ");
    __sb.Append(min_player_count_);

    __sb.Append(",max_player_count_: ");
    __sb.Append(max_player_count_);

    __sb.Append(",max_reenter_count_: ");
    __sb.Append(max_reenter_count_);

    __sb.Append(",begin_time_: ");
    __sb.Append(begin_time_== null ? "<null>" : begin_time_.ToString());

    __sb.Append(",end_time_: ");
    __sb.Append(end_time_== null ? "<null>" : end_time_.ToString());

    __sb.Append(",duration_: ");
    __sb.Append(duration_);

    __sb.Append(",expend_energy_: ");
    __sb.Append(expend_energy_);

    __sb.Append(",auto_mission_expend_energy_: ");
    __sb.Append(auto_mission_expend_energy_);

    __sb.Append(",spawn_point_data_: ");
    __sb.Append((object)spawn_point_data_);

    __sb.Append(",recommend_level_: ");
    __sb.Append(recommend_level_);
    
    __sb.Append(")");
    return __sb.ToString();
  }

}
/// <summary>
/// Two int values serialized as fields 1 and 2, both always written.
/// </summary>
public class MissionRewardDepends : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
  
  public int duration_ = 0;
  
  public int total_damage_ = 0;

  public MissionRewardDepends() {
  }

  public MissionRewardDepends(MissionRewardDepends src) {
    Clone(src);
  }

  public void Clone(MissionRewardDepends src) {
    this.duration_ = src.duration_;
    this.total_damage_ = src.total_damage_;
  }

  /// <summary>
  /// Input holding only field 2 with value 500 sets total_damage_ to 500 and leaves duration_ at
  /// its previous value.
  /// </summary>
  public virtual void Read (Thrift.Protocol.TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == Thrift.Protocol.TType.I32) {
            duration_ = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.I32) {
            total_damage_ = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MissionRewardDepends");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "duration_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(duration_);
    oprot.WriteFieldEnd();
    field.Name = "total_damage_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(total_damage_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MissionRewardDepends(");

    __sb.Append("duration_: ");
    __sb.Append(duration_);

    __sb.Append(",total_damage_: ");
    __sb.Append(total_damage_);
    
    __sb.Append(")");
    return __sb.ToString();
  }

}
/// <summary>
/// An item count and quality carried on field IDs 2 and 4; fields arriving with IDs 1 or 3 fall to
/// the default branch and are skipped.
/// </summary>
public class MissionRewradItemInfo : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
  
  public int count_ = 0;
  
  /// <summary>
  /// Travels as a Thrift Byte, so its range is -128..127.
  /// </summary>
  public sbyte quality_ = 0;

  public MissionRewradItemInfo() {
  }

  public MissionRewradItemInfo(MissionRewradItemInfo src) {
    Clone(src);
  }

  public void Clone(MissionRewradItemInfo src) {
    this.count_ = src.count_;
    this.quality_ = src.quality_;
  }

  /// <summary>
  /// Reads count_ only from ID 2 as I32 and quality_ only from ID 4 as Byte; any other ID or type
  /// is skipped, leaving that field's value unchanged.
  /// </summary>
  public virtual void Read (Thrift.Protocol.TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 2:
          if (field.Type == Thrift.Protocol.TType.I32) {
            count_ = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == Thrift.Protocol.TType.Byte) {
            quality_ = iprot.ReadByte();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Both fields are always written, under IDs 2 and 4, which must match the IDs Read dispatches
  /// on.
  /// </summary>
  public virtual void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MissionRewradItemInfo");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "count_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(count_);
    oprot.WriteFieldEnd();
    field.Name = "quality_";
    field.Type = Thrift.Protocol.TType.Byte;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(quality_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// With count_ 3 and quality_ 2 this returns "MissionRewradItemInfo(count_: 3,quality_: 2)".
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MissionRewradItemInfo(");

    __sb.Append("count_: ");
    __sb.Append(count_);

    __sb.Append(",quality_: ");
    __sb.Append(quality_);
    
    __sb.Append(")");
    return __sb.ToString();
  }

}
