/*
 * Defines four Thrift-serializable message classes, each holding a scene id plus lists of nested
 * Thrift structs or 64-bit player ids, with matching Clone, Read, Write and ToString members.
 * Write emits every field in ascending field-ID order followed by a stop marker. Read loops over
 * incoming fields, dispatching on ID until it meets that marker, so the IDs and wire types in each
 * Read switch must stay in step with the Write of the same class. Clone and the copy constructor
 * rebuild each list element into a freshly constructed object through that type's own Clone. Read
 * and Clone both refill the lists created by the field initializers rather than replacing them,
 * and they delegate nested BaseObjectInfo, ItemInfo, SceneCreatureInfo and ScenePlayerInfo values
 * to those types' own Read, Write and Clone methods.
 */
using System;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// Message with field IDs 1 to 6: scene id, one nested creature struct, a signed flag byte and
/// three lists of nested structs. The flag occupies ID 3, which pushes the three lists to IDs 4 to
/// 6, and the item list holds ItemInfo; both points differ from AoiBroadCastLeaveAoiGG.
/// </summary>
public class AoiBroadCastEnterAoiGG : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
  public int scene_id_ = 0;
  /// <summary>
  /// Allocated up front so Clone and Read can fill it in place. Both call methods on this instance
  /// and would throw NullReferenceException if it were set to null, while Write and ToString
  /// tolerate null.
  /// </summary>
  public BaseObjectInfo creature_info_ = new BaseObjectInfo();
  /// <summary>
  /// Carried on the wire as a Thrift byte, which is signed, so values range from -128 to 127 and
  /// round-trip unchanged through WriteByte and ReadByte.
  /// </summary>
  public sbyte enter_aoi_flag_ = 0;
  /// <summary>
  /// Lists start empty rather than null, so a freshly constructed instance writes three empty lists
  /// instead of omitting fields 4 to 6.
  /// </summary>
  public System.Collections.Generic.List<BaseObjectInfo> effected_players_ = new System.Collections.Generic.List<BaseObjectInfo>();
  public System.Collections.Generic.List<BaseObjectInfo> effected_monsters_ = new System.Collections.Generic.List<BaseObjectInfo>();
  public System.Collections.Generic.List<ItemInfo> effected_items_ = new System.Collections.Generic.List<ItemInfo>();

  /// <summary>
  /// Leaves the initializer defaults in place: scene 0, flag 0, an empty nested struct and empty
  /// lists.
  /// </summary>
  public AoiBroadCastEnterAoiGG() {
  }

  /// <summary>
  /// Field initializers run before this body, so Clone fills lists and a nested struct that already
  /// exist. A null src throws NullReferenceException on the first field access.
  /// </summary>
  public AoiBroadCastEnterAoiGG(AoiBroadCastEnterAoiGG src) {
    Clone(src);
  }

  /// <summary>
  /// Overwrites every field of this instance from src. Afterwards the two instances share no list
  /// or list element object, because each element is rebuilt through a new instance's Clone.
  /// </summary>
  public void Clone(AoiBroadCastEnterAoiGG src) {
    this.scene_id_ = src.scene_id_;
    // Copies into this object's existing nested instance instead of assigning src's reference, so
    // the two messages do not alias the same creature object.
    this.creature_info_.Clone(src.creature_info_);
    this.enter_aoi_flag_ = src.enter_aoi_flag_;
    // Clear must come before the Capacity assignment, because List<T> rejects a Capacity below its
    // current Count. For example, copying 3 players into a list that held 5 works only because
    // Clear first drops the count to 0.
    this.effected_players_.Clear();
    this.effected_players_.Capacity = src.effected_players_.Count;
    for (int i_effected_players_ = 0; i_effected_players_ < src.effected_players_.Count; ++i_effected_players_)
    {
      BaseObjectInfo newifffected_players_ = new BaseObjectInfo();
      newifffected_players_.Clone(src.effected_players_[i_effected_players_]);
      this.effected_players_.Add(newifffected_players_);
    }
    this.effected_monsters_.Clear();
    this.effected_monsters_.Capacity = src.effected_monsters_.Count;
    for (int i_effected_monsters_ = 0; i_effected_monsters_ < src.effected_monsters_.Count; ++i_effected_monsters_)
    {
      BaseObjectInfo newifffected_monsters_ = new BaseObjectInfo();
      newifffected_monsters_.Clone(src.effected_monsters_[i_effected_monsters_]);
      this.effected_monsters_.Add(newifffected_monsters_);
    }
    this.effected_items_.Clear();
    this.effected_items_.Capacity = src.effected_items_.Count;
    for (int i_effected_items_ = 0; i_effected_items_ < src.effected_items_.Count; ++i_effected_items_)
    {
      ItemInfo newifffected_items_ = new ItemInfo();
      newifffected_items_.Clone(src.effected_items_[i_effected_items_]);
      this.effected_items_.Add(newifffected_items_);
    }
  }

  /// <summary>
  /// Decodes fields in whatever order they arrive, dispatching on field ID until the Stop marker. A
  /// field whose ID is unknown, or whose wire type differs from the expected one, is skipped with
  /// TProtocolUtil.Skip so the stream stays aligned. Fields absent from the input keep their
  /// current values, so reusing an instance for a second Read can keep values from the first.
  /// </summary>
  public virtual void Read (Thrift.Protocol.TProtocol iprot) {
    Thrift.Protocol.TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      // Stop is the marker Write emits through WriteFieldStop, and it is the loop's only exit.
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          // Example: if field 1 arrives typed as I64, it is skipped whole and scene_id_ keeps its
          // prior value, which is 0 on a fresh instance.
          if (field.Type == Thrift.Protocol.TType.I32) {
            scene_id_ = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.Struct) {
            // Reads into the existing nested instance rather than allocating a new one.
            creature_info_.Read(iprot);
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == Thrift.Protocol.TType.Byte) {
            enter_aoi_flag_ = iprot.ReadByte();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == Thrift.Protocol.TType.List) {
            {
              // The list is cleared only when field 4 is present, so an absent field leaves
              // earlier entries in place. The count from ReadListBegin presizes the list; a
              // negative count makes the Capacity setter throw ArgumentOutOfRangeException.
              effected_players_.Clear();
              Thrift.Protocol.TList _list720 = iprot.ReadListBegin();
              effected_players_.Capacity = _list720.Count;
              for( int _i721 = 0; _i721 < _list720.Count; ++_i721)
              {
                // Each element is a fresh BaseObjectInfo that reads its own struct body from the
                // stream.
                BaseObjectInfo _elem722 = new BaseObjectInfo();
                _elem722.Read(iprot);
                effected_players_.Add(_elem722);
              }
              // ReadListEnd closes the frame opened by ReadListBegin; the pair must stay balanced
              // for the next field to be read from the right position.
              iprot.ReadListEnd();
            }
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == Thrift.Protocol.TType.List) {
            {
              effected_monsters_.Clear();
              Thrift.Protocol.TList _list723 = iprot.ReadListBegin();
              effected_monsters_.Capacity = _list723.Count;
              for( int _i724 = 0; _i724 < _list723.Count; ++_i724)
              {
                BaseObjectInfo _elem725 = new BaseObjectInfo();
                _elem725.Read(iprot);
                effected_monsters_.Add(_elem725);
              }
              iprot.ReadListEnd();
            }
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == Thrift.Protocol.TType.List) {
            {
              effected_items_.Clear();
              Thrift.Protocol.TList _list726 = iprot.ReadListBegin();
              effected_items_.Capacity = _list726.Count;
              for( int _i727 = 0; _i727 < _list726.Count; ++_i727)
              {
                // Items are decoded as ItemInfo here, whereas AoiBroadCastLeaveAoiGG decodes its
                // item list as BaseObjectInfo.
                ItemInfo _elem728 = new ItemInfo();
                _elem728.Read(iprot);
                effected_items_.Add(_elem728);
              }
              iprot.ReadListEnd();
            }
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown IDs are skipped, so input carrying extra fields can still be read by this class.
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    // Matches the ReadStructBegin that opened this struct.
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Emits fields in ID order 1 to 6. Scalars are always written; reference fields are written only
  /// when non-null, and an omitted field leaves the reader's current value untouched.
  /// </summary>
  public virtual void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AoiBroadCastEnterAoiGG");
    oprot.WriteStructBegin(struc);
    // One TField is reused for every field: its name, type and ID are overwritten, then
    // WriteFieldBegin consumes them before the next field changes them.
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "scene_id_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(scene_id_);
    oprot.WriteFieldEnd();
    // When creature_info_ is null, field 2 is dropped from the output instead of throwing.
    if (creature_info_ != null) {
      field.Name = "creature_info_";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // Delegates the nested body to BaseObjectInfo.Write between the field begin and end calls.
      creature_info_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    field.Name = "enter_aoi_flag_";
    field.Type = Thrift.Protocol.TType.Byte;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(enter_aoi_flag_);
    oprot.WriteFieldEnd();
    if (effected_players_ != null) {
      field.Name = "effected_players_";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      {
        // The list header records the element type as Struct and the element count, and the reader
        // uses that count to know how many bodies follow. Example: two players produce header
        // (Struct, 2) followed by two BaseObjectInfo bodies.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, effected_players_.Count));
        foreach (BaseObjectInfo _iter729 in effected_players_)
        {
          _iter729.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (effected_monsters_ != null) {
      field.Name = "effected_monsters_";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, effected_monsters_.Count));
        foreach (BaseObjectInfo _iter730 in effected_monsters_)
        {
          _iter730.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (effected_items_ != null) {
      field.Name = "effected_items_";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, effected_items_.Count));
        foreach (ItemInfo _iter731 in effected_items_)
        {
          _iter731.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    // Read's loop ends only on this marker.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Builds a one-line summary in field order. creature_info_ is expanded through its own ToString,
  /// with null shown as &lt;null&gt;, while the lists are passed straight to StringBuilder.Append.
  /// </summary>
  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("AoiBroadCastEnterAoiGG(");
    __sb.Append("scene_id_: ");
    __sb.Append(scene_id_);
    __sb.Append(",creature_info_: ");
    __sb.Append(creature_info_ == null ? "<null>" : creature_info_.ToString());
    __sb.Append(",enter_aoi_flag_: ");
    __sb.Append(enter_aoi_flag_);
    __sb.Append(",effected_players_: ");
    __sb.Append(effected_players_);
    __sb.Append(",effected_monsters_: ");
    __sb.Append(effected_monsters_);
    __sb.Append(",effected_items_: ");
    __sb.Append(effected_items_);
    __sb.Append(")");
    return __sb.ToString();
  }
}

/// <summary>
/// Message with field IDs 1, 2, 3 and 12: scene id, a list of SceneCreatureInfo structs, a signed
/// flag byte and a list of 64-bit player ids. IDs 4 to 11 are unused, so Read and Write must both
/// use 12 for the id list.
/// </summary>
public class AoiBroadCastEnterAoiSG : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
  public int scene_id_ = 0;
  public System.Collections.Generic.List<SceneCreatureInfo> creature_infos_ = new System.Collections.Generic.List<SceneCreatureInfo>();
  public sbyte enter_aoi_flag_ = 0;
  /// <summary>
  /// Holds plain longs, so Clone copies the values directly with no nested Clone calls.
  /// </summary>
  public System.Collections.Generic.List<long> target_player_ids_ = new System.Collections.Generic.List<long>();

  public AoiBroadCastEnterAoiSG() {
  }

  public AoiBroadCastEnterAoiSG(AoiBroadCastEnterAoiSG src) {
    Clone(src);
  }

  /// <summary>
  /// Rebuilds creature_infos_ element by element through SceneCreatureInfo.Clone, then copies the
  /// target ids by value. Each list is cleared first, so earlier contents are discarded.
  /// </summary>
  public void Clone(AoiBroadCastEnterAoiSG src) {
    this.scene_id_ = src.scene_id_;
    this.creature_infos_.Clear();
    this.creature_infos_.Capacity = src.creature_infos_.Count;
    for (int i_creature_infos_ = 0; i_creature_infos_ < src.creature_infos_.Count; ++i_creature_infos_)
    {
      SceneCreatureInfo newifcreature_infos_ = new SceneCreatureInfo();
      newifcreature_infos_.Clone(src.creature_infos_[i_creature_infos_]);
      this.creature_infos_.Add(newifcreature_infos_);
    }
    this.enter_aoi_flag_ = src.enter_aoi_flag_;
    this.target_player_ids_.Clear();
    this.target_player_ids_.Capacity = src.target_player_ids_.Count;
    for (int i_target_player_ids_ = 0; i_target_player_ids_ < src.target_player_ids_.Count; ++i_target_player_ids_)
    {
      long newif;
      newif = src.target_player_ids_[i_target_player_ids_];
      this.target_player_ids_.Add(newif);
    }
  }

  /// <summary>
  /// Uses the same dispatch loop as the other readers; ID 12 expects a list of I64 values, read
  /// with ReadI64.
  /// </summary>
  public virtual void Read (Thrift.Protocol.TProtocol iprot) {
    Thrift.Protocol.TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == Thrift.Protocol.TType.I32) {
            scene_id_ = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.List) {
            {
              // Cleared only when field 2 arrives, then presized from the header count before the
              // struct bodies are read.
              creature_infos_.Clear();
              Thrift.Protocol.TList _list732 = iprot.ReadListBegin();
              creature_infos_.Capacity = _list732.Count;
              for( int _i733 = 0; _i733 < _list732.Count; ++_i733)
              {
                SceneCreatureInfo _elem734 = new SceneCreatureInfo();
                _elem734.Read(iprot);
                creature_infos_.Add(_elem734);
              }
              iprot.ReadListEnd();
            }
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == Thrift.Protocol.TType.Byte) {
            enter_aoi_flag_ = iprot.ReadByte();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Must match the ID used by Write. An id list sent under any ID from 4 to 11 would fall to
        // the default branch and be skipped, leaving target_player_ids_ unchanged.
        case 12:
          if (field.Type == Thrift.Protocol.TType.List) {
            {
              target_player_ids_.Clear();
              Thrift.Protocol.TList _list735 = iprot.ReadListBegin();
              target_player_ids_.Capacity = _list735.Count;
              for( int _i736 = 0; _i736 < _list735.Count; ++_i736)
              {
                long _elem737 = 0;
                _elem737 = iprot.ReadI64();
                target_player_ids_.Add(_elem737);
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

  /// <summary>
  /// Writes IDs 1, 2, 3 and 12 in that order. scene_id_ and the flag are unconditional; each list
  /// is written only when non-null.
  /// </summary>
  public virtual void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AoiBroadCastEnterAoiSG");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "scene_id_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(scene_id_);
    oprot.WriteFieldEnd();
    if (creature_infos_ != null) {
      field.Name = "creature_infos_";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, creature_infos_.Count));
        foreach (SceneCreatureInfo _iter738 in creature_infos_)
        {
          _iter738.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    field.Name = "enter_aoi_flag_";
    field.Type = Thrift.Protocol.TType.Byte;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(enter_aoi_flag_);
    oprot.WriteFieldEnd();
    if (target_player_ids_ != null) {
      field.Name = "target_player_ids_";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      {
        // The header carries type I64 and the count, followed by one WriteI64 per id; for example,
        // three ids yield header (I64, 3) and then three WriteI64 calls.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I64, target_player_ids_.Count));
        foreach (long _iter739 in target_player_ids_)
        {
          oprot.WriteI64(_iter739);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("AoiBroadCastEnterAoiSG(");
    __sb.Append("scene_id_: ");
    __sb.Append(scene_id_);
    __sb.Append(",creature_infos_: ");
    __sb.Append(creature_infos_);
    __sb.Append(",enter_aoi_flag_: ");
    __sb.Append(enter_aoi_flag_);
    __sb.Append(",target_player_ids_: ");
    __sb.Append(target_player_ids_);
    __sb.Append(")");
    return __sb.ToString();
  }
}

/// <summary>
/// Same field layout as AoiBroadCastEnterAoiSG, with IDs 1, 2, 3 and 12, except that the list at ID
/// 2 holds ScenePlayerInfo structs instead of SceneCreatureInfo.
/// </summary>
public class AoiBroadCastPlayerEnterAoiSG : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
  public int scene_id_ = 0;
  public System.Collections.Generic.List<ScenePlayerInfo> player_infos_ = new System.Collections.Generic.List<ScenePlayerInfo>();
  public sbyte enter_aoi_flag_ = 0;
  public System.Collections.Generic.List<long> target_player_ids_ = new System.Collections.Generic.List<long>();

  public AoiBroadCastPlayerEnterAoiSG() {
  }

  public AoiBroadCastPlayerEnterAoiSG(AoiBroadCastPlayerEnterAoiSG src) {
    Clone(src);
  }

  /// <summary>
  /// Copies the scene id and flag, rebuilds player_infos_ through ScenePlayerInfo.Clone and copies
  /// the id list by value, clearing both lists first.
  /// </summary>
  public void Clone(AoiBroadCastPlayerEnterAoiSG src) {
    this.scene_id_ = src.scene_id_;
    this.player_infos_.Clear();
    this.player_infos_.Capacity = src.player_infos_.Count;
    for (int i_player_infos_ = 0; i_player_infos_ < src.player_infos_.Count; ++i_player_infos_)
    {
      ScenePlayerInfo newifplayer_infos_ = new ScenePlayerInfo();
      newifplayer_infos_.Clone(src.player_infos_[i_player_infos_]);
      this.player_infos_.Add(newifplayer_infos_);
    }
    this.enter_aoi_flag_ = src.enter_aoi_flag_;
    this.target_player_ids_.Clear();
    this.target_player_ids_.Capacity = src.target_player_ids_.Count;
    for (int i_target_player_ids_ = 0; i_target_player_ids_ < src.target_player_ids_.Count; ++i_target_player_ids_)
    {
      long newif;
      newif = src.target_player_ids_[i_target_player_ids_];
      this.target_player_ids_.Add(newif);
    }
  }

  /// <summary>
  /// Dispatches like the other readers; field 2 builds ScenePlayerInfo elements, which is the only
  /// difference from AoiBroadCastEnterAoiSG's reader.
  /// </summary>
  public virtual void Read (Thrift.Protocol.TProtocol iprot) {
    Thrift.Protocol.TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == Thrift.Protocol.TType.I32) {
            scene_id_ = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.List) {
            {
              // Cleared only when field 2 arrives, then presized from the header count.
              player_infos_.Clear();
              Thrift.Protocol.TList _list740 = iprot.ReadListBegin();
              player_infos_.Capacity = _list740.Count;
              for( int _i741 = 0; _i741 < _list740.Count; ++_i741)
              {
                ScenePlayerInfo _elem742 = new ScenePlayerInfo();
                _elem742.Read(iprot);
                player_infos_.Add(_elem742);
              }
              iprot.ReadListEnd();
            }
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == Thrift.Protocol.TType.Byte) {
            enter_aoi_flag_ = iprot.ReadByte();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 12 again; keep it in step with the ID in Write below.
        case 12:
          if (field.Type == Thrift.Protocol.TType.List) {
            {
              target_player_ids_.Clear();
              Thrift.Protocol.TList _list743 = iprot.ReadListBegin();
              target_player_ids_.Capacity = _list743.Count;
              for( int _i744 = 0; _i744 < _list743.Count; ++_i744)
              {
                long _elem745 = 0;
                _elem745 = iprot.ReadI64();
                target_player_ids_.Add(_elem745);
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

  /// <summary>
  /// Emits IDs 1, 2, 3 and 12 in order. Null lists are omitted; scalars are always written.
  /// </summary>
  public virtual void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AoiBroadCastPlayerEnterAoiSG");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "scene_id_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(scene_id_);
    oprot.WriteFieldEnd();
    if (player_infos_ != null) {
      field.Name = "player_infos_";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, player_infos_.Count));
        foreach (ScenePlayerInfo _iter746 in player_infos_)
        {
          _iter746.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    field.Name = "enter_aoi_flag_";
    field.Type = Thrift.Protocol.TType.Byte;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(enter_aoi_flag_);
    oprot.WriteFieldEnd();
    if (target_player_ids_ != null) {
      field.Name = "target_player_ids_";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I64, target_player_ids_.Count));
        foreach (long _iter747 in target_player_ids_)
        {
          oprot.WriteI64(_iter747);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    // Summary in field order; the lists go straight to StringBuilder.Append.
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("AoiBroadCastPlayerEnterAoiSG(");
    __sb.Append("scene_id_: ");
    __sb.Append(scene_id_);
    __sb.Append(",player_infos_: ");
    __sb.Append(player_infos_);
    __sb.Append(",enter_aoi_flag_: ");
    __sb.Append(enter_aoi_flag_);
    __sb.Append(",target_player_ids_: ");
    __sb.Append(target_player_ids_);
    __sb.Append(")");
    return __sb.ToString();
  }
}

/// <summary>
/// Message with field IDs 1 to 5: scene id, one nested creature struct and three BaseObjectInfo
/// lists. It has no flag, so the lists sit at IDs 3 to 5, one lower than in AoiBroadCastEnterAoiGG;
/// code copied between the two must be renumbered or fields land in the wrong members.
/// </summary>
public class AoiBroadCastLeaveAoiGG : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
  public int scene_id_ = 0;
  public BaseObjectInfo creature_info_ = new BaseObjectInfo();
  public System.Collections.Generic.List<BaseObjectInfo> effected_players_ = new System.Collections.Generic.List<BaseObjectInfo>();
  public System.Collections.Generic.List<BaseObjectInfo> effected_monsters_ = new System.Collections.Generic.List<BaseObjectInfo>();
  /// <summary>
  /// Unlike AoiBroadCastEnterAoiGG, items here are BaseObjectInfo, so Clone and Read construct
  /// BaseObjectInfo elements for this list.
  /// </summary>
  public System.Collections.Generic.List<BaseObjectInfo> effected_items_ = new System.Collections.Generic.List<BaseObjectInfo>();

  public AoiBroadCastLeaveAoiGG() {
  }

  public AoiBroadCastLeaveAoiGG(AoiBroadCastLeaveAoiGG src) {
    Clone(src);
  }

  /// <summary>
  /// Copies the nested creature in place and rebuilds all three lists from fresh BaseObjectInfo
  /// clones, clearing each list first.
  /// </summary>
  public void Clone(AoiBroadCastLeaveAoiGG src) {
    this.scene_id_ = src.scene_id_;
    this.creature_info_.Clone(src.creature_info_);
    this.effected_players_.Clear();
    this.effected_players_.Capacity = src.effected_players_.Count;
    for (int i_effected_players_ = 0; i_effected_players_ < src.effected_players_.Count; ++i_effected_players_)
    {
      BaseObjectInfo newifffected_players_ = new BaseObjectInfo();
      newifffected_players_.Clone(src.effected_players_[i_effected_players_]);
      this.effected_players_.Add(newifffected_players_);
    }
    this.effected_monsters_.Clear();
    this.effected_monsters_.Capacity = src.effected_monsters_.Count;
    for (int i_effected_monsters_ = 0; i_effected_monsters_ < src.effected_monsters_.Count; ++i_effected_monsters_)
    {
      BaseObjectInfo newifffected_monsters_ = new BaseObjectInfo();
      newifffected_monsters_.Clone(src.effected_monsters_[i_effected_monsters_]);
      this.effected_monsters_.Add(newifffected_monsters_);
    }
    this.effected_items_.Clear();
    this.effected_items_.Capacity = src.effected_items_.Count;
    for (int i_effected_items_ = 0; i_effected_items_ < src.effected_items_.Count; ++i_effected_items_)
    {
      BaseObjectInfo newifffected_items_ = new BaseObjectInfo();
      newifffected_items_.Clone(src.effected_items_[i_effected_items_]);
      this.effected_items_.Add(newifffected_items_);
    }
  }

  /// <summary>
  /// Uses the same field loop as the other readers; IDs 3, 4 and 5 each expect a List and rebuild
  /// the matching list from BaseObjectInfo bodies.
  /// </summary>
  public virtual void Read (Thrift.Protocol.TProtocol iprot) {
    Thrift.Protocol.TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == Thrift.Protocol.TType.I32) {
            scene_id_ = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.Struct) {
            creature_info_.Read(iprot);
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          // Players sit at ID 3 here, where AoiBroadCastEnterAoiGG puts its flag byte; a
          // Byte-typed field 3 reaching this reader fails the type check and is skipped.
          if (field.Type == Thrift.Protocol.TType.List) {
            {
              effected_players_.Clear();
              Thrift.Protocol.TList _list748 = iprot.ReadListBegin();
              effected_players_.Capacity = _list748.Count;
              for( int _i749 = 0; _i749 < _list748.Count; ++_i749)
              {
                BaseObjectInfo _elem750 = new BaseObjectInfo();
                _elem750.Read(iprot);
                effected_players_.Add(_elem750);
              }
              iprot.ReadListEnd();
            }
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == Thrift.Protocol.TType.List) {
            {
              effected_monsters_.Clear();
              Thrift.Protocol.TList _list751 = iprot.ReadListBegin();
              effected_monsters_.Capacity = _list751.Count;
              for( int _i752 = 0; _i752 < _list751.Count; ++_i752)
              {
                BaseObjectInfo _elem753 = new BaseObjectInfo();
                _elem753.Read(iprot);
                effected_monsters_.Add(_elem753);
              }
              iprot.ReadListEnd();
            }
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == Thrift.Protocol.TType.List) {
            {
              // Cleared only when field 5 is present; elements are decoded as BaseObjectInfo, not
              // ItemInfo.
              effected_items_.Clear();
              Thrift.Protocol.TList _list754 = iprot.ReadListBegin();
              effected_items_.Capacity = _list754.Count;
              for( int _i755 = 0; _i755 < _list754.Count; ++_i755)
              {
                BaseObjectInfo _elem756 = new BaseObjectInfo();
                _elem756.Read(iprot);
                effected_items_.Add(_elem756);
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

  /// <summary>
  /// Writes IDs 1 to 5 in order. The nested struct and each list are written only when non-null,
  /// then the stop marker closes the struct.
  /// </summary>
  public virtual void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AoiBroadCastLeaveAoiGG");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "scene_id_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(scene_id_);
    oprot.WriteFieldEnd();
    if (creature_info_ != null) {
      field.Name = "creature_info_";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      creature_info_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (effected_players_ != null) {
      field.Name = "effected_players_";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, effected_players_.Count));
        foreach (BaseObjectInfo _iter757 in effected_players_)
        {
          _iter757.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (effected_monsters_ != null) {
      field.Name = "effected_monsters_";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, effected_monsters_.Count));
        foreach (BaseObjectInfo _iter758 in effected_monsters_)
        {
          _iter758.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    // The item list at ID 5 is written as Struct elements through BaseObjectInfo.Write.
    if (effected_items_ != null) {
      field.Name = "effected_items_";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, effected_items_.Count));
        foreach (BaseObjectInfo _iter759 in effected_items_)
        {
          _iter759.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Summary in field order; creature_info_ shows &lt;null&gt; when unset.
  /// </summary>
  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("AoiBroadCastLeaveAoiGG(");
    __sb.Append("scene_id_: ");
    __sb.Append(scene_id_);
    __sb.Append(",creature_info_: ");
    __sb.Append(creature_info_ == null ? "<null>" : creature_info_.ToString());
    __sb.Append(",effected_players_: ");
    __sb.Append(effected_players_);
    __sb.Append(",effected_monsters_: ");
    __sb.Append(effected_monsters_);
    __sb.Append(",effected_items_: ");
    __sb.Append(effected_items_);
    __sb.Append(")");
    return __sb.ToString();
  }
}
