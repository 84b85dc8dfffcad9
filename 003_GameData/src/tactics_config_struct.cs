/*
 * Defines Thrift-serializable NPC spawn configuration: pools of NpcGenTactic entries, a tactics
 * config holding maps of pools and spawn points, and two per-spawn records with position, facing,
 * AI, camp and talk ids. Every class follows one pattern. Clone copies from another instance into
 * new or existing nested objects. Read consumes fields by numeric ID until the Stop marker and
 * skips unknown or mistyped ones. Write emits the same IDs and types, then a Stop marker. Nesting
 * is recursive: map values and pos_ read and write themselves as whole structs inside the parent's
 * field.
 */
using System;
using System.Text;
using CoreSystem.Basis;
using Thrift;
using Thrift.Protocol;

public class TacticsNpcSpawnPool : TBase
{
  public short pool_id_ = (short)0;
  /// <summary>
  /// Keyed by a short id; Clone and Read always fill it with freshly created NpcGenTactic objects
  /// rather than references shared with another pool.
  /// </summary>
  public Map<short, NpcGenTactic> npcspawns_ = new Map<short, NpcGenTactic>(0);

  public TacticsNpcSpawnPool() {
  }

  public TacticsNpcSpawnPool(TacticsNpcSpawnPool src) {
    Clone(src);
  }

  /// <summary>
  /// Each source entry gets a new NpcGenTactic filled through its own Clone, so this pool never
  /// holds the source's value objects; Reset is called with the source count before the copy loop.
  /// </summary>
  public void Clone(TacticsNpcSpawnPool src) {
    this.pool_id_ = src.pool_id_;
    this.npcspawns_.Reset(src.npcspawns_.Count);
    Map<short, NpcGenTactic>.Enumerator npcspawnsEnum = src.npcspawns_.GetEnumerator();
    // The key is copied as a value, and the entry's value is a new object cloned from the source
    // entry before being stored under that key.
    while(npcspawnsEnum.MoveNext()) {short npcspawns_key = (short)0;NpcGenTactic npcspawns_val = new NpcGenTactic();npcspawns_key = npcspawnsEnum.Current.Key;npcspawns_val .Clone(npcspawnsEnum.Current.Value);this.npcspawns_[npcspawns_key] = npcspawns_val ;}
  }

  /// <summary>
  /// Fields may arrive in any order; the loop dispatches on field ID and ends at TType.Stop. Field
  /// 1 is accepted only as I16 and field 2 only as a map; any other combination is skipped and
  /// leaves the current value in place.
  /// </summary>
  public virtual void Read(TProtocol iprot) {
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
          if (field.Type == TType.I16) {
            pool_id_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Map) {
            {
              // The existing entries are cleared before the new ones are read, so a Read on a
              // reused pool replaces its old entries instead of merging with them.
              npcspawns_.Clear();
              TMap _map8 = iprot.ReadMapBegin();
              npcspawns_.Reset(_map8.Count);
              // The entry count comes from the map header. For example, a count of 3 runs this
              // loop three times, each time reading an I16 key and then a whole NpcGenTactic
              // struct; a count of 0 leaves the map empty.
              for( int _i9 = 0; _i9 < _map8.Count; ++_i9)
              {short _key10 = (short)0;
                  NpcGenTactic _val11 = new NpcGenTactic();
                  _key10 = iprot.ReadI16();
                  // The value consumes its own struct begin, fields and end, so after this call
                  // the stream is positioned at the next key.
                  _val11.Read(iprot);
                  npcspawns_[_key10] = _val11;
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

  /// <summary>
  /// Field 1 is always written; field 2 only when the map reference is non-null, so a null map
  /// means the field is absent and a reader keeps its own map as it was.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("TacticsNpcSpawnPool");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
      field.Name = "pool_id_";
      field.Type = TType.I16;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(pool_id_);
      oprot.WriteFieldEnd();
    if (npcspawns_ != null) {
      field.Name = "npcspawns_";
      field.Type = TType.Map;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
        // The header declares I16 keys, struct values and the entry count, and Read loops exactly
        // that many times. With 2 entries, the output is the header followed by key, struct, key,
        // struct.
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, npcspawns_.Count));
        Map<short, NpcGenTactic>.Enumerator _iter12 = npcspawns_.GetEnumerator();
        while(_iter12.MoveNext()) {
          oprot.WriteI16(_iter12.Current.Key);
          _iter12.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    // The Stop marker is what ends the field loop in Read; without it, a reader would keep
    // consuming past this struct.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// The map is passed straight to StringBuilder.Append, so its text is whatever the map type's own
  /// ToString produces.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("TacticsNpcSpawnPool(");
    __sb.Append("pool_id_: ");
    __sb.Append(pool_id_);
    __sb.Append(",npcspawns_: ");
    __sb.Append(npcspawns_);
    __sb.Append(")");
    return __sb.ToString();
  }

}

public class NpcGeneratorTacticsCfg : TBase
{
  /// <summary>
  /// npc_tactics_ maps a short key to a spawn pool and spawn_points_ maps a short key to a
  /// TacticsSpawnPoint; both are carried as maps of embedded structs.
  /// </summary>
  public Map<short, TacticsNpcSpawnPool> npc_tactics_ = new Map<short, TacticsNpcSpawnPool>(0);
  public Map<short, TacticsSpawnPoint> spawn_points_ = new Map<short, TacticsSpawnPoint>(0);

  public NpcGeneratorTacticsCfg() {
  }

  public NpcGeneratorTacticsCfg(NpcGeneratorTacticsCfg src) {
    Clone(src);
  }

  /// <summary>
  /// Copies the two maps one after the other, creating a new pool or spawn point for every entry.
  /// Each pool's Clone in turn copies its own nested npcspawns_ entries.
  /// </summary>
  public void Clone(NpcGeneratorTacticsCfg src) {
    this.npc_tactics_.Reset(src.npc_tactics_.Count);
    Map<short, TacticsNpcSpawnPool>.Enumerator npc_tacticsEnum = src.npc_tactics_.GetEnumerator();
    // Each new TacticsNpcSpawnPool is cloned from the source entry, so the pool's inner map is
    // copied too rather than shared.
    while(npc_tacticsEnum.MoveNext()) {short npc_tactics_key = (short)0;TacticsNpcSpawnPool npc_tactics_val = new TacticsNpcSpawnPool();npc_tactics_key = npc_tacticsEnum.Current.Key;npc_tactics_val .Clone(npc_tacticsEnum.Current.Value);this.npc_tactics_[npc_tactics_key] = npc_tactics_val ;}
    this.spawn_points_.Reset(src.spawn_points_.Count);
    Map<short, TacticsSpawnPoint>.Enumerator spawn_pointsEnum = src.spawn_points_.GetEnumerator();
    while(spawn_pointsEnum.MoveNext()) {short spawn_points_key = (short)0;TacticsSpawnPoint spawn_points_val = new TacticsSpawnPoint();spawn_points_key = spawn_pointsEnum.Current.Key;spawn_points_val .Clone(spawn_pointsEnum.Current.Value);this.spawn_points_[spawn_points_key] = spawn_points_val ;}
  }

  /// <summary>
  /// Field 1 fills npc_tactics_ and field 2 fills spawn_points_. If either field is missing from
  /// the stream, or arrives with another wire type, that map keeps its contents from before the
  /// call.
  /// </summary>
  public virtual void Read(TProtocol iprot) {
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
              npc_tactics_.Clear();
              TMap _map13 = iprot.ReadMapBegin();
              npc_tactics_.Reset(_map13.Count);
              for( int _i14 = 0; _i14 < _map13.Count; ++_i14)
              {short _key15 = (short)0;
                  TacticsNpcSpawnPool _val16 = new TacticsNpcSpawnPool();
                  _key15 = iprot.ReadI16();
                  // Reads a full TacticsNpcSpawnPool, including its nested npcspawns_ map, before
                  // the next key is taken from the stream.
                  _val16.Read(iprot);
                  npc_tactics_[_key15] = _val16;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Map) {
            {
              // As in field 1, the map is cleared first so that old spawn points do not survive a
              // second Read on the same object.
              spawn_points_.Clear();
              TMap _map17 = iprot.ReadMapBegin();
              spawn_points_.Reset(_map17.Count);
              for( int _i18 = 0; _i18 < _map17.Count; ++_i18)
              {short _key19 = (short)0;
                  TacticsSpawnPoint _val20 = new TacticsSpawnPoint();
                  _key19 = iprot.ReadI16();
                  _val20.Read(iprot);
                  spawn_points_[_key19] = _val20;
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

  /// <summary>
  /// Writes each map only when its reference is non-null, with I16 keys and struct values, which is
  /// the shape Read expects for fields 1 and 2.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("NpcGeneratorTacticsCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (npc_tactics_ != null) {
      field.Name = "npc_tactics_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, npc_tactics_.Count));
        Map<short, TacticsNpcSpawnPool>.Enumerator _iter21 = npc_tactics_.GetEnumerator();
        while(_iter21.MoveNext()) {
          oprot.WriteI16(_iter21.Current.Key);
          _iter21.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    if (spawn_points_ != null) {
      field.Name = "spawn_points_";
      field.Type = TType.Map;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, spawn_points_.Count));
        Map<short, TacticsSpawnPoint>.Enumerator _iter22 = spawn_points_.GetEnumerator();
        while(_iter22.MoveNext()) {
          oprot.WriteI16(_iter22.Current.Key);
          _iter22.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("NpcGeneratorTacticsCfg(");
    __sb.Append("npc_tactics_: ");
    __sb.Append(npc_tactics_);
    __sb.Append(",spawn_points_: ");
    __sb.Append(spawn_points_);
    __sb.Append(")");
    return __sb.ToString();
  }

}

public class NpcPoolSpawnCfg : TBase
{
  public short org_id_ = (short)0;
  public int batch_id_ = (int)0;
  /// <summary>
  /// Uses field ID 3 with type I16, the same ID and type that NpcSpawnCfg uses for class_id_. Data
  /// written by one of these types is therefore read into field 3 of the other.
  /// </summary>
  public short npc_pool_id_ = (short)0;
  /// <summary>
  /// Created when the object is built, because Read calls pos_.Read and Clone calls pos_.Clone on
  /// this instance; both would throw if pos_ were null.
  /// </summary>
  public Coodinate2D pos_ = new Coodinate2D();
  public double direction_ = (double)0;
  public int ai_id_ = (int)0;
  /// <summary>
  /// Held as sbyte and sent as a Thrift Byte, so its range is -128 to 127.
  /// </summary>
  public sbyte camp_ = (sbyte)0;
  public int talk_id_ = (int)0;

  public NpcPoolSpawnCfg() {
  }

  public NpcPoolSpawnCfg(NpcPoolSpawnCfg src) {
    Clone(src);
  }

  /// <summary>
  /// Scalar fields are copied directly. The source position is copied into the existing pos_ object
  /// instead of taking the source's reference.
  /// </summary>
  public void Clone(NpcPoolSpawnCfg src) {
    this.org_id_ = src.org_id_;
    this.batch_id_ = src.batch_id_;
    this.npc_pool_id_ = src.npc_pool_id_;
    this.pos_.Clone(src.pos_);
    this.direction_ = src.direction_;
    this.ai_id_ = src.ai_id_;
    this.camp_ = src.camp_;
    this.talk_id_ = src.talk_id_;
  }

  public virtual void Read(TProtocol iprot) {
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
          if (field.Type == TType.I16) {
            org_id_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            batch_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I16) {
            npc_pool_id_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          // The existing pos_ object is filled in place rather than replaced with a new one.
          if (field.Type == TType.Struct) {
            pos_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.Double) {
            direction_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.I32) {
            ai_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.Byte) {
            camp_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.I32) {
            talk_id_ = iprot.ReadI32();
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
  /// Writes IDs 1 to 8 in ascending order. Every field is written without condition except pos_,
  /// which is omitted when null; a reader then keeps whatever pos_ it already had.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("NpcPoolSpawnCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
      field.Name = "org_id_";
      field.Type = TType.I16;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(org_id_);
      oprot.WriteFieldEnd();
      field.Name = "batch_id_";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(batch_id_);
      oprot.WriteFieldEnd();
      field.Name = "npc_pool_id_";
      field.Type = TType.I16;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(npc_pool_id_);
      oprot.WriteFieldEnd();
    if (pos_ != null) {
      field.Name = "pos_";
      field.Type = TType.Struct;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      pos_.Write(oprot);
      oprot.WriteFieldEnd();
    }
      field.Name = "direction_";
      field.Type = TType.Double;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(direction_);
      oprot.WriteFieldEnd();
      field.Name = "ai_id_";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ai_id_);
      oprot.WriteFieldEnd();
      field.Name = "camp_";
      field.Type = TType.Byte;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteByte(camp_);
      oprot.WriteFieldEnd();
      field.Name = "talk_id_";
      field.Type = TType.I32;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(talk_id_);
      oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("NpcPoolSpawnCfg(");
    __sb.Append("org_id_: ");
    __sb.Append(org_id_);
    __sb.Append(",batch_id_: ");
    __sb.Append(batch_id_);
    __sb.Append(",npc_pool_id_: ");
    __sb.Append(npc_pool_id_);
    __sb.Append(",pos_: ");
    // A null pos_ prints as <null> instead of throwing.
    __sb.Append(pos_==null?"<null>":pos_.ToString());
    __sb.Append(",direction_: ");
    __sb.Append(direction_);
    __sb.Append(",ai_id_: ");
    __sb.Append(ai_id_);
    __sb.Append(",camp_: ");
    __sb.Append(camp_);
    __sb.Append(",talk_id_: ");
    __sb.Append(talk_id_);
    __sb.Append(")");
    return __sb.ToString();
  }

}

public class NpcSpawnCfg : TBase
{
  public short org_id_ = (short)0;
  public int batch_id_ = (int)0;
  /// <summary>
  /// The layout matches NpcPoolSpawnCfg for IDs 1 to 8, except that ID 3 holds this class id, and
  /// an extra level_ field uses ID 9.
  /// </summary>
  public short class_id_ = (short)0;
  public Coodinate2D pos_ = new Coodinate2D();
  public double direction_ = (double)0;
  public int ai_id_ = (int)0;
  public sbyte camp_ = (sbyte)0;
  public int talk_id_ = (int)0;
  /// <summary>
  /// Field 9. A reader without a case for ID 9, such as NpcPoolSpawnCfg.Read, skips it through its
  /// default branch.
  /// </summary>
  public short level_ = (short)0;

  public NpcSpawnCfg() {
  }

  public NpcSpawnCfg(NpcSpawnCfg src) {
    Clone(src);
  }

  /// <summary>
  /// Uses the same copy rule as NpcPoolSpawnCfg.Clone, with level_ copied at the end.
  /// </summary>
  public void Clone(NpcSpawnCfg src) {
    this.org_id_ = src.org_id_;
    this.batch_id_ = src.batch_id_;
    this.class_id_ = src.class_id_;
    this.pos_.Clone(src.pos_);
    this.direction_ = src.direction_;
    this.ai_id_ = src.ai_id_;
    this.camp_ = src.camp_;
    this.talk_id_ = src.talk_id_;
    this.level_ = src.level_;
  }

  /// <summary>
  /// Each case checks the wire type before reading. For example, an I32 arriving under ID 9 is
  /// skipped, and level_ keeps its prior value.
  /// </summary>
  public virtual void Read(TProtocol iprot) {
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
          if (field.Type == TType.I16) {
            org_id_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            batch_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I16) {
            class_id_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Struct) {
            pos_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.Double) {
            direction_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.I32) {
            ai_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.Byte) {
            camp_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.I32) {
            talk_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.I16) {
            level_ = iprot.ReadI16();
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
  /// Writes IDs 1 to 9 in order, with pos_ as the only field that can be left out, then the Stop
  /// marker that ends the reader's loop.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("NpcSpawnCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
      field.Name = "org_id_";
      field.Type = TType.I16;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(org_id_);
      oprot.WriteFieldEnd();
      field.Name = "batch_id_";
      field.Type = TType.I32;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(batch_id_);
      oprot.WriteFieldEnd();
      field.Name = "class_id_";
      field.Type = TType.I16;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(class_id_);
      oprot.WriteFieldEnd();
    if (pos_ != null) {
      field.Name = "pos_";
      field.Type = TType.Struct;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      pos_.Write(oprot);
      oprot.WriteFieldEnd();
    }
      field.Name = "direction_";
      field.Type = TType.Double;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteDouble(direction_);
      oprot.WriteFieldEnd();
      field.Name = "ai_id_";
      field.Type = TType.I32;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(ai_id_);
      oprot.WriteFieldEnd();
      field.Name = "camp_";
      field.Type = TType.Byte;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteByte(camp_);
      oprot.WriteFieldEnd();
      field.Name = "talk_id_";
      field.Type = TType.I32;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(talk_id_);
      oprot.WriteFieldEnd();
      field.Name = "level_";
      field.Type = TType.I16;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(level_);
      oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Fields are listed in ID order, and pos_ is guarded against null in the same way as in
  /// NpcPoolSpawnCfg.ToString.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("NpcSpawnCfg(");
    __sb.Append("org_id_: ");
    __sb.Append(org_id_);
    __sb.Append(",batch_id_: ");
    __sb.Append(batch_id_);
    __sb.Append(",class_id_: ");
    __sb.Append(class_id_);
    __sb.Append(",pos_: ");
    __sb.Append(pos_==null?"<null>":pos_.ToString());
    __sb.Append(",direction_: ");
    __sb.Append(direction_);
    __sb.Append(",ai_id_: ");
    __sb.Append(ai_id_);
    __sb.Append(",camp_: ");
    __sb.Append(camp_);
    __sb.Append(",talk_id_: ");
    __sb.Append(talk_id_);
    __sb.Append(",level_: ");
    __sb.Append(level_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
