/*
 * Describes an NPC spawn tactic for Thrift. NpcGenTactic holds identifiers, a camp, a count, one
 * TacticsSpawnPoint (a position and direction) and a list of TacticsNpcSpawnNpc entries, each
 * pairing an ai_id_ with a class_id_. The outer Write and Read call the nested types' Write and
 * Read at matching fields, so all three types must agree on IDs and wire types. Clone copies the
 * spawn point into the owned instance and rebuilds every list entry. Absent or mistyped fields
 * keep their prior values.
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
/// Carries the same pair of values as NpcItem, but under field IDs 6 and 7 with ai_id_ first, so
/// the two types' encodings cannot be swapped for each other.
/// </summary>
public class TacticsNpcSpawnNpc : TBase
{
  public int ai_id_;
  public short class_id_;

  public TacticsNpcSpawnNpc() {
    ai_id_ = 0;

    class_id_ = 0;

  }

  /// <summary>
  /// Does not chain to this(). Both fields are value types, so they start at zero until Clone sets
  /// them.
  /// </summary>
  public TacticsNpcSpawnNpc(TacticsNpcSpawnNpc src) {
    Clone(src);
  }

  public void Clone(TacticsNpcSpawnNpc src) {
    //copy simple types;
    this.ai_id_ = src.ai_id_;
    this.class_id_ = src.class_id_;
  }

  public virtual void Read (TProtocol iprot){
    TField field;

    iprot.ReadStructBegin();
    while (true) {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID) {
        // Only IDs 6 and 7 are recognised; any other ID, including 1 to 5, is skipped.
        case 6: // "ai_id_"
          if (field.Type == TType.I32) {
            this.ai_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7: // "class_id_"
          if (field.Type == TType.I16) {
            this.class_id_ = iprot.ReadI16();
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
    TStruct struc = new TStruct("TacticsNpcSpawnNpc");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "ai_id_";
    field.Type = TType.I32;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(ai_id_);
    oprot.WriteFieldEnd();
    field.Name = "class_id_";
    field.Type = TType.I16;
    field.ID = 7;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(class_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("TacticsNpcSpawnNpc(");
    __sb.Append("ai_id_: ");
    __sb.Append(ai_id_);
    __sb.Append(",class_id_: ");
    __sb.Append(class_id_);
    __sb.Append(")");
    return __sb.ToString();
  }
}

public class TacticsSpawnPoint : TBase
{
  public short id_;
  /// <summary>
  /// The constructor allocates this, and Clone and Read fill it in place. The copy constructor
  /// chains to this() so the instance exists before Clone copies into it.
  /// </summary>
  public Coodinate2D pos_;
  /// <summary>
  /// Read accepts this only as a Double on field 5.
  /// </summary>
  public double direction_;

  public TacticsSpawnPoint() {
    id_ = 0;

    pos_ = new Coodinate2D();

    direction_ = 0;

  }

  public TacticsSpawnPoint(TacticsSpawnPoint src) : this() {
    Clone(src);
  }

  public void Clone(TacticsSpawnPoint src) {
    //copy simple types;
    this.id_ = src.id_;
    this.pos_.Clone(src.pos_);
    this.direction_ = src.direction_;
  }

  public virtual void Read (TProtocol iprot){
    TField field;

    iprot.ReadStructBegin();
    while (true) {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID) {
        case 1: // "id_"
          if (field.Type == TType.I16) {
            this.id_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // IDs 2 and 3 carry nothing. pos_ is field 4 and direction_ is field 5, and any
        // renumbering must be matched in Write.
        case 4: // "pos_"
          if (field.Type == TType.Struct) {
            this.pos_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5: // "direction_"
          if (field.Type == TType.Double) {
            this.direction_ = iprot.ReadDouble();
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
    TStruct struc = new TStruct("TacticsSpawnPoint");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "id_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(id_);
    oprot.WriteFieldEnd();
    // Only pos_ is guarded; id_ and direction_ are always written.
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
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("TacticsSpawnPoint(");
    __sb.Append("id_: ");
    __sb.Append(id_);
    __sb.Append(",pos_: ");
    __sb.Append(pos_== null ? "<null>" : pos_.ToString());
    __sb.Append(",direction_: ");
    __sb.Append(direction_);
    __sb.Append(")");
    return __sb.ToString();
  }
}

public class NpcGenTactic : TBase
{
  public short id_;
  public sbyte camp_;
  /// <summary>
  /// count_ is its own I16 field. No code here ties it to npcs_.Count, so the two can differ.
  /// </summary>
  public short count_;
  public int batch_id_;
  /// <summary>
  /// This instance is owned by the tactic and filled in place by Clone and Read, so it must be
  /// non-null before either is called.
  /// </summary>
  public TacticsSpawnPoint spawn_point_;
  /// <summary>
  /// Clone and Read clear and refill this list instead of replacing the reference.
  /// </summary>
  public List<TacticsNpcSpawnNpc> npcs_;

  public NpcGenTactic() {
    id_ = 0;

    camp_ = 0;

    count_ = 0;

    batch_id_ = 0;

    spawn_point_ = new TacticsSpawnPoint();

    npcs_ = new List<TacticsNpcSpawnNpc>();

  }

  public NpcGenTactic(NpcGenTactic src) : this() {
    Clone(src);
  }

  public void Clone(NpcGenTactic src) {
    //copy simple types;
    this.id_ = src.id_;
    this.camp_ = src.camp_;
    this.count_ = src.count_;
    this.batch_id_ = src.batch_id_;
    // Copies into the existing spawn point, which in turn copies pos_ into its own Coodinate2D.
    this.spawn_point_.Clone(src.spawn_point_);
    // The list is rebuilt with new TacticsNpcSpawnNpc objects. For a source with 2 entries, the
    // target ends with exactly those 2 values in order, whatever it held before.
    this.npcs_.Clear();
    this.npcs_.Capacity = src.npcs_.Count;
    for (int i = 0; i < src.npcs_.Count; ++i) {
      TacticsNpcSpawnNpc npc = new TacticsNpcSpawnNpc();
      npc.Clone(src.npcs_[i]);
      this.npcs_.Add(npc);
    }
  }

  public virtual void Read (TProtocol iprot){
    TField field;
    TList list;
    int i;
    TacticsNpcSpawnNpc npc;

    iprot.ReadStructBegin();
    while (true) {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID) {
        // Field IDs 1, 6, 7, 8, 9 and 16 are read; IDs outside this set are skipped.
        case 1: // "id_"
          if (field.Type == TType.I16) {
            this.id_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6: // "camp_"
          if (field.Type == TType.Byte) {
            this.camp_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7: // "count_"
          if (field.Type == TType.I16) {
            this.count_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8: // "batch_id_"
          if (field.Type == TType.I32) {
            this.batch_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9: // "spawn_point_"
          if (field.Type == TType.Struct) {
            this.spawn_point_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 16 replaces the whole list when it is present; a stream without it leaves the
        // current entries untouched.
        case 16: // "npcs_"
          if (field.Type == TType.List) {
            this.npcs_.Clear();
            list = iprot.ReadListBegin();
            this.npcs_.Capacity = list.Count;
            // The loop count comes from the list header, and each element is read as a full
            // TacticsNpcSpawnNpc struct with its own field IDs 6 and 7.
            for (i = 0; i < list.Count; ++i) {
              npc = new TacticsNpcSpawnNpc();
              npc.Read(iprot);
              this.npcs_.Add(npc);
            }
            iprot.ReadListEnd();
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
    TStruct struc = new TStruct("NpcGenTactic");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "id_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(id_);
    oprot.WriteFieldEnd();
    field.Name = "camp_";
    field.Type = TType.Byte;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(camp_);
    oprot.WriteFieldEnd();
    field.Name = "count_";
    field.Type = TType.I16;
    field.ID = 7;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(count_);
    oprot.WriteFieldEnd();
    field.Name = "batch_id_";
    field.Type = TType.I32;
    field.ID = 8;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(batch_id_);
    oprot.WriteFieldEnd();
    // Only the two reference fields are guarded. A null spawn_point_ or npcs_ is omitted, and a
    // reader keeps its own value for it.
    if (spawn_point_ != null) {
      field.Name = "spawn_point_";
      field.Type = TType.Struct;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      spawn_point_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (npcs_ != null) {
      field.Name = "npcs_";
      field.Type = TType.List;
      field.ID = 16;
      oprot.WriteFieldBegin(field);
      // The list header records element type Struct and the current Count, which Read uses to size
      // the list and to drive its loop.
      oprot.WriteListBegin(new TList(TType.Struct, npcs_.Count));
      for (int i = 0; i < npcs_.Count; ++i) {
        npcs_[i].Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("NpcGenTactic(");
    __sb.Append("id_: ");
    __sb.Append(id_);
    __sb.Append(",camp_: ");
    __sb.Append(camp_);
    __sb.Append(",count_: ");
    __sb.Append(count_);
    __sb.Append(",batch_id_: ");
    __sb.Append(batch_id_);
    __sb.Append(",spawn_point_: ");
    // Nested objects use their own ToString. npcs_ is appended as the List itself, which prints
    // its type name rather than its entries.
    __sb.Append(spawn_point_== null ? "<null>" : spawn_point_.ToString());
    __sb.Append(",npcs_: ");
    __sb.Append(npcs_);
    __sb.Append(")");
    return __sb.ToString();
  }
}
