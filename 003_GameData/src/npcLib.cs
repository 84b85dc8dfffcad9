/*
 * Defines a two-level NPC lookup table and its Thrift encoding: NpcLib maps a short key to an
 * NpcPool, an NpcPool holds an ordered list of NpcItem entries, and an NpcItem pairs a class_id
 * with an ai_id. Write and Read walk the same nesting, map then list then item, and each level
 * calls the next level's Write or Read for its elements. Clone builds separate objects at every
 * level. Reading a list or map field clears the old contents first; scalar fields keep their value
 * when they are absent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class NpcItem : TBase
{
  public short class_id;
  public int ai_id;

  public NpcItem() {
    class_id = 0;

    ai_id = 0;

  }

  /// <summary>
  /// Does not chain to this(). That causes no problem here because both fields are value types that
  /// start at zero before Clone assigns them.
  /// </summary>
  public NpcItem(NpcItem src) {
    Clone(src);
  }

  public void Clone(NpcItem src) {
    //copy simple types;
    this.class_id = src.class_id;
    this.ai_id = src.ai_id;
  }

  /// <summary>
  /// Field 1 must arrive as I16 and field 2 as I32. Any other ID or type is skipped, and the
  /// current value stays.
  /// </summary>
  public virtual void Read (TProtocol iprot){
    TField field;

    iprot.ReadStructBegin();
    while (true) {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID) {
        case 1: // "class_id"
          if (field.Type == TType.I16) {
            this.class_id = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2: // "ai_id"
          if (field.Type == TType.I32) {
            this.ai_id = iprot.ReadI32();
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
    TStruct struc = new TStruct("NpcItem");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "class_id";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(class_id);
    oprot.WriteFieldEnd();
    field.Name = "ai_id";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(ai_id);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("NpcItem(");
    __sb.Append("class_id: ");
    __sb.Append(class_id);
    __sb.Append(",ai_id: ");
    __sb.Append(ai_id);
    __sb.Append(")");
    return __sb.ToString();
  }
}

public class NpcPool : TBase
{
  /// <summary>
  /// The list belongs to this pool: Clone and Read clear and refill it in place instead of
  /// replacing the reference.
  /// </summary>
  public List<NpcItem> npc_pool;

  public NpcPool() {
    npc_pool = new List<NpcItem>();

  }

  public NpcPool(NpcPool src) : this() {
    Clone(src);
  }

  public void Clone(NpcPool src) {
    // Capacity is set after Clear so the list allocates once. Each item is cloned into a new
    // NpcItem, so source and copy share no elements; a source with 3 items gives 3 distinct
    // NpcItem objects in the same order.
    this.npc_pool.Clear();
    this.npc_pool.Capacity = src.npc_pool.Count;
    for (int i = 0; i < src.npc_pool.Count; ++i) {
      NpcItem item = new NpcItem();
      item.Clone(src.npc_pool[i]);
      this.npc_pool.Add(item);
    }
  }

  public virtual void Read (TProtocol iprot){
    TField field;
    TList list;
    int i;
    NpcItem item;

    iprot.ReadStructBegin();
    while (true) {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID) {
        case 1: // "npc_pool"
          if (field.Type == TType.List) {
            // Old entries are dropped only when a list field actually arrives; if field 1 is
            // absent, the existing items stay.
            this.npc_pool.Clear();
            list = iprot.ReadListBegin();
            this.npc_pool.Capacity = list.Count;
            // The loop count comes from the list header, and each element is read as a whole
            // NpcItem struct. The header's element type is not checked against Struct.
            for (i = 0; i < list.Count; ++i) {
              item = new NpcItem();
              item.Read(iprot);
              this.npc_pool.Add(item);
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
    TStruct struc = new TStruct("NpcPool");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null list is omitted entirely, so a reader keeps its own list.
    if (npc_pool != null) {
      field.Name = "npc_pool";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteListBegin(new TList(TType.Struct, npc_pool.Count));
      for (int i = 0; i < npc_pool.Count; ++i) {
        npc_pool[i].Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("NpcPool(");
    __sb.Append("npc_pool: ");
    // Appends the List object itself; List<T>.ToString returns the type name, not the items.
    __sb.Append(npc_pool);
    __sb.Append(")");
    return __sb.ToString();
  }
}

public class NpcLib : TBase
{
  /// <summary>
  /// Keys are shorts, written as I16. Each value is an NpcPool held by this map.
  /// </summary>
  public Map<short, NpcPool> npc_lib;

  public NpcLib() {
    npc_lib = new Map<short, NpcPool>(0);

  }

  public NpcLib(NpcLib src) : this() {
    Clone(src);
  }

  public void Clone(NpcLib src) {
    // Each entry gets a new NpcPool filled by NpcPool.Clone, so pools are never shared between
    // source and copy.
    this.npc_lib.Reset(src.npc_lib.Count);
    for (var it = src.npc_lib.GetEnumerator(); it.MoveNext();) {
      short key = 0;
      NpcPool pool = new NpcPool();
      key = it.Current.Key;
      pool.Clone(it.Current.Value);
      this.npc_lib[key] = pool;
    }
  }

  public virtual void Read (TProtocol iprot){
    TField field;
    TMap map;
    int i;
    short key;
    NpcPool pool;

    iprot.ReadStructBegin();
    while (true) {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID) {
        case 1: // "npc_lib"
          if (field.Type == TType.Map) {
            // The map is cleared and then Reset with the entry count from the map header before
            // any entry is read.
            this.npc_lib.Clear();
            map = iprot.ReadMapBegin();
            this.npc_lib.Reset(map.Count);
            for (i = 0; i < map.Count; ++i) {
              key = 0;
              pool = new NpcPool();
              // Each entry is a key followed by its pool struct, the order Write emits. Reading
              // the pool before the key would throw the stream out of step.
              key = iprot.ReadI16();
              pool.Read(iprot);
              this.npc_lib[key] = pool;
            }
            iprot.ReadMapEnd();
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
    TStruct struc = new TStruct("NpcLib");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (npc_lib != null) {
      field.Name = "npc_lib";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, npc_lib.Count));
      // Entries are written in the map's enumeration order, each as an I16 key followed by the
      // pool's own struct.
      for (var it = npc_lib.GetEnumerator(); it.MoveNext();) {
        oprot.WriteI16(it.Current.Key);
        it.Current.Value.Write(oprot);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("NpcLib(");
    __sb.Append("npc_lib: ");
    __sb.Append(npc_lib);
    __sb.Append(")");
    return __sb.ToString();
  }
}
