/*
 * Defines Thrift-serializable message structs. Four of them carry a list of room-info structs, one
 * carries a list of 32-bit ids, and the rest carry a few scalar ids. Every class has the same
 * shape: public fields with defaults, a copy constructor that delegates to Clone, a Read that
 * fills the fields from a Thrift protocol stream, a Write that emits them, and a ToString for
 * logs. Read accepts fields in any order and stops at the stop marker. Write emits fields in
 * ascending ID order and then that marker, which is what ends Read's loop on the receiving side.
 */
using System;

/// <summary>
/// Message with a single field, ID 1, holding a list of RoomInfo structs. The three classes after
/// it use the same layout with a different element type.
/// </summary>
public class SceneAddRooms : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase  {
  /// <summary>
  /// Starts as an empty list so Clone and Read can call Clear without a null check. Write still
  /// tests for null, so a caller who assigns null makes the field disappear from the output
  /// entirely.
  /// </summary>
  public System.Collections.Generic.List<RoomInfo> rooms_ = new System.Collections.Generic.List<RoomInfo>();

  public SceneAddRooms() {
  }

  /// <summary>
  /// The source must be non-null; otherwise Clone throws a NullReferenceException when it reads
  /// src.rooms_.
  /// </summary>
  public SceneAddRooms(SceneAddRooms src) {
    this.Clone(src);
  }

  public void Clone(SceneAddRooms src) {
    // Clearing must come before the Capacity assignment, because List<T> throws
    // ArgumentOutOfRangeException when Capacity is set below Count. With Count at zero the
    // assignment is always legal. It also presizes the list: copying 3 rooms sets capacity 3, so
    // the list never regrows while filling.
    rooms_.Clear();
    this.rooms_.Capacity = src.rooms_.Count;
    for(int _i0 = 0; _i0 < src.rooms_.Count; ++_i0)
    {
      // Each element gets a fresh RoomInfo filled by its Clone, so the copy and the source never
      // share element objects. How deep the copy goes inside each element depends on
      // RoomInfo.Clone.
      RoomInfo _value0 = new RoomInfo();
      _value0.Clone(src.rooms_[_i0]);
      this.rooms_.Add(_value0);
    }
  }

  public virtual void Read(Thrift.Protocol.TProtocol iprot) {
    iprot.ReadStructBegin();
    // Loops over incoming fields until one has type Stop. Any field whose ID is not handled is
    // skipped, so a sender with extra fields can still be read. A field that never arrives leaves
    // its member untouched, so reading into a reused object keeps the old list.
    while (true)
    {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          // A matching ID with an unexpected wire type goes to the else branch and is skipped
          // rather than misread as a list.
          if (field.Type == Thrift.Protocol.TType.List) {
            {
              rooms_.Clear();
              Thrift.Protocol.TList _list1 = iprot.ReadListBegin();
              // The capacity comes from the count in the list header on the wire, so the list is
              // sized once before the loop adds the elements.
              this.rooms_.Capacity = _list1.Count;
              for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
              {
                RoomInfo _elem3 = new RoomInfo();
                // Each element reads its own struct from the same protocol, consuming exactly its
                // fields and stop marker. This leaves the stream positioned at the next element.
                _elem3.Read(iprot);
                this.rooms_.Add(_elem3);
              }
              iprot.ReadListEnd();
            }
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      // Pairs with every ReadFieldBegin, including skipped fields. It is not reached for the stop
      // marker, because the loop breaks first.
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SceneAddRooms");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    // Only a null list suppresses the field. An empty list is still written as a list header with
    // count 0, which the reader turns into a cleared list.
    if (rooms_ != null) {
      field.Name = "rooms_";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // The header declares the element type as Struct along with the element count. The
        // reader's loop trusts this count, so it must equal the number of Write calls that follow.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, rooms_.Count));
        foreach (RoomInfo _iter4 in rooms_)
        {
          // Every element must be non-null; a null entry would throw here after the list header
          // had already been written.
          _iter4.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    // The stop marker is what ends the field loop in Read. Without it, the reader would carry on
    // into whatever bytes follow the struct.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("SceneAddRooms(");
    __sb.Append("rooms_: ");
    // Append(object) calls List<T>.ToString, which yields the list's type name rather than its
    // elements. The output therefore reads like "SceneAddRooms(rooms_:
    // System.Collections.Generic.List`1[RoomInfo])".
    __sb.Append(rooms_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
/// <summary>
/// Same single-field layout as SceneAddRooms (list under ID 1), but the elements are PvpRoomInfo
/// structs.
/// </summary>
public class SceneAddPvpRooms : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase  {
  public System.Collections.Generic.List<PvpRoomInfo> rooms_ = new System.Collections.Generic.List<PvpRoomInfo>();

  public SceneAddPvpRooms() {
  }

  public SceneAddPvpRooms(SceneAddPvpRooms src) {
    this.Clone(src);
  }

  public void Clone(SceneAddPvpRooms src) {
    rooms_.Clear();
    // Clear runs first so that setting Capacity to the source count can never fall below the
    // current Count.
    this.rooms_.Capacity = src.rooms_.Count;
    for(int _i0 = 0; _i0 < src.rooms_.Count; ++_i0)
    {
      PvpRoomInfo _value0 = new PvpRoomInfo();
      // The new PvpRoomInfo is filled from the source element, so the two lists hold separate
      // element objects.
      _value0.Clone(src.rooms_[_i0]);
      this.rooms_.Add(_value0);
    }
  }

  public virtual void Read(Thrift.Protocol.TProtocol iprot) {
    iprot.ReadStructBegin();
    // Same field loop as the other structs: unknown IDs and mismatched types are skipped, and
    // absent fields keep their prior values.
    while (true)
    {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == Thrift.Protocol.TType.List) {
            {
              rooms_.Clear();
              Thrift.Protocol.TList _list5 = iprot.ReadListBegin();
              // Presizes from the header count read just above. The list was cleared on the
              // previous line, so this cannot throw.
              this.rooms_.Capacity = _list5.Count;
              for(int _i6 = 0; _i6 < _list5.Count; ++_i6)
              {
                PvpRoomInfo _elem7 = new PvpRoomInfo();
                // Each PvpRoomInfo consumes its own bytes, up to and including its stop marker,
                // before the next element is read.
                _elem7.Read(iprot);
                this.rooms_.Add(_elem7);
              }
              iprot.ReadListEnd();
            }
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
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SceneAddPvpRooms");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    // Omitted only if a caller has set the list to null. The initializer otherwise guarantees the
    // field is written.
    if (rooms_ != null) {
      field.Name = "rooms_";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // The count written here must match the number of elements written by the foreach that
        // follows.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, rooms_.Count));
        foreach (PvpRoomInfo _iter8 in rooms_)
        {
          _iter8.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("SceneAddPvpRooms(");
    __sb.Append("rooms_: ");
    // Prints the list's type name, not its contents, because List<T> does not override ToString.
    __sb.Append(rooms_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
/// <summary>
/// List-of-structs message whose elements are ActivityRoomInfo, stored under field ID 1 like the
/// other room-adding structs.
/// </summary>
public class SceneAddActivityRooms : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase  {
  public System.Collections.Generic.List<ActivityRoomInfo> rooms_ = new System.Collections.Generic.List<ActivityRoomInfo>();

  public SceneAddActivityRooms() {
  }

  public SceneAddActivityRooms(SceneAddActivityRooms src) {
    this.Clone(src);
  }

  public void Clone(SceneAddActivityRooms src) {
    rooms_.Clear();
    // The Capacity assignment relies on the Clear above, since a capacity below the current Count
    // would throw.
    this.rooms_.Capacity = src.rooms_.Count;
    for(int _i0 = 0; _i0 < src.rooms_.Count; ++_i0)
    {
      ActivityRoomInfo _value0 = new ActivityRoomInfo();
      // Fresh element per source entry; no ActivityRoomInfo instance is shared between the copy
      // and the source.
      _value0.Clone(src.rooms_[_i0]);
      this.rooms_.Add(_value0);
    }
  }

  public virtual void Read(Thrift.Protocol.TProtocol iprot) {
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
          if (field.Type == Thrift.Protocol.TType.List) {
            {
              // The existing contents are discarded only once a list-typed field 1 is actually
              // present. If the field is absent, the old list survives Read.
              rooms_.Clear();
              Thrift.Protocol.TList _list9 = iprot.ReadListBegin();
              this.rooms_.Capacity = _list9.Count;
              for(int _i10 = 0; _i10 < _list9.Count; ++_i10)
              {
                ActivityRoomInfo _elem11 = new ActivityRoomInfo();
                // Element decoding is delegated to ActivityRoomInfo.Read on the same stream.
                _elem11.Read(iprot);
                this.rooms_.Add(_elem11);
              }
              iprot.ReadListEnd();
            }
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
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SceneAddActivityRooms");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    // An empty list is still written, with count 0.
    if (rooms_ != null) {
      field.Name = "rooms_";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, rooms_.Count));
        foreach (ActivityRoomInfo _iter12 in rooms_)
        {
          _iter12.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("SceneAddActivityRooms(");
    __sb.Append("rooms_: ");
    __sb.Append(rooms_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
/// <summary>
/// List-of-structs message whose elements are HegemonyRoomInfo, stored under field ID 1.
/// </summary>
public class SceneAddHegemonyRooms : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase  {
  public System.Collections.Generic.List<HegemonyRoomInfo> rooms_ = new System.Collections.Generic.List<HegemonyRoomInfo>();

  public SceneAddHegemonyRooms() {
  }

  public SceneAddHegemonyRooms(SceneAddHegemonyRooms src) {
    this.Clone(src);
  }

  public void Clone(SceneAddHegemonyRooms src) {
    rooms_.Clear();
    // Clear first, then presize to the source count; for example, 4 source rooms give capacity 4.
    this.rooms_.Capacity = src.rooms_.Count;
    for(int _i0 = 0; _i0 < src.rooms_.Count; ++_i0)
    {
      HegemonyRoomInfo _value0 = new HegemonyRoomInfo();
      _value0.Clone(src.rooms_[_i0]);
      this.rooms_.Add(_value0);
    }
  }

  public virtual void Read(Thrift.Protocol.TProtocol iprot) {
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
          if (field.Type == Thrift.Protocol.TType.List) {
            {
              // Replaces rather than appends: the elements of a prior read are dropped before the
              // new ones are added.
              rooms_.Clear();
              Thrift.Protocol.TList _list13 = iprot.ReadListBegin();
              this.rooms_.Capacity = _list13.Count;
              for(int _i14 = 0; _i14 < _list13.Count; ++_i14)
              {
                HegemonyRoomInfo _elem15 = new HegemonyRoomInfo();
                // Each HegemonyRoomInfo reads itself, leaving the stream at the next element.
                _elem15.Read(iprot);
                this.rooms_.Add(_elem15);
              }
              iprot.ReadListEnd();
            }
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
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SceneAddHegemonyRooms");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    if (rooms_ != null) {
      field.Name = "rooms_";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // The element type Struct and this count are what the reader uses to size and loop over
        // the list.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, rooms_.Count));
        foreach (HegemonyRoomInfo _iter16 in rooms_)
        {
          _iter16.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("SceneAddHegemonyRooms(");
    __sb.Append("rooms_: ");
    __sb.Append(rooms_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
/// <summary>
/// Carries a list of 32-bit integers under field ID 1 instead of structs. Duplicates and ordering
/// pass through Clone, Read and Write unchanged.
/// </summary>
public class SceneRemoveRooms : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase  {
  public System.Collections.Generic.List<int> room_ids_ = new System.Collections.Generic.List<int>();

  public SceneRemoveRooms() {
  }

  public SceneRemoveRooms(SceneRemoveRooms src) {
    this.Clone(src);
  }

  public void Clone(SceneRemoveRooms src) {
    room_ids_.Clear();
    // Clearing first keeps this Capacity assignment legal for any source size.
    this.room_ids_.Capacity = src.room_ids_.Count;
    for(int _i0 = 0; _i0 < src.room_ids_.Count; ++_i0)
    {
      int _value0 = 0;
      // Ints are copied by value, so the copy is fully independent of the source.
      _value0 = src.room_ids_[_i0];
      this.room_ids_.Add(_value0);
    }
  }

  public virtual void Read(Thrift.Protocol.TProtocol iprot) {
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
          if (field.Type == Thrift.Protocol.TType.List) {
            {
              // Old ids are dropped before the new ones are read, but only when a list-typed field
              // 1 arrives.
              room_ids_.Clear();
              Thrift.Protocol.TList _list17 = iprot.ReadListBegin();
              this.room_ids_.Capacity = _list17.Count;
              for(int _i18 = 0; _i18 < _list17.Count; ++_i18)
              {
                int _elem19 = 0;
                // Each element is one ReadI32. For a wire list with header count 2 followed by 5
                // and 9, the result is [5, 9].
                _elem19 = iprot.ReadI32();
                this.room_ids_.Add(_elem19);
              }
              iprot.ReadListEnd();
            }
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
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SceneRemoveRooms");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    if (room_ids_ != null) {
      field.Name = "room_ids_";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // The element type I32 in the header tells the reader to decode each element as a 32-bit
        // integer, matching the ReadI32 calls in Read.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I32, room_ids_.Count));
        foreach (int _iter20 in room_ids_)
        {
          oprot.WriteI32(_iter20);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("SceneRemoveRooms(");
    __sb.Append("room_ids_: ");
    // Like the other list messages, this shows the list's type name rather than the ids.
    __sb.Append(room_ids_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
/// <summary>
/// Same wire layout and element type (RoomInfo under field ID 1) as SceneAddRooms. Only the class
/// and struct names differ.
/// </summary>
public class SceneUpdateRooms : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase  {
  public System.Collections.Generic.List<RoomInfo> rooms_ = new System.Collections.Generic.List<RoomInfo>();

  public SceneUpdateRooms() {
  }

  public SceneUpdateRooms(SceneUpdateRooms src) {
    this.Clone(src);
  }

  public void Clone(SceneUpdateRooms src) {
    rooms_.Clear();
    // Presizing is safe only because the list was just cleared.
    this.rooms_.Capacity = src.rooms_.Count;
    for(int _i0 = 0; _i0 < src.rooms_.Count; ++_i0)
    {
      RoomInfo _value0 = new RoomInfo();
      // The copied RoomInfo objects are distinct from the source's.
      _value0.Clone(src.rooms_[_i0]);
      this.rooms_.Add(_value0);
    }
  }

  public virtual void Read(Thrift.Protocol.TProtocol iprot) {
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
          if (field.Type == Thrift.Protocol.TType.List) {
            {
              rooms_.Clear();
              Thrift.Protocol.TList _list21 = iprot.ReadListBegin();
              this.rooms_.Capacity = _list21.Count;
              for(int _i22 = 0; _i22 < _list21.Count; ++_i22)
              {
                RoomInfo _elem23 = new RoomInfo();
                // Each RoomInfo consumes its own bytes on the stream.
                _elem23.Read(iprot);
                this.rooms_.Add(_elem23);
              }
              iprot.ReadListEnd();
            }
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
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SceneUpdateRooms");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    if (rooms_ != null) {
      field.Name = "rooms_";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // The count written must equal the elements written, because Read loops exactly that many
        // times.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, rooms_.Count));
        foreach (RoomInfo _iter24 in rooms_)
        {
          _iter24.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("SceneUpdateRooms(");
    __sb.Append("rooms_: ");
    __sb.Append(rooms_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
/// <summary>
/// Scalar message with two fields: a 32-bit id under field ID 1 and a 64-bit id under field ID 2.
/// </summary>
public class SceneRemovePlayerOfflineInfo : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase  {
  public int scene_id_ = 0;
  /// <summary>
  /// Declared long because it travels as I64. This matches the ReadI64 and WriteI64 calls below.
  /// </summary>
  public long player_id_ = 0;

  public SceneRemovePlayerOfflineInfo() {
  }

  public SceneRemovePlayerOfflineInfo(SceneRemovePlayerOfflineInfo src) {
    this.Clone(src);
  }

  /// <summary>
  /// Both members are value types, so plain assignment yields an independent copy.
  /// </summary>
  public void Clone(SceneRemovePlayerOfflineInfo src) {
    this.scene_id_ = src.scene_id_;
    this.player_id_ = src.player_id_;
  }

  public virtual void Read(Thrift.Protocol.TProtocol iprot) {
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
          // Assigns only when the wire type is I32. Any other type under ID 1 is skipped and the
          // field keeps its previous value, initially 0.
          if (field.Type == Thrift.Protocol.TType.I32) {
            scene_id_ = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          // Same rule for field 2, which must arrive as I64 to be read.
          if (field.Type == Thrift.Protocol.TType.I64) {
            player_id_ = iprot.ReadI64();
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
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SceneRemovePlayerOfflineInfo");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    // Scalars are written unconditionally, so a default of 0 is still sent. A receiver cannot tell
    // an explicit 0 from a value that was never set.
    field.Name = "scene_id_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(scene_id_);
    oprot.WriteFieldEnd();
    // The same TField object is reused. Name, Type and ID are all reassigned before each
    // WriteFieldBegin, so nothing carries over from the previous field.
    field.Name = "player_id_";
    field.Type = Thrift.Protocol.TType.I64;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(player_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("SceneRemovePlayerOfflineInfo(");
    __sb.Append("scene_id_: ");
    __sb.Append(scene_id_);
    // The comma has no following space, so scene 12 and player 9001 render as
    // "SceneRemovePlayerOfflineInfo(scene_id_: 12,player_id_: 9001)".
    __sb.Append(",player_id_: ");
    __sb.Append(player_id_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
/// <summary>
/// Scalar message with one 32-bit field (ID 1) and two 16-bit fields (IDs 2 and 3).
/// </summary>
public class SceneCreateSceneReq : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase  {
  public int room_id_ = 0;
  /// <summary>
  /// Travels as I16, so both this and scene_no_ are limited to -32768 to 32767 on the wire as well
  /// as in memory.
  /// </summary>
  public short line_no_ = 0;
  public short scene_no_ = 0;

  public SceneCreateSceneReq() {
  }

  public SceneCreateSceneReq(SceneCreateSceneReq src) {
    this.Clone(src);
  }

  public void Clone(SceneCreateSceneReq src) {
    this.room_id_ = src.room_id_;
    this.line_no_ = src.line_no_;
    this.scene_no_ = src.scene_no_;
  }

  public virtual void Read(Thrift.Protocol.TProtocol iprot) {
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
          // A wrong wire type for ID 1 causes that field to be skipped, and room_id_ keeps its
          // prior value.
          if (field.Type == Thrift.Protocol.TType.I32) {
            room_id_ = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          // Fields 2 and 3 are accepted only as I16. An I32 sent under these IDs would be skipped,
          // not narrowed.
          if (field.Type == Thrift.Protocol.TType.I16) {
            line_no_ = iprot.ReadI16();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == Thrift.Protocol.TType.I16) {
            scene_no_ = iprot.ReadI16();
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
  /// Writes IDs 1, 2 and 3 in order, then the stop marker. Read would accept them in any order.
  /// </summary>
  public virtual void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SceneCreateSceneReq");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "room_id_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(room_id_);
    oprot.WriteFieldEnd();
    field.Name = "line_no_";
    field.Type = Thrift.Protocol.TType.I16;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(line_no_);
    oprot.WriteFieldEnd();
    field.Name = "scene_no_";
    field.Type = Thrift.Protocol.TType.I16;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(scene_no_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("SceneCreateSceneReq(");
    __sb.Append("room_id_: ");
    __sb.Append(room_id_);
    __sb.Append(",line_no_: ");
    __sb.Append(line_no_);
    __sb.Append(",scene_no_: ");
    __sb.Append(scene_no_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
/// <summary>
/// Scalar message with four fields: three 32-bit ids under IDs 1, 2 and 4, and one 64-bit id under
/// ID 3.
/// </summary>
public class SceneNotifyEnterRoomScene : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase  {
  public int room_id_ = 0;
  /// <summary>
  /// Kept separate from room_scene_id_ (field 4); the two travel under different field IDs and are
  /// never derived from each other here.
  /// </summary>
  public int player_scene_id_ = 0;
  public long player_id_ = 0;
  public int room_scene_id_ = 0;

  public SceneNotifyEnterRoomScene() {
  }

  public SceneNotifyEnterRoomScene(SceneNotifyEnterRoomScene src) {
    this.Clone(src);
  }

  public void Clone(SceneNotifyEnterRoomScene src) {
    this.room_id_ = src.room_id_;
    this.player_scene_id_ = src.player_scene_id_;
    this.player_id_ = src.player_id_;
    this.room_scene_id_ = src.room_scene_id_;
  }

  public virtual void Read(Thrift.Protocol.TProtocol iprot) {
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
          // Each case checks the wire type before reading. A mismatch skips the field and keeps
          // the previous value.
          if (field.Type == Thrift.Protocol.TType.I32) {
            room_id_ = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.I32) {
            player_scene_id_ = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          // Field 3 is the only one read as I64.
          if (field.Type == Thrift.Protocol.TType.I64) {
            player_id_ = iprot.ReadI64();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == Thrift.Protocol.TType.I32) {
            room_scene_id_ = iprot.ReadI32();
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
  /// Emits IDs 1 through 4 in order, then the stop marker. All four are always written, even when
  /// 0.
  /// </summary>
  public virtual void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SceneNotifyEnterRoomScene");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "room_id_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(room_id_);
    oprot.WriteFieldEnd();
    field.Name = "player_scene_id_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(player_scene_id_);
    oprot.WriteFieldEnd();
    field.Name = "player_id_";
    field.Type = Thrift.Protocol.TType.I64;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(player_id_);
    oprot.WriteFieldEnd();
    // The reused TField is given type I32 again after the I64 field above. Omitting that
    // reassignment would label this field with the wrong type.
    field.Name = "room_scene_id_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(room_scene_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("SceneNotifyEnterRoomScene(");
    __sb.Append("room_id_: ");
    __sb.Append(room_id_);
    __sb.Append(",player_scene_id_: ");
    __sb.Append(player_scene_id_);
    __sb.Append(",player_id_: ");
    __sb.Append(player_id_);
    // As in the other scalar ToString methods, labels after the first are preceded by a comma with
    // no space.
    __sb.Append(",room_scene_id_: ");
    __sb.Append(room_scene_id_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
/// <summary>
/// Scalar message with a 32-bit id under field ID 1 and a 64-bit id under field ID 2. Here
/// room_scene_id_ is field 1, while in SceneNotifyEnterRoomScene it is field 4; field IDs are
/// defined per struct.
/// </summary>
public class SceneNotifyLeaveRoomScene : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase  {
  public int room_scene_id_ = 0;
  public long player_id_ = 0;

  public SceneNotifyLeaveRoomScene() {
  }

  public SceneNotifyLeaveRoomScene(SceneNotifyLeaveRoomScene src) {
    this.Clone(src);
  }

  public void Clone(SceneNotifyLeaveRoomScene src) {
    this.room_scene_id_ = src.room_scene_id_;
    this.player_id_ = src.player_id_;
  }

  public virtual void Read(Thrift.Protocol.TProtocol iprot) {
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
          // Accepts field 1 only as I32; a mismatch is skipped, leaving the prior value.
          if (field.Type == Thrift.Protocol.TType.I32) {
            room_scene_id_ = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          // Accepts field 2 only as I64, matching the long member.
          if (field.Type == Thrift.Protocol.TType.I64) {
            player_id_ = iprot.ReadI64();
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
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SceneNotifyLeaveRoomScene");
    oprot.WriteStructBegin(struc);
    // One TField instance serves both fields, with Name, Type and ID reset before each write.
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "room_scene_id_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(room_scene_id_);
    oprot.WriteFieldEnd();
    field.Name = "player_id_";
    field.Type = Thrift.Protocol.TType.I64;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(player_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// For scene 3 and player 42, the result is "SceneNotifyLeaveRoomScene(room_scene_id_:
  /// 3,player_id_: 42)".
  /// </summary>
  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("SceneNotifyLeaveRoomScene(");
    __sb.Append("room_scene_id_: ");
    __sb.Append(room_scene_id_);
    __sb.Append(",player_id_: ");
    __sb.Append(player_id_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
