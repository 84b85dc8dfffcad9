/*
 * Defines three Thrift-serializable configuration records. SceneCfgData holds one scene's scalar
 * settings, several keyed collections of nested entries, and two nested sub-configs. SceneCfg
 * holds a table of SceneCfgData keyed by a short, and TimeLimit holds four single-byte values.
 * Each type has a copy constructor that calls Clone, a Read that fills fields from a TProtocol
 * stream by field ID, a Write that emits the same IDs, and a ToString for diagnostics.
 * SceneCfg.Read calls SceneCfgData.Read for each map entry, which calls Read on each nested entry,
 * and Write walks the same tree in the same order. Read and Write must agree on each field's ID
 * and wire type, because Read skips anything whose ID or type doesn't match.
 */
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Mutable record of one scene's settings whose public fields are usable straight from their
/// initializers, before any Read or Clone. The field IDs used by Read and Write (1–7, 11–15, 21–22,
/// 30–33, 100) are the wire contract. IDs in the gaps between them map to no field here and go
/// through Read's default skip branch.
/// </summary>
public class SceneCfgData : TBase, TAbstractBase
{
  public short scene_no_ = 0;
  public sbyte type_ = 0;
  public string name_ = "";
  public string desc_ = "";
  public string map_path_ = "";
  public string icon_name_ = "";
  /// <summary>
  /// -1 is kept whenever the stream has no field 7 or sends it with a type other than I32. For
  /// example, a field 7 sent as I64 is skipped and this stays -1.
  /// </summary>
  public int ani_load_type_ = -1;
  /// <summary>
  /// This map and the three below hold nested structs keyed by short, except npc_batch_org_ids_,
  /// which is keyed by int. Read clears and refills each one, and Clone copies each value into a
  /// freshly created instance.
  /// </summary>
  public Map<short, NpcSpawnCfg> npc_spawn_data_ = new Map<short, NpcSpawnCfg>(0);
  public Map<int, NpcBatchCfg> npc_batch_org_ids_ = new Map<int, NpcBatchCfg>(0);
  public Map<short, NpcPoolSpawnCfg> npc_pool_spawn_data_ = new Map<short, NpcPoolSpawnCfg>(0);
  public Map<short, TrapCfg> traps_ = new Map<short, TrapCfg>(0);
  public Map<short, Coodinate2D> transports_ = new Map<short, Coodinate2D>(0);
  /// <summary>
  /// These two nested structs are created once here and then filled in place. Clone and Read call
  /// into the existing instances rather than replacing them.
  /// </summary>
  public InstanceEntryCfg entry_cfg_ = new InstanceEntryCfg();
  public MissionCfgData mission_cfg_ = new MissionCfgData();
  public bool camera_control_enable_ = false;
  public double zoom_value_ = 0d;
  public double pitch_angle_ = 0d;
  public double yaw_angle_ = 0d;
  /// <summary>
  /// This is the only map with string keys and plain short values, so Clone and Read copy the
  /// values directly instead of through a nested Clone or Read.
  /// </summary>
  public Map<string, short> buff_effect_infos_ = new Map<string, short>(0);

  /// <summary>
  /// Repeats the initializer's -1 for ani_load_type_. The copy constructor chains here first and
  /// then Clone overwrites it.
  /// </summary>
  public SceneCfgData() {
    this.ani_load_type_ = -1;
  }

  /// <summary>
  /// Builds a copy of src. src must be non-null, since Clone dereferences it immediately.
  /// </summary>
  public SceneCfgData( SceneCfgData src ) : this() {
    Clone( src );
  }

  /// <summary>
  /// Copies every field from src into this instance in place. Scalars are assigned and strings are
  /// duplicated with string.Copy. Each map is reset with the source count and filled with new
  /// values cloned from the source's. The two nested structs are cloned into the instances already
  /// held here.
  /// </summary>
  public void Clone(SceneCfgData src) {
    scene_no_ = src.scene_no_;
    type_ = src.type_;
    // string.Copy throws ArgumentNullException on null, so src's string fields must be non-null;
    // the initializers set them to empty strings.
    name_ = string.Copy( src.name_ );
    desc_ = string.Copy( src.desc_ );
    map_path_ = string.Copy( src.map_path_ );
    icon_name_ = string.Copy( src.icon_name_ );
    ani_load_type_ = src.ani_load_type_;
    // Reset receives the source count before the loop. Each entry then gets a new NpcSpawnCfg
    // filled by its own Clone, so later changes to src's entry objects don't reach this copy.
    npc_spawn_data_.Reset( src.npc_spawn_data_.Count );
    foreach( var v in src.npc_spawn_data_ ) {
      var _key = (short)0;
      var _value = new NpcSpawnCfg(); 
      var kv = v;
      _key = kv.Key;
      _value.Clone( v.Value ); 
      npc_spawn_data_[ _key ] = _value;
    }
    npc_batch_org_ids_.Reset( src.npc_batch_org_ids_.Count );
    foreach( var v in src.npc_batch_org_ids_ ) {
      var _key = (int)0;
      var _value = new NpcBatchCfg(); 
      var kv = v;
      _key = kv.Key;
      _value.Clone( v.Value ); 
      npc_batch_org_ids_[ _key ] = _value;
    }
    npc_pool_spawn_data_.Reset( src.npc_pool_spawn_data_.Count );
    foreach( var v in src.npc_pool_spawn_data_ ) {
      var _key = (short)0;
      var _value = new NpcPoolSpawnCfg(); 
      var kv = v;
      _key = kv.Key;
      _value.Clone( v.Value ); 
      npc_pool_spawn_data_[ _key ] = _value;
    }
    traps_.Reset( src.traps_.Count );
    foreach( var v in src.traps_ ) {
      var _key = (short)0;
      var _value = new TrapCfg(); 
      var kv = v;
      _key = kv.Key;
      _value.Clone( v.Value ); 
      traps_[ _key ] = _value;
    }
    transports_.Reset( src.transports_.Count );
    foreach( var v in src.transports_ ) {
      var _key = (short)0;
      var _value = new Coodinate2D(); 
      var kv = v;
      _key = kv.Key;
      _value.Clone( v.Value ); 
      transports_[ _key ] = _value;
    }
    // Cloned into the instances this object already holds. This throws NullReferenceException if
    // either field, here or in src, has been set to null.
    entry_cfg_.Clone( src.entry_cfg_ ); 
    mission_cfg_.Clone( src.mission_cfg_ ); 
    camera_control_enable_ = src.camera_control_enable_;
    zoom_value_ = src.zoom_value_;
    pitch_angle_ = src.pitch_angle_;
    yaw_angle_ = src.yaw_angle_;
    // Keys are duplicated with string.Copy and short values are copied as they are. For example,
    // {"a": 3} in src yields a separate "a" string instance mapped to 3 here.
    buff_effect_infos_.Reset( src.buff_effect_infos_.Count );
    foreach( var v in src.buff_effect_infos_ ) {
      var _key = "";
      var _value = (short)0;
      var kv = v;
      _key = string.Copy( kv.Key );
      _value = kv.Value;
      buff_effect_infos_[ _key ] = _value;
    }
  }

  /// <summary>
  /// Fills fields from a Thrift struct on iprot. It reads field headers until a Stop header and
  /// dispatches on the field ID, reading the value only when the wire type matches the type
  /// expected for that ID. Otherwise TProtocolUtil.Skip consumes the value, so the stream stays
  /// aligned for the next header. Fields absent from the stream keep their current values, so a
  /// reused instance can keep old scalars while each map that is present is rebuilt.
  /// </summary>
  public virtual void Read (TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      // A Stop header ends the struct and has no value after it, so the loop exits here without
      // calling ReadFieldEnd.
      if (field.Type == TType.Stop) { 
        break;
      }
      // Each case also checks the wire type. A known ID with an unexpected type is skipped; for
      // example, field 1 sent as I32 leaves scene_no_ at its prior value.
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I16) {
            scene_no_ = iprot.ReadI16();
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
          if (field.Type == TType.String) {
            name_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.String) {
            desc_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.String) {
            map_path_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.String) {
            icon_name_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.I32) {
            ani_load_type_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 11:
          if (field.Type == TType.Map) {
            {
              // Clearing first makes the stream's map replace whatever this field held before the
              // Read, rather than merge with it.
              npc_spawn_data_.Clear();
              TMap _map88 = iprot.ReadMapBegin();
              npc_spawn_data_.Reset(_map88.Count);
              // The map header's Count drives the loop. For Count 3 it reads key, struct, key,
              // struct, key, struct, with each key read as I16 and each value read through
              // NpcSpawnCfg.Read.
              for( int _i89 = 0; _i89 < _map88.Count; ++_i89 )
              {
                short _key90 = 0;
                var _val91 = new NpcSpawnCfg();
                _key90 = iprot.ReadI16();
                _val91.Read( iprot );
                npc_spawn_data_[ _key90 ] = _val91;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 12:
          if (field.Type == TType.Map) {
            {
              npc_batch_org_ids_.Clear();
              TMap _map92 = iprot.ReadMapBegin();
              npc_batch_org_ids_.Reset(_map92.Count);
              for( int _i93 = 0; _i93 < _map92.Count; ++_i93 )
              {
                int _key94 = 0;
                var _val95 = new NpcBatchCfg();
                // Batch keys are I32 on the wire, unlike the I16 keys of the other struct maps,
                // and Write must use the same key type.
                _key94 = iprot.ReadI32();
                _val95.Read( iprot );
                npc_batch_org_ids_[ _key94 ] = _val95;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 13:
          if (field.Type == TType.Map) {
            {
              npc_pool_spawn_data_.Clear();
              TMap _map96 = iprot.ReadMapBegin();
              npc_pool_spawn_data_.Reset(_map96.Count);
              for( int _i97 = 0; _i97 < _map96.Count; ++_i97 )
              {
                short _key98 = 0;
                var _val99 = new NpcPoolSpawnCfg();
                _key98 = iprot.ReadI16();
                _val99.Read( iprot );
                npc_pool_spawn_data_[ _key98 ] = _val99;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 14:
          if (field.Type == TType.Map) {
            {
              traps_.Clear();
              TMap _map100 = iprot.ReadMapBegin();
              traps_.Reset(_map100.Count);
              for( int _i101 = 0; _i101 < _map100.Count; ++_i101 )
              {
                short _key102 = 0;
                var _val103 = new TrapCfg();
                _key102 = iprot.ReadI16();
                _val103.Read( iprot );
                traps_[ _key102 ] = _val103;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 15:
          if (field.Type == TType.Map) {
            {
              transports_.Clear();
              TMap _map104 = iprot.ReadMapBegin();
              transports_.Reset(_map104.Count);
              for( int _i105 = 0; _i105 < _map104.Count; ++_i105 )
              {
                short _key106 = 0;
                var _val107 = new Coodinate2D();
                _key106 = iprot.ReadI16();
                _val107.Read( iprot );
                transports_[ _key106 ] = _val107;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 21:
          if (field.Type == TType.Struct) {
            // Reads into the instance already held rather than a new one. Field 21 is accepted
            // only as a Struct.
            entry_cfg_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 22:
          if (field.Type == TType.Struct) {
            mission_cfg_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 30:
          if (field.Type == TType.Bool) {
            camera_control_enable_ = iprot.ReadBool();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 31:
          if (field.Type == TType.Double) {
            zoom_value_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 32:
          if (field.Type == TType.Double) {
            pitch_angle_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 33:
          if (field.Type == TType.Double) {
            yaw_angle_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 100:
          if (field.Type == TType.Map) {
            {
              buff_effect_infos_.Clear();
              TMap _map108 = iprot.ReadMapBegin();
              buff_effect_infos_.Reset(_map108.Count);
              for( int _i109 = 0; _i109 < _map108.Count; ++_i109 )
              {
                string _key110 = "";
                short _val111 = 0;
                // Each entry is a string key followed by an I16 value with no nested struct. This
                // order must match Write's WriteString then WriteI16.
                _key110 = iprot.ReadString();
                _val111 = iprot.ReadI16();
                buff_effect_infos_[ _key110 ] = _val111;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // IDs this class doesn't handle, such as 8 or 50, are skipped whole, so streams with extra
        // fields can still be read.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      // Pairs each ReadFieldBegin that was not a Stop with its end call, whether the field was
      // read or skipped.
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Emits the struct in ascending field-ID order with the same IDs and wire types that Read
  /// expects. Value-type fields are always written. Strings, maps and nested structs are written
  /// only when non-null, so a null one is absent from the stream and the reader keeps its own value
  /// for it.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("SceneCfgData");
    oprot.WriteStructBegin(struc);
    // One TField is reused for every field. Each block reassigns Name, Type and ID before
    // WriteFieldBegin, so every block must set all three.
    TField field = new TField();
    field.Name = "scene_no_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(scene_no_);
    oprot.WriteFieldEnd();
    field.Name = "type_";
    field.Type = TType.Byte;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(type_);
    oprot.WriteFieldEnd();
    // A null string writes no field 3, and the reading side then keeps its own name_.
    if (name_ != null) {
      field.Name = "name_";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(name_);
      oprot.WriteFieldEnd();
    }
    if (desc_ != null) {
      field.Name = "desc_";
      field.Type = TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(desc_);
      oprot.WriteFieldEnd();
    }
    if (map_path_ != null) {
      field.Name = "map_path_";
      field.Type = TType.String;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(map_path_);
      oprot.WriteFieldEnd();
    }
    if (icon_name_ != null) {
      field.Name = "icon_name_";
      field.Type = TType.String;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(icon_name_);
      oprot.WriteFieldEnd();
    }
    field.Name = "ani_load_type_";
    field.Type = TType.I32;
    field.ID = 7;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(ani_load_type_);
    oprot.WriteFieldEnd();
    if (npc_spawn_data_ != null) {
      field.Name = "npc_spawn_data_";
      field.Type = TType.Map;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      {
        // The map header declares I16 keys, Struct values and the entry count. Each key is then
        // followed by that value's own Write output, and Read relies on this exact interleaving.
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, npc_spawn_data_.Count));
        foreach (var _iter112 in npc_spawn_data_)
        {
          oprot.WriteI16(_iter112.Key);
          _iter112.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (npc_batch_org_ids_ != null) {
      field.Name = "npc_batch_org_ids_";
      field.Type = TType.Map;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      {
        // Keys are written as I32 to match the ReadI32 in Read's case 12.
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, npc_batch_org_ids_.Count));
        foreach (var _iter113 in npc_batch_org_ids_)
        {
          oprot.WriteI32(_iter113.Key);
          _iter113.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (npc_pool_spawn_data_ != null) {
      field.Name = "npc_pool_spawn_data_";
      field.Type = TType.Map;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, npc_pool_spawn_data_.Count));
        foreach (var _iter114 in npc_pool_spawn_data_)
        {
          oprot.WriteI16(_iter114.Key);
          _iter114.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (traps_ != null) {
      field.Name = "traps_";
      field.Type = TType.Map;
      field.ID = 14;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, traps_.Count));
        foreach (var _iter115 in traps_)
        {
          oprot.WriteI16(_iter115.Key);
          _iter115.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (transports_ != null) {
      field.Name = "transports_";
      field.Type = TType.Map;
      field.ID = 15;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, transports_.Count));
        foreach (var _iter116 in transports_)
        {
          oprot.WriteI16(_iter116.Key);
          _iter116.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // Written only when non-null; Read's case 21 reads it into the instance the receiver already
    // holds.
    if (entry_cfg_ != null) {
      field.Name = "entry_cfg_";
      field.Type = TType.Struct;
      field.ID = 21;
      oprot.WriteFieldBegin(field);
      entry_cfg_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (mission_cfg_ != null) {
      field.Name = "mission_cfg_";
      field.Type = TType.Struct;
      field.ID = 22;
      oprot.WriteFieldBegin(field);
      mission_cfg_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    field.Name = "camera_control_enable_";
    field.Type = TType.Bool;
    field.ID = 30;
    oprot.WriteFieldBegin(field);
    oprot.WriteBool(camera_control_enable_);
    oprot.WriteFieldEnd();
    field.Name = "zoom_value_";
    field.Type = TType.Double;
    field.ID = 31;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(zoom_value_);
    oprot.WriteFieldEnd();
    field.Name = "pitch_angle_";
    field.Type = TType.Double;
    field.ID = 32;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(pitch_angle_);
    oprot.WriteFieldEnd();
    field.Name = "yaw_angle_";
    field.Type = TType.Double;
    field.ID = 33;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(yaw_angle_);
    oprot.WriteFieldEnd();
    if (buff_effect_infos_ != null) {
      field.Name = "buff_effect_infos_";
      field.Type = TType.Map;
      field.ID = 100;
      oprot.WriteFieldBegin(field);
      {
        // String keys are paired with I16 values, mirroring case 100 of Read.
        oprot.WriteMapBegin(new TMap(TType.String, TType.I16, buff_effect_infos_.Count));
        foreach (var _iter117 in buff_effect_infos_)
        {
          oprot.WriteString(_iter117.Key);
          oprot.WriteI16(_iter117.Value);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // Read's field loop stops only at this Stop header, so it marks the end of the field list.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Builds a one-line dump of every field in declaration order as name: value pairs separated by
  /// commas.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("SceneCfgData(");
    __sb.Append("scene_no_: ");
    __sb.Append(scene_no_);
    __sb.Append(",type_: ");
    __sb.Append(type_);
    __sb.Append(",name_: ");
    __sb.Append(name_);
    __sb.Append(",desc_: ");
    __sb.Append(desc_);
    __sb.Append(",map_path_: ");
    __sb.Append(map_path_);
    __sb.Append(",icon_name_: ");
    __sb.Append(icon_name_);
    __sb.Append(",ani_load_type_: ");
    __sb.Append(ani_load_type_);
    __sb.Append(",npc_spawn_data_: ");
    // Maps go through StringBuilder.Append(object), so their text is whatever Map's ToString
    // returns.
    __sb.Append(npc_spawn_data_);
    __sb.Append(",npc_batch_org_ids_: ");
    __sb.Append(npc_batch_org_ids_);
    __sb.Append(",npc_pool_spawn_data_: ");
    __sb.Append(npc_pool_spawn_data_);
    __sb.Append(",traps_: ");
    __sb.Append(traps_);
    __sb.Append(",transports_: ");
    __sb.Append(transports_);
    __sb.Append(",entry_cfg_: ");
    // Nested structs print as <null> when null. Other reference fields are appended directly, and
    // Append writes nothing for a null.
    __sb.Append(entry_cfg_== null ? "<null>" : entry_cfg_.ToString());
    __sb.Append(",mission_cfg_: ");
    __sb.Append(mission_cfg_== null ? "<null>" : mission_cfg_.ToString());
    __sb.Append(",camera_control_enable_: ");
    __sb.Append(camera_control_enable_);
    __sb.Append(",zoom_value_: ");
    __sb.Append(zoom_value_);
    __sb.Append(",pitch_angle_: ");
    __sb.Append(pitch_angle_);
    __sb.Append(",yaw_angle_: ");
    __sb.Append(yaw_angle_);
    __sb.Append(",buff_effect_infos_: ");
    __sb.Append(buff_effect_infos_);
    __sb.Append(")");
    return __sb.ToString();
  }

}

/// <summary>
/// Top-level table of SceneCfgData records keyed by short, carried in a single wire field with ID 1
/// that holds the whole map.
/// </summary>
public class SceneCfg : TBase, TAbstractBase
{
  /// <summary>
  /// Empty at construction and filled by Read or Clone.
  /// </summary>
  public Map<short, SceneCfgData> datas_ = new Map<short, SceneCfgData>(0);

  public SceneCfg() {
  }

  public SceneCfg( SceneCfg src ) : this() {
    Clone( src );
  }

  /// <summary>
  /// Resets datas_ with src's count and fills it with a new SceneCfgData per entry, each filled by
  /// SceneCfgData.Clone, so the copy shares no scene objects with src.
  /// </summary>
  public void Clone(SceneCfg src) {
    datas_.Reset( src.datas_.Count );
    foreach( var v in src.datas_ ) {
      var _key = (short)0;
      var _value = new SceneCfgData(); 
      var kv = v;
      _key = kv.Key;
      _value.Clone( v.Value ); 
      datas_[ _key ] = _value;
    }
  }

  /// <summary>
  /// Reads field 1 as an I16-to-Struct map and decodes each value with SceneCfgData.Read. Other
  /// IDs, and a field 1 of any other type, are skipped, which leaves datas_ unchanged.
  /// </summary>
  public virtual void Read (TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.Map) {
            {
              // Cleared before filling, so after a Read that carries field 1 the map holds only
              // the scenes from this stream.
              datas_.Clear();
              TMap _map82 = iprot.ReadMapBegin();
              datas_.Reset(_map82.Count);
              for( int _i83 = 0; _i83 < _map82.Count; ++_i83 )
              {
                short _key84 = 0;
                var _val85 = new SceneCfgData();
                _key84 = iprot.ReadI16();
                // Each SceneCfgData starts from its constructor defaults, so scene fields missing
                // from the stream take those defaults; for example, ani_load_type_ stays -1.
                _val85.Read( iprot );
                datas_[ _key84 ] = _val85;
              }
              iprot.ReadMapEnd();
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
    TStruct struc = new TStruct("SceneCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null datas_ writes no field 1, and the reader then keeps its own table.
    if (datas_ != null) {
      field.Name = "datas_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, datas_.Count));
        foreach (var _iter86 in datas_)
        {
          oprot.WriteI16(_iter86.Key);
          _iter86.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Prints the map through its own ToString.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("SceneCfg(");
    __sb.Append("datas_: ");
    __sb.Append(datas_);
    __sb.Append(")");
    return __sb.ToString();
  }

}

/// <summary>
/// Four signed single-byte values, each in the range -128 to 127, carried as Thrift Byte fields
/// with IDs 1 to 4.
/// </summary>
public class TimeLimit : TBase, TAbstractBase
{
  public sbyte week_day_ = 0;
  public sbyte hour_ = 0;
  public sbyte minute_ = 0;
  public sbyte second_ = 0;

  public TimeLimit() {
  }

  public TimeLimit( TimeLimit src ) : this() {
    Clone( src );
  }

  /// <summary>
  /// Plain field-by-field copy; with no nested data, it creates no new objects.
  /// </summary>
  public void Clone(TimeLimit src) {
    week_day_ = src.week_day_;
    hour_ = src.hour_;
    minute_ = src.minute_;
    second_ = src.second_;
  }

  /// <summary>
  /// Uses the same read loop as the other types. IDs 1 to 4 are read only when their wire type is
  /// Byte, anything else is skipped, and fields missing from the stream keep their values.
  /// </summary>
  public virtual void Read (TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.Byte) {
            week_day_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Byte) {
            hour_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Byte) {
            minute_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Byte) {
            second_ = iprot.ReadByte();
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
  /// Always writes all four fields, since value types can't be null, and then the Stop header.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("TimeLimit");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "week_day_";
    field.Type = TType.Byte;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(week_day_);
    oprot.WriteFieldEnd();
    field.Name = "hour_";
    field.Type = TType.Byte;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(hour_);
    oprot.WriteFieldEnd();
    field.Name = "minute_";
    field.Type = TType.Byte;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(minute_);
    oprot.WriteFieldEnd();
    field.Name = "second_";
    field.Type = TType.Byte;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(second_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Prints the four values in field-ID order.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("TimeLimit(");
    __sb.Append("week_day_: ");
    __sb.Append(week_day_);
    __sb.Append(",hour_: ");
    __sb.Append(hour_);
    __sb.Append(",minute_: ");
    __sb.Append(minute_);
    __sb.Append(",second_: ");
    __sb.Append(second_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
