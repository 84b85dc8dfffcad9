/*
 * Defines Thrift records. Four of them carry a BaseObjectInfo, along with int state and speed
 * values, 64-bit id lists, or nothing more. The other two hold scalar values and a byte-keyed map.
 * Every class follows the same cycle: the copy constructor calls Clone, which copies field by
 * field and rebuilds lists and maps instead of sharing them. Read consumes fields by numeric ID
 * until a Stop marker. Write emits the same IDs in ascending order and finishes with the Stop
 * marker that Read waits for. ToString gives a one-line text dump.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;

/// <summary>
/// Wire layout is creature_info_ at ID 1, state_id_ at ID 2 and new_speed_ at ID 3. Read matches
/// incoming fields only by ID and wire type, never by name, so renumbering breaks the exchange with
/// peers while renaming a C# field does not.
/// </summary>
public class CreatureChangeState : TBase
{
  /// <summary>
  /// Starts non-null because Read and Clone call into this object directly instead of creating one.
  /// Only Write tolerates null here, and it does so by omitting field 1.
  /// </summary>
  public BaseObjectInfo creature_info_ = new BaseObjectInfo();
  public int state_id_ = 0;
  public int new_speed_ = 0;

  public CreatureChangeState()
  {
  }

  /// <summary>
  /// Field initializers run before this body, so Clone copies into a fresh BaseObjectInfo instead
  /// of assigning src's reference.
  /// </summary>
  public CreatureChangeState(CreatureChangeState src) 
  {
    Clone(src);
  }

  /// <summary>
  /// Overwrites every field of this instance, so it can be used on an object that already holds
  /// data.
  /// </summary>
  public void Clone(CreatureChangeState src)
  {
    creature_info_.Clone(src.creature_info_);
    state_id_ = src.state_id_;
    new_speed_ = src.new_speed_;
  }

  /// <summary>
  /// Each ReadFieldBegin returns either Stop, which ends the loop, or a field whose ID and wire
  /// type must both match before it is stored. A field with a mismatched type is skipped, which
  /// keeps the stream aligned. A field absent from the input keeps the value this object already
  /// had, because Read resets nothing first.
  /// </summary>
  public virtual void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field;
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
      case 1:
        if (field.Type == TType.Struct) {
          // Reads into the existing nested object instead of replacing it.
          creature_info_.Read(iprot);
        } else { 
          TProtocolUtil.Skip(iprot, field.Type);
        }
        break;
      case 2:
        if (field.Type == TType.I32) {
          state_id_ = iprot.ReadI32();
        } else { 
          TProtocolUtil.Skip(iprot, field.Type);
        }
        break;
      case 3:
        if (field.Type == TType.I32) {
          new_speed_ = iprot.ReadI32();
        } else { 
          TProtocolUtil.Skip(iprot, field.Type);
        }
        break;
      // Unknown IDs are consumed and dropped, so a peer that sends extra fields can still be read.
      default: 
        TProtocolUtil.Skip(iprot, field.Type);
        break;
      }
      // Runs after every field, including skipped ones, before the next header is read.
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// The two ints are always written because they cannot be null. A single TField instance is
  /// reused, so every field must set Name, Type and ID before WriteFieldBegin.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("CreatureChangeState");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // When null, field 1 is left out entirely, and a reader then keeps its own creature_info_
    // unchanged.
    if (creature_info_ != null) {
      field.Name = "creature_info_";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      creature_info_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    field.Name = "state_id_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(state_id_);
    oprot.WriteFieldEnd();
    field.Name = "new_speed_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(new_speed_);
    oprot.WriteFieldEnd();
    // Writes the Stop marker that ends Read's loop. Without it, a reader would go on parsing
    // whatever bytes follow as more fields.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// A null nested struct prints as "&lt;null&gt;". The other fields print with their default
  /// formatting.
  /// </summary>
  public override string ToString() {
    System.Text.StringBuilder sb = new System.Text.StringBuilder("CreatureChangeState(");
    sb.Append("creature_info_: ");
    sb.Append(creature_info_ == null ? "<null>" : creature_info_.ToString());
    sb.Append(",state_id_: ");
    sb.Append(state_id_);
    sb.Append(",new_speed_: ");
    sb.Append(new_speed_);
    sb.Append(")");
    return sb.ToString();
  }

}

/// <summary>
/// Uses the same IDs 1 to 3 and types as CreatureChangeState, with the id list at ID 12. Data
/// written by CreatureChangeState therefore reads into this class with the list left as it was.
/// </summary>
public class BroadcastCreatureChangeState : TBase
{
  public BaseObjectInfo creature_info_ = new BaseObjectInfo();
  public int state_id_ = 0;
  public int new_speed_ = 0;
  /// <summary>
  /// Starts empty, not null, so Write always sends field 12, with a count of 0 when there are no
  /// ids.
  /// </summary>
  public List<long> effected_player_ids_ = new List<long>();

  public BroadcastCreatureChangeState()
  {
  }

  public BroadcastCreatureChangeState(BroadcastCreatureChangeState src) 
  {
    Clone(src);
  }

  /// <summary>
  /// Clear first, so cloning into a used instance replaces the old ids instead of appending to
  /// them. Example: for a source of [5, 9], the list is cleared, Capacity becomes 2, then 5 and 9
  /// are added. Afterwards, changes to either list do not affect the other.
  /// </summary>
  public void Clone(BroadcastCreatureChangeState src)
  {
    creature_info_.Clone(src.creature_info_);
    state_id_ = src.state_id_;
    new_speed_ = src.new_speed_;
    effected_player_ids_.Clear();
    effected_player_ids_.Capacity = src.effected_player_ids_.Count;
    for (int _i127 = 0; _i127 < src.effected_player_ids_.Count; ++_i127)
    {
      long _e128 = 0;
      _e128 = src.effected_player_ids_[_i127];
      effected_player_ids_.Add(_e128);
    }
  }

  /// <summary>
  /// Follows the same loop as CreatureChangeState.Read, with one extra case for the list at ID 12.
  /// </summary>
  public virtual void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field;
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
      case 1:
        if (field.Type == TType.Struct) {
          creature_info_.Read(iprot);
        } else { 
          TProtocolUtil.Skip(iprot, field.Type);
        }
        break;
      case 2:
        if (field.Type == TType.I32) {
          state_id_ = iprot.ReadI32();
        } else { 
          TProtocolUtil.Skip(iprot, field.Type);
        }
        break;
      case 3:
        if (field.Type == TType.I32) {
          new_speed_ = iprot.ReadI32();
        } else { 
          TProtocolUtil.Skip(iprot, field.Type);
        }
        break;
      // Only a List wire type is accepted here; any other type at ID 12 is skipped.
      case 12:
        if (field.Type == TType.List) {
          {
            // Clearing means a second Read replaces the ids instead of adding to them. Capacity
            // comes from the header count. For example, a header count of 3 sets Capacity to 3 and
            // leads to exactly three ReadI64 calls.
            effected_player_ids_.Clear();
            TList _list129 = iprot.ReadListBegin();
            effected_player_ids_.Capacity = _list129.Count;
            for (int _i130 = 0; _i130 < _list129.Count; ++_i130)
            {
              long _e131 = 0;
              _e131 = iprot.ReadI64();
              effected_player_ids_.Add(_e131);
            }
            // Must pair with ReadListBegin before the field is closed.
            iprot.ReadListEnd();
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
    TStruct struc = new TStruct("BroadcastCreatureChangeState");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (creature_info_ != null) {
      field.Name = "creature_info_";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      creature_info_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    field.Name = "state_id_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(state_id_);
    oprot.WriteFieldEnd();
    field.Name = "new_speed_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(new_speed_);
    oprot.WriteFieldEnd();
    // The list header declares I64 elements and the current count, then each id is written in list
    // order. The count must match the number of values written, because the reader loops exactly
    // that many times.
    if (effected_player_ids_ != null) {
      field.Name = "effected_player_ids_";
      field.Type = TType.List;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.I64, effected_player_ids_.Count));
        foreach (long _iter132 in effected_player_ids_)
        {
          oprot.WriteI64(_iter132);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    System.Text.StringBuilder sb = new System.Text.StringBuilder("BroadcastCreatureChangeState(");
    sb.Append("creature_info_: ");
    sb.Append(creature_info_ == null ? "<null>" : creature_info_.ToString());
    sb.Append(",state_id_: ");
    sb.Append(state_id_);
    sb.Append(",new_speed_: ");
    sb.Append(new_speed_);
    sb.Append(",effected_player_ids_: ");
    sb.Append(effected_player_ids_);
    sb.Append(")");
    return sb.ToString();
  }

}

/// <summary>
/// Wire layout is creature_info_ at ID 1 and the 64-bit id list at ID 2, not at 12 as in
/// BroadcastCreatureChangeState.
/// </summary>
public class StateAddHideStateSG : TBase
{
  public BaseObjectInfo creature_info_ = new BaseObjectInfo();
  public List<long> player_ids_ = new List<long>();

  public StateAddHideStateSG()
  {
  }

  public StateAddHideStateSG(StateAddHideStateSG src) 
  {
    Clone(src);
  }

  /// <summary>
  /// Copies the nested struct through its own Clone, then rebuilds player_ids_ element by element
  /// after clearing it, so the two instances share no list.
  /// </summary>
  public void Clone(StateAddHideStateSG src)
  {
    creature_info_.Clone(src.creature_info_);
    player_ids_.Clear();
    player_ids_.Capacity = src.player_ids_.Count;
    for (int _i136 = 0; _i136 < src.player_ids_.Count; ++_i136)
    {
      long _e137 = 0;
      _e137 = src.player_ids_[_i136];
      player_ids_.Add(_e137);
    }
  }

  /// <summary>
  /// Same field loop as the other records. Fields that are not received keep their previous values.
  /// </summary>
  public virtual void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field;
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
      case 1:
        if (field.Type == TType.Struct) {
          creature_info_.Read(iprot);
        } else { 
          TProtocolUtil.Skip(iprot, field.Type);
        }
        break;
      case 2:
        if (field.Type == TType.List) {
          {
            // Cleared before filling, so repeated reads into one instance do not accumulate ids.
            // The header count sets both Capacity and the number of ReadI64 calls.
            player_ids_.Clear();
            TList _list138 = iprot.ReadListBegin();
            player_ids_.Capacity = _list138.Count;
            for (int _i139 = 0; _i139 < _list138.Count; ++_i139)
            {
              long _e140 = 0;
              _e140 = iprot.ReadI64();
              player_ids_.Add(_e140);
            }
            iprot.ReadListEnd();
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
    TStruct struc = new TStruct("StateAddHideStateSG");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (creature_info_ != null) {
      field.Name = "creature_info_";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      creature_info_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    // An empty list is still sent, with a count of 0. Only a null list omits field 2.
    if (player_ids_ != null) {
      field.Name = "player_ids_";
      field.Type = TType.List;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.I64, player_ids_.Count));
        foreach (long _iter141 in player_ids_)
        {
          oprot.WriteI64(_iter141);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    System.Text.StringBuilder sb = new System.Text.StringBuilder("StateAddHideStateSG(");
    sb.Append("creature_info_: ");
    sb.Append(creature_info_ == null ? "<null>" : creature_info_.ToString());
    sb.Append(",player_ids_: ");
    sb.Append(player_ids_);
    sb.Append(")");
    return sb.ToString();
  }

}

/// <summary>
/// Carries only creature_info_ at ID 1. If that field is null, Write sends a struct that holds
/// nothing but the Stop marker.
/// </summary>
public class StateAddHideStateGC : TBase
{
  public BaseObjectInfo creature_info_ = new BaseObjectInfo();

  public StateAddHideStateGC()
  {
  }

  public StateAddHideStateGC(StateAddHideStateGC src) 
  {
    Clone(src);
  }

  /// <summary>
  /// Delegates entirely to BaseObjectInfo.Clone, so the copy depth is whatever that method
  /// provides.
  /// </summary>
  public void Clone(StateAddHideStateGC src)
  {
    creature_info_.Clone(src.creature_info_);
  }

  /// <summary>
  /// Every ID other than 1, and field 1 with a non-Struct type, is skipped.
  /// </summary>
  public virtual void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field;
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
      case 1:
        if (field.Type == TType.Struct) {
          creature_info_.Read(iprot);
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
    TStruct struc = new TStruct("StateAddHideStateGC");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (creature_info_ != null) {
      field.Name = "creature_info_";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      creature_info_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    System.Text.StringBuilder sb = new System.Text.StringBuilder("StateAddHideStateGC(");
    sb.Append("creature_info_: ");
    sb.Append(creature_info_ == null ? "<null>" : creature_info_.ToString());
    sb.Append(")");
    return sb.ToString();
  }

}

/// <summary>
/// Field IDs are 1, 3, 6, 7, 8, 9, 20, 29 and 30. The gaps are simply numbers this record does not
/// use. Thrift Byte fields map to sbyte, so quality_, talent_type_, attr_type_, show_atlas_ and the
/// map keys range from -128 to 127.
/// </summary>
public class TalentCfgData : TBase
{
  public int id_ = 0;
  public short buff_id_ = 0;
  public string name_ = "";
  public sbyte quality_ = 0;
  public string icon = "";
  public sbyte talent_type_ = 0;
  public sbyte attr_type_ = 0;
  public CoreSystem.Basis.Map<sbyte,short> attr_rate_ = new CoreSystem.Basis.Map<sbyte,short> (0);
  public sbyte show_atlas_ = 0;

  public TalentCfgData()
  {
  }

  public TalentCfgData(TalentCfgData src) 
  {
    Clone(src);
  }

  /// <summary>
  /// string.Copy throws ArgumentNullException on null, so this requires src.name_ and src.icon to
  /// be non-null even though Write accepts nulls. The map is given the source count through Reset,
  /// then filled entry by entry from the source enumerator.
  /// </summary>
  public void Clone(TalentCfgData src)
  {
    id_ = src.id_;
    buff_id_ = src.buff_id_;
    name_ = string.Copy(src.name_);
    quality_ = src.quality_;
    icon = string.Copy(src.icon);
    talent_type_ = src.talent_type_;
    attr_type_ = src.attr_type_;
    attr_rate_.Reset(src.attr_rate_.Count);
    {
      CoreSystem.Basis.Map<sbyte,short>.Enumerator _iter206 = src.attr_rate_.GetEnumerator();
      while (_iter206.MoveNext())
      {
        sbyte _k207 = 0;
        short _v208 = 0;
        _k207 = _iter206.Current.Key;
        _v208 = _iter206.Current.Value;
        attr_rate_[_k207] = _v208;
      }
    }
    show_atlas_ = src.show_atlas_;
  }

  /// <summary>
  /// Same Stop-terminated field loop as the other records. An absent field keeps the value this
  /// object held before the call.
  /// </summary>
  public virtual void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field;
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
      case 1:
        if (field.Type == TType.I32) {
          id_ = iprot.ReadI32();
        } else { 
          TProtocolUtil.Skip(iprot, field.Type);
        }
        break;
      // ID 3 must arrive as I16 to fill the short buff_id_; any other type is skipped.
      case 3:
        if (field.Type == TType.I16) {
          buff_id_ = iprot.ReadI16();
        } else { 
          TProtocolUtil.Skip(iprot, field.Type);
        }
        break;
      case 6:
        if (field.Type == TType.String) {
          name_ = iprot.ReadString();
        } else { 
          TProtocolUtil.Skip(iprot, field.Type);
        }
        break;
      case 7:
        if (field.Type == TType.Byte) {
          quality_ = iprot.ReadByte();
        } else { 
          TProtocolUtil.Skip(iprot, field.Type);
        }
        break;
      case 8:
        if (field.Type == TType.String) {
          icon = iprot.ReadString();
        } else { 
          TProtocolUtil.Skip(iprot, field.Type);
        }
        break;
      case 9:
        if (field.Type == TType.Byte) {
          talent_type_ = iprot.ReadByte();
        } else { 
          TProtocolUtil.Skip(iprot, field.Type);
        }
        break;
      // Clears attr_rate_, then reads the map header and passes its count to Reset. Each entry
      // reads a byte key and then an I16 value, in the same order Write emits them. For example, a
      // count of 2 gives the read sequence byte, short, byte, short.
      case 29:
        if (field.Type == TType.Map) {
          {
            attr_rate_.Clear();
            TMap _map209 = iprot.ReadMapBegin();
            attr_rate_.Reset(_map209.Count);
            for (int _i210 = 0; _i210 < _map209.Count; ++_i210)
            {
              sbyte _key211 = 0;
              short _val212 = 0;
              _key211 = iprot.ReadByte();
              _val212 = iprot.ReadI16();
              attr_rate_[_key211] = _val212;
            }
            iprot.ReadMapEnd();
          }
        } else { 
          TProtocolUtil.Skip(iprot, field.Type);
        }
        break;
      case 30:
        if (field.Type == TType.Byte) {
          show_atlas_ = iprot.ReadByte();
        } else { 
          TProtocolUtil.Skip(iprot, field.Type);
        }
        break;
      // ID 20 is resolved in this nested switch, which behaves like a top-level case: a Byte fills
      // attr_type_, and any other type is skipped. All other unlisted IDs fall through to the
      // inner default and are skipped.
      default:
        switch (field.ID)
        {
        case 20:
          if (field.Type == TType.Byte) {
            attr_type_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
        }
        break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Writes IDs in ascending order, so attr_type_ (ID 20) comes between talent_type_ (ID 9) and
  /// attr_rate_ (ID 29). The two strings are omitted when null, and all numeric fields are always
  /// written.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("TalentCfgData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(id_);
    oprot.WriteFieldEnd();
    field.Name = "buff_id_";
    field.Type = TType.I16;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(buff_id_);
    oprot.WriteFieldEnd();
    if (name_ != null) {
      field.Name = "name_";
      field.Type = TType.String;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(name_);
      oprot.WriteFieldEnd();
    }
    field.Name = "quality_";
    field.Type = TType.Byte;
    field.ID = 7;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(quality_);
    oprot.WriteFieldEnd();
    if (icon != null) {
      field.Name = "icon";
      field.Type = TType.String;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(icon);
      oprot.WriteFieldEnd();
    }
    field.Name = "talent_type_";
    field.Type = TType.Byte;
    field.ID = 9;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(talent_type_);
    oprot.WriteFieldEnd();
    field.Name = "attr_type_";
    field.Type = TType.Byte;
    field.ID = 20;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(attr_type_);
    oprot.WriteFieldEnd();
    if (attr_rate_ != null) {
      field.Name = "attr_rate_";
      field.Type = TType.Map;
      field.ID = 29;
      oprot.WriteFieldBegin(field);
      {
        // The header declares Byte keys, I16 values and the entry count, then pairs follow in
        // enumerator order. The count must equal the number of pairs written, because Read loops
        // exactly that many times.
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.I16, attr_rate_.Count));
        {
          CoreSystem.Basis.Map<sbyte,short>.Enumerator _iter213 = attr_rate_.GetEnumerator();
          while (_iter213.MoveNext())
          {
            oprot.WriteByte(_iter213.Current.Key);
            oprot.WriteI16(_iter213.Current.Value);
          }
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    field.Name = "show_atlas_";
    field.Type = TType.Byte;
    field.ID = 30;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(show_atlas_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// A null name_ or icon appends nothing, so the label is followed directly by the comma.
  /// </summary>
  public override string ToString() {
    System.Text.StringBuilder sb = new System.Text.StringBuilder("TalentCfgData(");
    sb.Append("id_: ");
    sb.Append(id_);
    sb.Append(",buff_id_: ");
    sb.Append(buff_id_);
    sb.Append(",name_: ");
    sb.Append(name_);
    sb.Append(",quality_: ");
    sb.Append(quality_);
    sb.Append(",icon: ");
    sb.Append(icon);
    sb.Append(",talent_type_: ");
    sb.Append(talent_type_);
    sb.Append(",attr_type_: ");
    sb.Append(attr_type_);
    sb.Append(",attr_rate_: ");
    sb.Append(attr_rate_);
    sb.Append(",show_atlas_: ");
    sb.Append(show_atlas_);
    sb.Append(")");
    return sb.ToString();
  }

}

/// <summary>
/// Uses contiguous IDs 1 to 6: two shorts, a double at ID 3, an int at ID 4, an sbyte-to-double map
/// at ID 5 and a byte at ID 6.
/// </summary>
public class TalentLevelUpCfgData : TBase
{
  public short level_up_limit_ = 0;
  public short first_talent_level_up_limit_ = 0;
  public double rate_limit_ = 0;
  public int money_base_ = 0;
  public CoreSystem.Basis.Map<sbyte,double> quality_coefficient_ = new CoreSystem.Basis.Map<sbyte,double> (0);
  public sbyte expend_amount_ = 0;

  public TalentLevelUpCfgData()
  {
  }

  public TalentLevelUpCfgData(TalentLevelUpCfgData src) 
  {
    Clone(src);
  }

  /// <summary>
  /// Scalars are copied directly. The map receives the source count through Reset and is then
  /// filled from the source enumerator, so it is rebuilt instead of shared.
  /// </summary>
  public void Clone(TalentLevelUpCfgData src)
  {
    level_up_limit_ = src.level_up_limit_;
    first_talent_level_up_limit_ = src.first_talent_level_up_limit_;
    rate_limit_ = src.rate_limit_;
    money_base_ = src.money_base_;
    quality_coefficient_.Reset(src.quality_coefficient_.Count);
    {
      CoreSystem.Basis.Map<sbyte,double>.Enumerator _iter215 = src.quality_coefficient_.GetEnumerator();
      while (_iter215.MoveNext())
      {
        sbyte _k216 = 0;
        double _v217 = 0;
        _k216 = _iter215.Current.Key;
        _v217 = _iter215.Current.Value;
        quality_coefficient_[_k216] = _v217;
      }
    }
    expend_amount_ = src.expend_amount_;
  }

  /// <summary>
  /// Same field loop as the other records. Each case accepts only its declared wire type and skips
  /// anything else.
  /// </summary>
  public virtual void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field;
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
      case 1:
        if (field.Type == TType.I16) {
          level_up_limit_ = iprot.ReadI16();
        } else { 
          TProtocolUtil.Skip(iprot, field.Type);
        }
        break;
      case 2:
        if (field.Type == TType.I16) {
          first_talent_level_up_limit_ = iprot.ReadI16();
        } else { 
          TProtocolUtil.Skip(iprot, field.Type);
        }
        break;
      case 3:
        if (field.Type == TType.Double) {
          rate_limit_ = iprot.ReadDouble();
        } else { 
          TProtocolUtil.Skip(iprot, field.Type);
        }
        break;
      case 4:
        if (field.Type == TType.I32) {
          money_base_ = iprot.ReadI32();
        } else { 
          TProtocolUtil.Skip(iprot, field.Type);
        }
        break;
      // Clears the map, then reads the header count and passes it to Reset. Each entry is a byte
      // key followed by a double value. For example, a count of 1 gives one ReadByte and then one
      // ReadDouble.
      case 5:
        if (field.Type == TType.Map) {
          {
            quality_coefficient_.Clear();
            TMap _map218 = iprot.ReadMapBegin();
            quality_coefficient_.Reset(_map218.Count);
            for (int _i219 = 0; _i219 < _map218.Count; ++_i219)
            {
              sbyte _key220 = 0;
              double _val221 = 0;
              _key220 = iprot.ReadByte();
              _val221 = iprot.ReadDouble();
              quality_coefficient_[_key220] = _val221;
            }
            iprot.ReadMapEnd();
          }
        } else { 
          TProtocolUtil.Skip(iprot, field.Type);
        }
        break;
      case 6:
        if (field.Type == TType.Byte) {
          expend_amount_ = iprot.ReadByte();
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
  /// All six fields are written in ID order. Only the map can be omitted, and only when it is null.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("TalentLevelUpCfgData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "level_up_limit_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(level_up_limit_);
    oprot.WriteFieldEnd();
    field.Name = "first_talent_level_up_limit_";
    field.Type = TType.I16;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(first_talent_level_up_limit_);
    oprot.WriteFieldEnd();
    field.Name = "rate_limit_";
    field.Type = TType.Double;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(rate_limit_);
    oprot.WriteFieldEnd();
    field.Name = "money_base_";
    field.Type = TType.I32;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(money_base_);
    oprot.WriteFieldEnd();
    if (quality_coefficient_ != null) {
      field.Name = "quality_coefficient_";
      field.Type = TType.Map;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      {
        // The header declares Byte keys and Double values together with the entry count. The count
        // must match the pairs written after it, since the reader loops exactly that many times.
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.Double, quality_coefficient_.Count));
        {
          CoreSystem.Basis.Map<sbyte,double>.Enumerator _iter222 = quality_coefficient_.GetEnumerator();
          while (_iter222.MoveNext())
          {
            oprot.WriteByte(_iter222.Current.Key);
            oprot.WriteDouble(_iter222.Current.Value);
          }
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    field.Name = "expend_amount_";
    field.Type = TType.Byte;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(expend_amount_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// rate_limit_ and the doubles in the map are formatted by StringBuilder.Append using the current
  /// culture, so the decimal separator can vary between machines.
  /// </summary>
  public override string ToString() {
    System.Text.StringBuilder sb = new System.Text.StringBuilder("TalentLevelUpCfgData(");
    sb.Append("level_up_limit_: ");
    sb.Append(level_up_limit_);
    sb.Append(",first_talent_level_up_limit_: ");
    sb.Append(first_talent_level_up_limit_);
    sb.Append(",rate_limit_: ");
    sb.Append(rate_limit_);
    sb.Append(",money_base_: ");
    sb.Append(money_base_);
    sb.Append(",quality_coefficient_: ");
    sb.Append(quality_coefficient_);
    sb.Append(",expend_amount_: ");
    sb.Append(expend_amount_);
    sb.Append(")");
    return sb.ToString();
  }

}
