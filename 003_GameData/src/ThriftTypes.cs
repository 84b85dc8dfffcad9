/*
 * Defines Thrift-serializable game data records: rooms with their owner, players and rewards,
 * three room variants that add their own fields, and mission stage, trigger, target and reward
 * entries. Each type follows the same pattern. Clone deep-copies nested structs and rebuilds lists
 * from fresh elements. Read loops over tagged fields until the stop marker, matching on field ID
 * and wire type and skipping anything it does not expect. Write emits fields in ascending ID
 * order, followed by a stop marker. The room variants extend RoomInfo by serializing the base
 * struct first and then a second struct of their own, so their Read and Write must stay in that
 * order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// Base room record shared by the PvP, activity and hegemony variants. Read and Write are virtual,
/// so a call through a RoomInfo reference of a derived object also handles the derived struct that
/// follows on the wire.
/// </summary>
public class RoomInfo : TBase, TAbstractBase
{
  public int room_id_;
  public int line_no_;
  public int res_id_;
  public sbyte state_;
  public sbyte room_type_;
  public sbyte scene_type_;
  /// <summary>
  /// The nested struct fields and the list start out non-null because Clone and Read fill the
  /// existing instances in place instead of replacing them.
  /// </summary>
  public RoomPlayerInfo owner_ = new RoomPlayerInfo();
  public List<RoomPlayerInfo> players_ = new List<RoomPlayerInfo>();
  public RoomRewards rewards_ = new RoomRewards();

  public RoomInfo()
  {
  }

  /// <summary>
  /// Copy constructor; produces a deep copy through Clone, so the new room shares no nested objects
  /// or lists with src.
  /// </summary>
  public RoomInfo(RoomInfo src)
  {
    this.Clone(src);
  }

  /// <summary>
  /// Overwrites every field of this room with src's values. Scalars are assigned, owner_ and
  /// rewards_ are copied into the existing objects, and players_ is rebuilt. Both this and src need
  /// non-null owner_, players_ and rewards_.
  /// </summary>
  public void Clone(RoomInfo src)
  {
    this.room_id_ = src.room_id_;
    this.line_no_ = src.line_no_;
    this.res_id_ = src.res_id_;
    this.state_ = src.state_;
    this.room_type_ = src.room_type_;
    this.scene_type_ = src.scene_type_;
    // Copies into the current owner_ object instead of assigning src.owner_, so the two rooms
    // never end up sharing one player instance.
    this.owner_.Clone(src.owner_);
    // Clearing first makes Clone replace the list instead of appending to it. Setting Capacity to
    // the source count sizes the storage once, e.g. 4 source players leads to one allocation of 4
    // slots.
    this.players_.Clear();
    this.players_.Capacity = src.players_.Count;
    for (int index = 0; index < src.players_.Count; ++index)
    {
      // Each element is a new RoomPlayerInfo filled through Clone, so changing a copied player
      // does not affect src.
      RoomPlayerInfo roomPlayerInfo = new RoomPlayerInfo();
      roomPlayerInfo.Clone(src.players_[index]);
      this.players_.Add(roomPlayerInfo);
    }
    this.rewards_.Clone(src.rewards_);
  }

  /// <summary>
  /// Fills this room from the protocol. Fields are matched by ID rather than by position, so they
  /// may arrive in any order. A field that never arrives keeps its current value, whether that is
  /// the default or a value from an earlier Read.
  /// </summary>
  public virtual void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      // Each iteration consumes one field header. The loop ends only at the Stop marker that Write
      // places after the last field.
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop)
        break;
      switch (field.ID)
      {
        case 1:
          // The value is read only when the wire type matches the expected I32. Otherwise Skip
          // consumes the value so the stream stays aligned for the next header, and room_id_ keeps
          // its old value.
          if (field.Type == TType.I32)
            this.room_id_ = iprot.ReadI32();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;

        case 2:
          if (field.Type == TType.I32)
            this.line_no_ = iprot.ReadI32();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;

        case 3:
          if (field.Type == TType.I32)
            this.res_id_ = iprot.ReadI32();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;

        case 4:
          if (field.Type == TType.Byte)
            this.state_ = iprot.ReadByte();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;

        case 5:
          if (field.Type == TType.Byte)
            this.room_type_ = iprot.ReadByte();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;

        case 6:
          if (field.Type == TType.Byte)
            this.scene_type_ = iprot.ReadByte();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;

        case 7:
          // Reads the nested struct into the existing owner_, so owner fields missing from the
          // wire keep their previous values.
          if (field.Type == TType.Struct)
            this.owner_.Read(iprot);
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;

        case 8:
          if (field.Type == TType.List)
          {
            // The list is cleared before reading, so a second Read replaces the players instead of
            // adding to them.
            this.players_.Clear();
            TList tlist = iprot.ReadListBegin();
            // Capacity comes from the element count in the list header. A header announcing 3
            // players leads to 3 new RoomPlayerInfo objects, each of which reads its own struct in
            // sequence.
            this.players_.Capacity = tlist.Count;
            for (int index = 0; index < tlist.Count; ++index)
            {
              RoomPlayerInfo roomPlayerInfo = new RoomPlayerInfo();
              roomPlayerInfo.Read(iprot);
              this.players_.Add(roomPlayerInfo);
            }
            // Closes the list before ReadFieldEnd, mirroring the WriteListEnd/WriteFieldEnd order
            // in Write.
            iprot.ReadListEnd();
          }
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;

        case 9:
          if (field.Type == TType.Struct)
            this.rewards_.Read(iprot);
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;

        // Any unknown field ID is skipped whole. This lets data carrying extra fields still be
        // read by this class.
        default:
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      // Called after every field, including skipped ones, to keep the begin/end pairing that the
      // protocol expects.
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Serializes the room as a single struct. Scalars are always written, while owner_, players_ and
  /// rewards_ are written only when non-null. The IDs and types used here must match the cases in
  /// Read for a round trip to restore the same values.
  /// </summary>
  public virtual void Write(TProtocol oprot)
  {
    TStruct tstruct = new TStruct("RoomInfo");
    oprot.WriteStructBegin(tstruct);
    // One TField is reused for every field. Name, Type and ID are all reset before each
    // WriteFieldBegin so no value leaks from the previous field.
    TField field = new TField();
    field.Name = "room_id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.room_id_);
    oprot.WriteFieldEnd();
    field.Name = "line_no_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.line_no_);
    oprot.WriteFieldEnd();
    field.Name = "res_id_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.res_id_);
    oprot.WriteFieldEnd();
    field.Name = "state_";
    field.Type = TType.Byte;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(this.state_);
    oprot.WriteFieldEnd();
    field.Name = "room_type_";
    field.Type = TType.Byte;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(this.room_type_);
    oprot.WriteFieldEnd();
    field.Name = "scene_type_";
    field.Type = TType.Byte;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(this.scene_type_);
    oprot.WriteFieldEnd();
    // A null owner_ leaves out field 7 entirely. A later Read then leaves the reader's owner_ as
    // it was.
    if (this.owner_ != null)
    {
      field.Name = "owner_";
      field.Type = TType.Struct;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      this.owner_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (this.players_ != null)
    {
      field.Name = "players_";
      field.Type = TType.List;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      // The list header records the element type as Struct and the element count. Read relies on
      // that count to know how many RoomPlayerInfo structs to read.
      oprot.WriteListBegin(new TList(TType.Struct, this.players_.Count));
      using (List<RoomPlayerInfo>.Enumerator enumerator = this.players_.GetEnumerator())
      {
        while (enumerator.MoveNext())
          enumerator.Current.Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    if (this.rewards_ != null)
    {
      field.Name = "rewards_";
      field.Type = TType.Struct;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      this.rewards_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    // The stop marker is what ends the field loop in Read. Without it a reader would try to parse
    // the next bytes as another field header.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Builds a one-line text form of the room. Null nested structs are shown as "&lt;null&gt;".
  /// </summary>
  public override string ToString()
  {
    StringBuilder stringBuilder = new StringBuilder("RoomInfo(");
    stringBuilder.Append("room_id_: ");
    stringBuilder.Append(this.room_id_);
    stringBuilder.Append(",line_no_: ");
    stringBuilder.Append(this.line_no_);
    stringBuilder.Append(",res_id_: ");
    stringBuilder.Append(this.res_id_);
    stringBuilder.Append(",state_: ");
    stringBuilder.Append(this.state_);
    stringBuilder.Append(",room_type_: ");
    stringBuilder.Append(this.room_type_);
    stringBuilder.Append(",scene_type_: ");
    stringBuilder.Append(this.scene_type_);
    stringBuilder.Append(",owner_: ");
    stringBuilder.Append(this.owner_ == null ? "<null>" : this.owner_.ToString());
    stringBuilder.Append(",players_: ");
    stringBuilder.Append(this.players_);
    stringBuilder.Append(",rewards_: ");
    stringBuilder.Append(this.rewards_ == null ? "<null>" : this.rewards_.ToString());
    stringBuilder.Append(")");
    return stringBuilder.ToString();
  }
}

/// <summary>
/// Room variant adding pvp_type_. On the wire it is the complete RoomInfo struct followed by a
/// second struct that holds only pvp_type_.
/// </summary>
public class PvpRoomInfo : RoomInfo, TBase, TAbstractBase
{
  public sbyte pvp_type_;

  public PvpRoomInfo()
  {
  }

  public PvpRoomInfo(PvpRoomInfo src)
  {
    // Clone here binds to the PvpRoomInfo overload, which copies the base fields as well as
    // pvp_type_.
    this.Clone(src);
  }

  /// <summary>
  /// An overload rather than an override. Calling Clone through a RoomInfo reference with a
  /// RoomInfo argument copies only the base fields and leaves pvp_type_ unchanged.
  /// </summary>
  public void Clone(PvpRoomInfo src)
  {
    base.Clone(src);
    this.pvp_type_ = src.pvp_type_;
  }

  public override void Read(TProtocol iprot)
  {
    // The base struct is read first, up to its own stop marker. The loop below then reads the
    // second struct. The order must match Write, which writes the base struct first.
    base.Read(iprot);
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop)
        break;
      switch (field.ID)
      {
        // Field IDs in the second struct are counted separately from the base struct, so ID 1 here
        // means pvp_type_, not room_id_.
        case 1:
          if (field.Type == TType.Byte)
            this.pvp_type_ = iprot.ReadByte();
          else
            TProtocolUtil.Skip(iprot, field.Type);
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
  /// Writes two consecutive structs: the full RoomInfo through base.Write, then a "PvpRoomInfo"
  /// struct holding field 1. Each struct ends with its own stop marker.
  /// </summary>
  public override void Write(TProtocol oprot)
  {
    base.Write(oprot);
    TStruct tstruct = new TStruct("PvpRoomInfo");
    oprot.WriteStructBegin(tstruct);
    TField field = new TField();
    field.Name = "pvp_type_";
    field.Type = TType.Byte;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(this.pvp_type_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Wraps the base room text inside "PvpRoomInfo(...)" and appends pvp_type_ after it.
  /// </summary>
  public override string ToString()
  {
    StringBuilder stringBuilder = new StringBuilder("PvpRoomInfo(");
    stringBuilder.Append(base.ToString());
    stringBuilder.Append("pvp_type_: ");
    stringBuilder.Append(this.pvp_type_);
    stringBuilder.Append(")");
    return stringBuilder.ToString();
  }
}

/// <summary>
/// Room variant adding activity_id_, stored as a 16-bit value. It is serialized as the base
/// RoomInfo struct followed by a second struct of its own.
/// </summary>
public class ActivityRoomInfo : RoomInfo, TBase, TAbstractBase
{
  public short activity_id_;

  public ActivityRoomInfo()
  {
  }

  public ActivityRoomInfo(ActivityRoomInfo src)
  {
    this.Clone(src);
  }

  public void Clone(ActivityRoomInfo src)
  {
    base.Clone(src);
    this.activity_id_ = src.activity_id_;
  }

  public override void Read(TProtocol iprot)
  {
    // Reads the base struct before the derived one, in the same order that Write produces them.
    base.Read(iprot);
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop)
        break;
      switch (field.ID)
      {
        case 1:
          // activity_id_ is a short, so only an I16 field is accepted. Any other wire type under
          // ID 1 is skipped.
          if (field.Type == TType.I16)
            this.activity_id_ = iprot.ReadI16();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;

        default:
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public override void Write(TProtocol oprot)
  {
    // The base struct is written first, then a struct containing only activity_id_ as field 1.
    base.Write(oprot);
    TStruct tstruct = new TStruct("ActivityRoomInfo");
    oprot.WriteStructBegin(tstruct);
    TField field = new TField();
    field.Name = "activity_id_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(this.activity_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Shows the base room text followed by activity_id_, all wrapped in "ActivityRoomInfo(...)".
  /// </summary>
  public override string ToString()
  {
    StringBuilder stringBuilder = new StringBuilder("ActivityRoomInfo(");
    stringBuilder.Append(base.ToString());
    stringBuilder.Append("activity_id_: ");
    stringBuilder.Append(this.activity_id_);
    stringBuilder.Append(")");
    return stringBuilder.ToString();
  }
}

/// <summary>
/// Room variant carrying hegemony data, a 64-bit player id and gen_pos_. Like the other variants,
/// it follows the base RoomInfo struct with a second struct of its own fields.
/// </summary>
public class HegemonyRoomInfo : RoomInfo, TBase, TAbstractBase
{
  /// <summary>
  /// Starts non-null because Clone and Read fill this object in place.
  /// </summary>
  public HegemonyFullData hegemony_data_ = new HegemonyFullData();
  public long match_player_id_;
  public sbyte gen_pos_;

  public HegemonyRoomInfo()
  {
  }

  public HegemonyRoomInfo(HegemonyRoomInfo src)
  {
    this.Clone(src);
  }

  /// <summary>
  /// Copies the base fields first, then the variant's own fields. hegemony_data_ is copied into the
  /// existing object, so it must be non-null on both sides.
  /// </summary>
  public void Clone(HegemonyRoomInfo src)
  {
    base.Clone(src);
    this.hegemony_data_.Clone(src.hegemony_data_);
    this.match_player_id_ = src.match_player_id_;
    this.gen_pos_ = src.gen_pos_;
  }

  public override void Read(TProtocol iprot)
  {
    // The base struct comes first on the wire. Its stop marker ends base.Read, and the loop below
    // then reads the second struct.
    base.Read(iprot);
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop)
        break;
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.Struct)
            this.hegemony_data_.Read(iprot);
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;

        case 2:
          // match_player_id_ is a long and accepts only an I64 field. A value sent as I32 would be
          // skipped, leaving the old id in place.
          if (field.Type == TType.I64)
            this.match_player_id_ = iprot.ReadI64();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;

        case 3:
          if (field.Type == TType.Byte)
            this.gen_pos_ = iprot.ReadByte();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;

        default:
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public override void Write(TProtocol oprot)
  {
    // Writes the base struct, then a second struct with fields 1 to 3. A null hegemony_data_
    // leaves out field 1, and the two scalar fields are always written.
    base.Write(oprot);
    TStruct tstruct = new TStruct("HegemonyRoomInfo");
    oprot.WriteStructBegin(tstruct);
    TField field = new TField();
    // When this check fails, a reader keeps whatever hegemony data it already had, because Read
    // fills hegemony_data_ in place.
    if (this.hegemony_data_ != null)
    {
      field.Name = "hegemony_data_";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      this.hegemony_data_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    field.Name = "match_player_id_";
    field.Type = TType.I64;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(this.match_player_id_);
    oprot.WriteFieldEnd();
    field.Name = "gen_pos_";
    field.Type = TType.Byte;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(this.gen_pos_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Includes the nested hegemony data text, or "&lt;null&gt;", inside the wrapped base room text.
  /// </summary>
  public override string ToString()
  {
    StringBuilder stringBuilder = new StringBuilder("HegemonyRoomInfo(");
    stringBuilder.Append(base.ToString());
    stringBuilder.Append("hegemony_data_: ");
    stringBuilder.Append(this.hegemony_data_ == null ? "<null>" : this.hegemony_data_.ToString());
    stringBuilder.Append(",match_player_id_: ");
    stringBuilder.Append(this.match_player_id_);
    stringBuilder.Append(",gen_pos_: ");
    stringBuilder.Append(this.gen_pos_);
    stringBuilder.Append(")");
    return stringBuilder.ToString();
  }
}

/// <summary>
/// Holds a pair of strings, for conditions and for events, as two string fields. Both start as
/// empty strings rather than null.
/// </summary>
public class TriggerInfo : TBase, TAbstractBase
{
  public string conditions_str_ = "";
  public string events_str_ = "";

  public TriggerInfo()
  {
  }

  public TriggerInfo(TriggerInfo src)
  {
    this.Clone(src);
  }

  /// <summary>
  /// string.Copy throws ArgumentNullException for a null argument, so both strings in src must be
  /// non-null before calling Clone.
  /// </summary>
  public void Clone(TriggerInfo src)
  {
    this.conditions_str_ = string.Copy(src.conditions_str_);
    this.events_str_ = string.Copy(src.events_str_);
  }

  /// <summary>
  /// A string field replaces the current reference. If a field is absent, the string keeps its
  /// current value, which for a new instance is the empty string.
  /// </summary>
  public virtual void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop)
        break;
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.String)
            this.conditions_str_ = iprot.ReadString();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;

        case 2:
          if (field.Type == TType.String)
            this.events_str_ = iprot.ReadString();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;

        default:
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot)
  {
    TStruct tstruct = new TStruct("TriggerInfo");
    oprot.WriteStructBegin(tstruct);
    TField field = new TField();
    // A null string is left out rather than written. An empty string is still written as field 1
    // with zero length.
    if (this.conditions_str_ != null)
    {
      field.Name = "conditions_str_";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(this.conditions_str_);
      oprot.WriteFieldEnd();
    }
    if (this.events_str_ != null)
    {
      field.Name = "events_str_";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(this.events_str_);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Prints both strings as they are. A null string adds nothing after its label.
  /// </summary>
  public override string ToString()
  {
    StringBuilder stringBuilder = new StringBuilder("TriggerInfo(");
    stringBuilder.Append("conditions_str_: ");
    stringBuilder.Append(this.conditions_str_);
    stringBuilder.Append(",events_str_: ");
    stringBuilder.Append(this.events_str_);
    stringBuilder.Append(")");
    return stringBuilder.ToString();
  }
}

/// <summary>
/// Holds a stage number, the two strings for entering and leaving, and a list of TriggerInfo
/// records. Its Clone, Read and Write treat the list the same way RoomInfo treats its players.
/// </summary>
public class MissionStageCfg : TBase, TAbstractBase
{
  public int stage_no_;
  public string enter_events_str_ = "";
  public string leave_events_str_ = "";
  public List<TriggerInfo> triggers_ = new List<TriggerInfo>();

  public MissionStageCfg()
  {
  }

  public MissionStageCfg(MissionStageCfg src)
  {
    this.Clone(src);
  }

  /// <summary>
  /// Deep-copies the stage. The strings go through string.Copy, so they must be non-null in src.
  /// The triggers are rebuilt as new TriggerInfo objects, each cloned from its source entry.
  /// </summary>
  public void Clone(MissionStageCfg src)
  {
    this.stage_no_ = src.stage_no_;
    this.enter_events_str_ = string.Copy(src.enter_events_str_);
    this.leave_events_str_ = string.Copy(src.leave_events_str_);
    // Clearing first makes Clone replace the existing triggers instead of appending src's triggers
    // to them.
    this.triggers_.Clear();
    this.triggers_.Capacity = src.triggers_.Count;
    for (int index = 0; index < src.triggers_.Count; ++index)
    {
      TriggerInfo triggerInfo = new TriggerInfo();
      triggerInfo.Clone(src.triggers_[index]);
      this.triggers_.Add(triggerInfo);
    }
  }

  public virtual void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop)
        break;
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I32)
            this.stage_no_ = iprot.ReadI32();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;

        case 2:
          if (field.Type == TType.String)
            this.enter_events_str_ = iprot.ReadString();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;

        case 3:
          if (field.Type == TType.String)
            this.leave_events_str_ = iprot.ReadString();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;

        case 4:
          if (field.Type == TType.List)
          {
            // Replaces any triggers from an earlier Read. The wire count sets Capacity, and each
            // element is read as a full TriggerInfo struct.
            this.triggers_.Clear();
            TList tlist = iprot.ReadListBegin();
            this.triggers_.Capacity = tlist.Count;
            for (int index = 0; index < tlist.Count; ++index)
            {
              TriggerInfo triggerInfo = new TriggerInfo();
              triggerInfo.Read(iprot);
              this.triggers_.Add(triggerInfo);
            }
            iprot.ReadListEnd();
          }
          else
            TProtocolUtil.Skip(iprot, field.Type);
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
  /// Writes stage_no_ every time. The strings and the trigger list are written only when non-null,
  /// each under its fixed ID from 1 to 4, matching the cases in Read.
  /// </summary>
  public virtual void Write(TProtocol oprot)
  {
    TStruct tstruct = new TStruct("MissionStageCfg");
    oprot.WriteStructBegin(tstruct);
    TField field = new TField();
    field.Name = "stage_no_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.stage_no_);
    oprot.WriteFieldEnd();
    if (this.enter_events_str_ != null)
    {
      field.Name = "enter_events_str_";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(this.enter_events_str_);
      oprot.WriteFieldEnd();
    }
    if (this.leave_events_str_ != null)
    {
      field.Name = "leave_events_str_";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(this.leave_events_str_);
      oprot.WriteFieldEnd();
    }
    if (this.triggers_ != null)
    {
      field.Name = "triggers_";
      field.Type = TType.List;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      // The element type Struct and the trigger count in this header are what Read uses to size
      // and fill triggers_.
      oprot.WriteListBegin(new TList(TType.Struct, this.triggers_.Count));
      using (List<TriggerInfo>.Enumerator enumerator = this.triggers_.GetEnumerator())
      {
        while (enumerator.MoveNext())
          enumerator.Current.Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString()
  {
    StringBuilder stringBuilder = new StringBuilder("MissionStageCfg(");
    stringBuilder.Append("stage_no_: ");
    stringBuilder.Append(this.stage_no_);
    stringBuilder.Append(",enter_events_str_: ");
    stringBuilder.Append(this.enter_events_str_);
    stringBuilder.Append(",leave_events_str_: ");
    stringBuilder.Append(this.leave_events_str_);
    stringBuilder.Append(",triggers_: ");
    stringBuilder.Append(this.triggers_);
    stringBuilder.Append(")");
    return stringBuilder.ToString();
  }
}

/// <summary>
/// Pairs a MissionType with a 16-bit target value. The enum goes on the wire as an I32.
/// </summary>
public class MissionTarget : TBase, TAbstractBase
{
  public MissionType type_;
  public short target_val_;

  public MissionTarget()
  {
  }

  public MissionTarget(MissionTarget src)
  {
    this.Clone(src);
  }

  public void Clone(MissionTarget src)
  {
    this.type_ = src.type_;
    this.target_val_ = src.target_val_;
  }

  public virtual void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop)
        break;
      switch (field.ID)
      {
        case 1:
          // The integer from the wire is cast straight to MissionType. A number with no named
          // member is still stored, as that raw value.
          if (field.Type == TType.I32)
            this.type_ = (MissionType) iprot.ReadI32();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;

        case 2:
          if (field.Type == TType.I16)
            this.target_val_ = iprot.ReadI16();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;

        default:
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot)
  {
    TStruct tstruct = new TStruct("MissionTarget");
    oprot.WriteStructBegin(tstruct);
    TField field = new TField();
    field.Name = "type_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    // The enum is written as its underlying integer, which is the form Read casts back from.
    oprot.WriteI32((int) this.type_);
    oprot.WriteFieldEnd();
    field.Name = "target_val_";
    field.Type = TType.I16;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(this.target_val_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// StringBuilder.Append formats the enum by its member name when one exists, and by the number
  /// otherwise.
  /// </summary>
  public override string ToString()
  {
    StringBuilder stringBuilder = new StringBuilder("MissionTarget(");
    stringBuilder.Append("type_: ");
    stringBuilder.Append(this.type_);
    stringBuilder.Append(",target_val_: ");
    stringBuilder.Append(this.target_val_);
    stringBuilder.Append(")");
    return stringBuilder.ToString();
  }
}

/// <summary>
/// Holds an id, a quality and a count. The id is written as I32, and quality and count as I16.
/// </summary>
public class MissionRewardPreview : TBase, TAbstractBase
{
  public int id_;
  public short quality_;
  public short count_;

  public MissionRewardPreview()
  {
  }

  public MissionRewardPreview(MissionRewardPreview src)
  {
    this.Clone(src);
  }

  public void Clone(MissionRewardPreview src)
  {
    this.id_ = src.id_;
    this.quality_ = src.quality_;
    this.count_ = src.count_;
  }

  /// <summary>
  /// Reads fields 1 to 3 by ID. A field with the wrong wire type or an unknown ID is skipped, and
  /// the current value is kept.
  /// </summary>
  public virtual void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop)
        break;
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I32)
            this.id_ = iprot.ReadI32();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;

        case 2:
          if (field.Type == TType.I16)
            this.quality_ = iprot.ReadI16();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;

        case 3:
          if (field.Type == TType.I16)
            this.count_ = iprot.ReadI16();
          else
            TProtocolUtil.Skip(iprot, field.Type);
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
  /// All three fields are scalars, so every one is always written, in ID order, before the stop
  /// marker.
  /// </summary>
  public virtual void Write(TProtocol oprot)
  {
    TStruct tstruct = new TStruct("MissionRewardPreview");
    oprot.WriteStructBegin(tstruct);
    TField field = new TField();
    field.Name = "id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.id_);
    oprot.WriteFieldEnd();
    field.Name = "quality_";
    field.Type = TType.I16;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(this.quality_);
    oprot.WriteFieldEnd();
    field.Name = "count_";
    field.Type = TType.I16;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(this.count_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString()
  {
    StringBuilder stringBuilder = new StringBuilder("MissionRewardPreview(");
    stringBuilder.Append("id_: ");
    stringBuilder.Append(this.id_);
    stringBuilder.Append(",quality_: ");
    stringBuilder.Append(this.quality_);
    stringBuilder.Append(",count_: ");
    stringBuilder.Append(this.count_);
    stringBuilder.Append(")");
    return stringBuilder.ToString();
  }
}

/// <summary>
/// Same wire layout as MissionRewardPreview, with field 1 named class_id_ instead of id_. Since
/// Read matches on ID and type, a struct written by either class can be read by the other.
/// </summary>
public class MissionStaticReward : TBase, TAbstractBase
{
  public int class_id_;
  public short quality_;
  public short count_;

  public MissionStaticReward()
  {
  }

  public MissionStaticReward(MissionStaticReward src)
  {
    this.Clone(src);
  }

  public void Clone(MissionStaticReward src)
  {
    this.class_id_ = src.class_id_;
    this.quality_ = src.quality_;
    this.count_ = src.count_;
  }

  /// <summary>
  /// Fields the stream does not contain keep their current values. A new instance therefore has
  /// zero for any field that was absent.
  /// </summary>
  public virtual void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop)
        break;
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I32)
            this.class_id_ = iprot.ReadI32();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;

        case 2:
          if (field.Type == TType.I16)
            this.quality_ = iprot.ReadI16();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;

        case 3:
          if (field.Type == TType.I16)
            this.count_ = iprot.ReadI16();
          else
            TProtocolUtil.Skip(iprot, field.Type);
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
  /// Always writes class_id_ as I32 and quality_ and count_ as I16, followed by the stop marker
  /// that ends Read's loop.
  /// </summary>
  public virtual void Write(TProtocol oprot)
  {
    TStruct tstruct = new TStruct("MissionStaticReward");
    oprot.WriteStructBegin(tstruct);
    TField field = new TField();
    field.Name = "class_id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.class_id_);
    oprot.WriteFieldEnd();
    field.Name = "quality_";
    field.Type = TType.I16;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(this.quality_);
    oprot.WriteFieldEnd();
    field.Name = "count_";
    field.Type = TType.I16;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(this.count_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Text form listing the three values in field order.
  /// </summary>
  public override string ToString()
  {
    StringBuilder stringBuilder = new StringBuilder("MissionStaticReward(");
    stringBuilder.Append("class_id_: ");
    stringBuilder.Append(this.class_id_);
    stringBuilder.Append(",quality_: ");
    stringBuilder.Append(this.quality_);
    stringBuilder.Append(",count_: ");
    stringBuilder.Append(this.count_);
    stringBuilder.Append(")");
    return stringBuilder.ToString();
  }
}
