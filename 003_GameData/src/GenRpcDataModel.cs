/*
 * Defines message structures for friend invite and kick exchanges and for relation list, login and
 * logout notices, each of which can serialize itself through a Thrift protocol. Every class pairs
 * a Read that walks tagged fields until the Stop marker with a Write that emits the same field IDs
 * and types. Both ends of a connection must therefore agree on those IDs, because a field with a
 * mismatched ID or type is skipped rather than raised as an error. Clone copies field by field,
 * builds new nested objects, and is reused by the copy constructors. Nested RelationInfo and
 * RelationListInfo values are read, written and cloned through their own methods.
 */
using System.Collections.Generic;

/// <summary>
/// Reply carrying a result code, a player name and a target scene and player id. The fields default
/// to 0 and the empty string, and those defaults survive any field the incoming stream lacks.
/// </summary>
public class FriendInviteOperResponse : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
  public int result_ = 0;
  public string player_name_ = "";
  public int target_scene_id_ = 0;
  public long target_player_id_ = 0L;
  public FriendInviteOperResponse() {
  }
  public FriendInviteOperResponse(FriendInviteOperResponse src) {
    Clone(src);
  }
  /// <summary>
  /// Overwrites every field from src. string.Copy gives this instance its own string object, so
  /// both src and its player_name_ must be non-null.
  /// </summary>
  public void Clone(FriendInviteOperResponse src) {
    result_ = src.result_;
    player_name_ = string.Copy(src.player_name_);
    target_scene_id_ = src.target_scene_id_;
    target_player_id_ = src.target_player_id_;
  }
  /// <summary>
  /// Fills the fields in place from the stream. Each field header is matched by ID and then by wire
  /// type, and a wrong type or unknown ID is skipped, which leaves the field at whatever value it
  /// held before. Fields are not reset first, so reading into a used instance keeps old values for
  /// any IDs the stream omits.
  /// </summary>
  public virtual void Read(Thrift.Protocol.TProtocol iprot) {
    iprot.ReadStructBegin();
    while (true) {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      // The Stop marker ends the struct; without this check the loop would keep reading field
      // headers past it.
      if (field.Type == Thrift.Protocol.TType.Stop) {
        break;
      }
      switch (field.ID) {
        case 1: {
          // Both ID and type must match. For example, an ID 1 sent as I64 is skipped, and result_
          // keeps its prior value.
          if (field.Type == Thrift.Protocol.TType.I32) {
            result_ = iprot.ReadI32();
          } else {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
        }
        break;
        case 2: {
          if (field.Type == Thrift.Protocol.TType.String) {
            player_name_ = iprot.ReadString();
          } else {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
        }
        break;
        case 3: {
          if (field.Type == Thrift.Protocol.TType.I32) {
            target_scene_id_ = iprot.ReadI32();
          } else {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
        }
        break;
        case 4: {
          if (field.Type == Thrift.Protocol.TType.I64) {
            target_player_id_ = iprot.ReadI64();
          } else {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
        }
        break;
        // Unknown IDs are skipped whole, so a sender with extra fields can still be read.
        default: {
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
        }
      }
      // ReadFieldEnd runs after every branch, skips included, which keeps the protocol's field
      // bookkeeping balanced.
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }
  /// <summary>
  /// Emits fields in ID order 1 to 4. The integer fields are always written, even at 0, while
  /// player_name_ is left out when null, in which case the reader keeps its own default.
  /// </summary>
  public virtual void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("FriendInviteOperResponse");
    oprot.WriteStructBegin(struc);
    // A single TField header is reused for each field, so Name, Type and ID must all be set again
    // before each WriteFieldBegin.
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "result_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.result_);
    oprot.WriteFieldEnd();
    if (this.player_name_ != null) {
      field.Name = "player_name_";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(this.player_name_);
      oprot.WriteFieldEnd();
    }
    field.Name = "target_scene_id_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.target_scene_id_);
    oprot.WriteFieldEnd();
    field.Name = "target_player_id_";
    field.Type = Thrift.Protocol.TType.I64;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(this.target_player_id_);
    oprot.WriteFieldEnd();
    // The Stop marker is what ends the reader's loop in Read; without it the reader would treat
    // the following bytes as another field header.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }
  /// <summary>
  /// Lists each field as name: value for logging. A null player_name_ appends nothing, so it shows
  /// as an empty value.
  /// </summary>
  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("FriendInviteOperResponse(");
    __sb.Append("result_: ");
    __sb.Append(this.result_);
    __sb.Append(",player_name_: ");
    __sb.Append(this.player_name_);
    __sb.Append(",target_scene_id_: ");
    __sb.Append(this.target_scene_id_);
    __sb.Append(",target_player_id_: ");
    __sb.Append(this.target_player_id_);
    __sb.Append(")");
    return __sb.ToString();
  }
}

/// <summary>
/// Notice pairing a nested RelationInfo with a scene and player id. info_ starts as an empty
/// instance so that Read and Clone can fill it in place.
/// </summary>
public class FriendInviteNotify : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
  public RelationInfo info_ = new RelationInfo();
  public int scene_id_ = 0;
  public long player_id_ = 0L;
  public FriendInviteNotify() {
  }
  public FriendInviteNotify(FriendInviteNotify src) {
    Clone(src);
  }
  /// <summary>
  /// info_ is filled through RelationInfo.Clone rather than reassigned, so this instance keeps its
  /// own info_ object and does not share it with src.
  /// </summary>
  public void Clone(FriendInviteNotify src) {
    info_.Clone(src.info_);
    scene_id_ = src.scene_id_;
    player_id_ = src.player_id_;
  }
  /// <summary>
  /// Uses the same loop as the other Read methods: ID 1 must be a Struct, ID 2 an I32 and ID 3 an
  /// I64.
  /// </summary>
  public virtual void Read(Thrift.Protocol.TProtocol iprot) {
    iprot.ReadStructBegin();
    while (true) {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) {
        break;
      }
      switch (field.ID) {
        case 1: {
          // Decodes into the existing info_ instance instead of a new one, so info_ must be
          // non-null here. How absent inner fields are handled is up to RelationInfo.Read.
          if (field.Type == Thrift.Protocol.TType.Struct) {
            info_.Read(iprot);
          } else {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
        }
        break;
        case 2: {
          if (field.Type == Thrift.Protocol.TType.I32) {
            scene_id_ = iprot.ReadI32();
          } else {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
        }
        break;
        case 3: {
          if (field.Type == Thrift.Protocol.TType.I64) {
            player_id_ = iprot.ReadI64();
          } else {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
        }
        break;
        default: {
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
        }
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }
  public virtual void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("FriendInviteNotify");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    // info_ is written only when non-null; the scalar fields that follow are written
    // unconditionally.
    if (this.info_ != null) {
      field.Name = "info_";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      this.info_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    field.Name = "scene_id_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.scene_id_);
    oprot.WriteFieldEnd();
    field.Name = "player_id_";
    field.Type = Thrift.Protocol.TType.I64;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(this.player_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }
  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("FriendInviteNotify(");
    __sb.Append("info_: ");
    // Guards against a null info_ so that logging does not fail on it.
    __sb.Append(this.info_== null ? "<null>" : this.info_.ToString());
    __sb.Append(",scene_id_: ");
    __sb.Append(this.scene_id_);
    __sb.Append(",player_id_: ");
    __sb.Append(this.player_id_);
    __sb.Append(")");
    return __sb.ToString();
  }
}

/// <summary>
/// Request naming a scene, the acting player and a target player. target_player_id_ travels under
/// field ID 12, not 3, so peers must use that ID.
/// </summary>
public class FriendKickRequest : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
  public int scene_id_ = 0;
  public long player_id_ = 0L;
  public long target_player_id_ = 0L;
  public FriendKickRequest() {
  }
  public FriendKickRequest(FriendKickRequest src) {
    Clone(src);
  }
  public void Clone(FriendKickRequest src) {
    scene_id_ = src.scene_id_;
    player_id_ = src.player_id_;
    target_player_id_ = src.target_player_id_;
  }
  /// <summary>
  /// Accepts IDs 1, 2 and 12. A stream that sends the target under ID 3 falls to the default skip
  /// and leaves target_player_id_ unchanged.
  /// </summary>
  public virtual void Read(Thrift.Protocol.TProtocol iprot) {
    iprot.ReadStructBegin();
    while (true) {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) {
        break;
      }
      switch (field.ID) {
        case 1: {
          if (field.Type == Thrift.Protocol.TType.I32) {
            scene_id_ = iprot.ReadI32();
          } else {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
        }
        break;
        case 2: {
          if (field.Type == Thrift.Protocol.TType.I64) {
            player_id_ = iprot.ReadI64();
          } else {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
        }
        break;
        // ID 12 matches Write. IDs 3 to 11 are not handled by this class and would be skipped.
        case 12: {
          if (field.Type == Thrift.Protocol.TType.I64) {
            target_player_id_ = iprot.ReadI64();
          } else {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
        }
        break;
        default: {
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
        }
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }
  /// <summary>
  /// Writes IDs 1, 2 and 12 in that order. All three are integers and are always emitted.
  /// </summary>
  public virtual void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("FriendKickRequest");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "scene_id_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.scene_id_);
    oprot.WriteFieldEnd();
    field.Name = "player_id_";
    field.Type = Thrift.Protocol.TType.I64;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(this.player_id_);
    oprot.WriteFieldEnd();
    field.Name = "target_player_id_";
    field.Type = Thrift.Protocol.TType.I64;
    field.ID = 12;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(this.target_player_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }
  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("FriendKickRequest(");
    __sb.Append("scene_id_: ");
    __sb.Append(this.scene_id_);
    __sb.Append(",player_id_: ");
    __sb.Append(this.player_id_);
    __sb.Append(",target_player_id_: ");
    __sb.Append(this.target_player_id_);
    __sb.Append(")");
    return __sb.ToString();
  }
}

/// <summary>
/// Reply holding a result code with the scene and player id. All three fields are plain integers,
/// so Clone is a full copy by value.
/// </summary>
public class FriendKickResponse : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
  public int result_ = 0;
  public int scene_id_ = 0;
  public long player_id_ = 0L;
  public FriendKickResponse() {
  }
  public FriendKickResponse(FriendKickResponse src) {
    Clone(src);
  }
  public void Clone(FriendKickResponse src) {
    result_ = src.result_;
    scene_id_ = src.scene_id_;
    player_id_ = src.player_id_;
  }
  public virtual void Read(Thrift.Protocol.TProtocol iprot) {
    iprot.ReadStructBegin();
    while (true) {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) {
        break;
      }
      switch (field.ID) {
        case 1: {
          if (field.Type == Thrift.Protocol.TType.I32) {
            result_ = iprot.ReadI32();
          } else {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
        }
        break;
        case 2: {
          if (field.Type == Thrift.Protocol.TType.I32) {
            scene_id_ = iprot.ReadI32();
          } else {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
        }
        break;
        case 3: {
          if (field.Type == Thrift.Protocol.TType.I64) {
            player_id_ = iprot.ReadI64();
          } else {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
        }
        break;
        default: {
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
        }
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }
  /// <summary>
  /// Always writes all three fields, so a reader gets explicit zeros rather than falling back to
  /// its own defaults.
  /// </summary>
  public virtual void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("FriendKickResponse");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "result_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.result_);
    oprot.WriteFieldEnd();
    field.Name = "scene_id_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.scene_id_);
    oprot.WriteFieldEnd();
    field.Name = "player_id_";
    field.Type = Thrift.Protocol.TType.I64;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(this.player_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }
  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("FriendKickResponse(");
    __sb.Append("result_: ");
    __sb.Append(this.result_);
    __sb.Append(",scene_id_: ");
    __sb.Append(this.scene_id_);
    __sb.Append(",player_id_: ");
    __sb.Append(this.player_id_);
    __sb.Append(")");
    return __sb.ToString();
  }
}

/// <summary>
/// Notice with the same three fields and types as FriendKickRequest, but here target_player_id_
/// uses field ID 3, so the two classes do not match on the wire for that field.
/// </summary>
public class FriendKickNotify : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
  public int scene_id_ = 0;
  public long player_id_ = 0L;
  public long target_player_id_ = 0L;
  public FriendKickNotify() {
  }
  public FriendKickNotify(FriendKickNotify src) {
    Clone(src);
  }
  public void Clone(FriendKickNotify src) {
    scene_id_ = src.scene_id_;
    player_id_ = src.player_id_;
    target_player_id_ = src.target_player_id_;
  }
  public virtual void Read(Thrift.Protocol.TProtocol iprot) {
    iprot.ReadStructBegin();
    while (true) {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) {
        break;
      }
      switch (field.ID) {
        case 1: {
          if (field.Type == Thrift.Protocol.TType.I32) {
            scene_id_ = iprot.ReadI32();
          } else {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
        }
        break;
        case 2: {
          if (field.Type == Thrift.Protocol.TType.I64) {
            player_id_ = iprot.ReadI64();
          } else {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
        }
        break;
        // The target uses ID 3 here, so a FriendKickRequest payload read by this class would have
        // its ID 12 skipped, leaving target_player_id_ at 0.
        case 3: {
          if (field.Type == Thrift.Protocol.TType.I64) {
            target_player_id_ = iprot.ReadI64();
          } else {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
        }
        break;
        default: {
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
        }
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }
  public virtual void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("FriendKickNotify");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "scene_id_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.scene_id_);
    oprot.WriteFieldEnd();
    field.Name = "player_id_";
    field.Type = Thrift.Protocol.TType.I64;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(this.player_id_);
    oprot.WriteFieldEnd();
    field.Name = "target_player_id_";
    field.Type = Thrift.Protocol.TType.I64;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(this.target_player_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }
  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("FriendKickNotify(");
    __sb.Append("scene_id_: ");
    __sb.Append(this.scene_id_);
    __sb.Append(",player_id_: ");
    __sb.Append(this.player_id_);
    __sb.Append(",target_player_id_: ");
    __sb.Append(this.target_player_id_);
    __sb.Append(")");
    return __sb.ToString();
  }
}

/// <summary>
/// Response carrying a scene id, a player id and a list of RelationListInfo entries. The list
/// starts empty and is refilled, not replaced, by Clone and Read.
/// </summary>
public class RealtionListResponse : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
  public int scene_id_ = 0;
  public long player_id_ = 0L;
  public List<RelationListInfo> relation_list_ = new List<RelationListInfo>();
  public RealtionListResponse() {
  }
  public RealtionListResponse(RealtionListResponse src) {
    Clone(src);
  }
  /// <summary>
  /// Deep-copies the list: it is cleared, sized to the source count, and each entry becomes a fresh
  /// RelationListInfo cloned from the source, so later edits to src entries do not reach this
  /// instance.
  /// </summary>
  public void Clone(RealtionListResponse src) {
    scene_id_ = src.scene_id_;
    player_id_ = src.player_id_;
    relation_list_.Clear();
    // Presizing to the count avoids regrowth while adding. For example, a source of 5 entries
    // gives capacity 5, and the five Add calls then need no reallocation.
    relation_list_.Capacity = src.relation_list_.Count;
    for( int _i19 = 0; _i19 < src.relation_list_.Count; ++_i19) {
      RelationListInfo _value20 = new RelationListInfo();
      _value20.Clone(src.relation_list_[_i19]);
      relation_list_.Add(_value20);
    }
  }
  public virtual void Read(Thrift.Protocol.TProtocol iprot) {
    iprot.ReadStructBegin();
    while (true) {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) {
        break;
      }
      switch (field.ID) {
        case 1: {
          if (field.Type == Thrift.Protocol.TType.I32) {
            scene_id_ = iprot.ReadI32();
          } else {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
        }
        break;
        case 2: {
          if (field.Type == Thrift.Protocol.TType.I64) {
            player_id_ = iprot.ReadI64();
          } else {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
        }
        break;
        case 3: {
          if (field.Type == Thrift.Protocol.TType.List) {
            {
              // Clearing first makes the list hold only the decoded entries; without it, a second
              // Read on the same instance would append to the old ones.
              relation_list_.Clear();
              Thrift.Protocol.TList _list21 = iprot.ReadListBegin();
              // Capacity follows the count in the list header. For example, a header of 3 reserves
              // 3 slots, and the loop then reads exactly 3 elements.
              relation_list_.Capacity = _list21.Count;
              for( int _i22 = 0; _i22 < _list21.Count; ++_i22) {
                RelationListInfo _elem23;
                _elem23 = new RelationListInfo();
                // Each element gets a fresh object, so entries never share state with one another.
                _elem23.Read(iprot);
                relation_list_.Add(_elem23);
              }
              iprot.ReadListEnd();
            }
          } else {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
        }
        break;
        default: {
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
        }
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }
  /// <summary>
  /// Writes the two scalars first and then the list under ID 3.
  /// </summary>
  public virtual void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RealtionListResponse");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "scene_id_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.scene_id_);
    oprot.WriteFieldEnd();
    field.Name = "player_id_";
    field.Type = Thrift.Protocol.TType.I64;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(this.player_id_);
    oprot.WriteFieldEnd();
    // The list is written only when non-null. An empty list still writes its header with a count
    // of 0, which a reader decodes as an empty list.
    if (this.relation_list_ != null) {
      field.Name = "relation_list_";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      {
        // The header declares Struct elements and the current count, which the reader uses to size
        // its loop. The list must not change during this foreach, or enumeration throws.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, this.relation_list_.Count));
        foreach (RelationListInfo _iter24 in this.relation_list_) {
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
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("RealtionListResponse(");
    __sb.Append("scene_id_: ");
    __sb.Append(this.scene_id_);
    __sb.Append(",player_id_: ");
    __sb.Append(this.player_id_);
    __sb.Append(",relation_list_: ");
    __sb.Append(this.relation_list_);
    __sb.Append(")");
    return __sb.ToString();
  }
}

/// <summary>
/// Notice with a scene id, a player id and one nested RelationListInfo, which starts as an empty
/// instance.
/// </summary>
public class RealtionLoginNotify : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
  public int scene_id_ = 0;
  public long player_id_ = 0L;
  public RelationListInfo relation_player_info_ = new RelationListInfo();
  public RealtionLoginNotify() {
  }
  public RealtionLoginNotify(RealtionLoginNotify src) {
    Clone(src);
  }
  public void Clone(RealtionLoginNotify src) {
    scene_id_ = src.scene_id_;
    player_id_ = src.player_id_;
    // Clones into the existing nested object, which keeps it separate from the one in src.
    relation_player_info_.Clone(src.relation_player_info_);
  }
  public virtual void Read(Thrift.Protocol.TProtocol iprot) {
    iprot.ReadStructBegin();
    while (true) {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) {
        break;
      }
      switch (field.ID) {
        case 1: {
          if (field.Type == Thrift.Protocol.TType.I32) {
            scene_id_ = iprot.ReadI32();
          } else {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
        }
        break;
        case 2: {
          if (field.Type == Thrift.Protocol.TType.I64) {
            player_id_ = iprot.ReadI64();
          } else {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
        }
        break;
        case 3: {
          if (field.Type == Thrift.Protocol.TType.Struct) {
            // Decodes in place into relation_player_info_, which must be non-null.
            relation_player_info_.Read(iprot);
          } else {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
        }
        break;
        default: {
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
        }
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }
  public virtual void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RealtionLoginNotify");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "scene_id_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.scene_id_);
    oprot.WriteFieldEnd();
    field.Name = "player_id_";
    field.Type = Thrift.Protocol.TType.I64;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(this.player_id_);
    oprot.WriteFieldEnd();
    // The nested struct is written only when non-null, as ID 3 after the two scalar fields.
    if (this.relation_player_info_ != null) {
      field.Name = "relation_player_info_";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      this.relation_player_info_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }
  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("RealtionLoginNotify(");
    __sb.Append("scene_id_: ");
    __sb.Append(this.scene_id_);
    __sb.Append(",player_id_: ");
    __sb.Append(this.player_id_);
    __sb.Append(",relation_player_info_: ");
    __sb.Append(this.relation_player_info_== null ? "<null>" : this.relation_player_info_.ToString());
    __sb.Append(")");
    return __sb.ToString();
  }
}

/// <summary>
/// Notice with a scene id, a player id, the id of the related player and a one-byte group_type_.
/// </summary>
public class RealtionLogoutNotify : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
  public int scene_id_ = 0;
  public long player_id_ = 0L;
  public long relation_player_id_ = 0L;
  /// <summary>
  /// Carried on the wire as a Thrift Byte in a signed byte, so values range from -128 to 127.
  /// </summary>
  public sbyte group_type_ = (sbyte)0;
  public RealtionLogoutNotify() {
  }
  public RealtionLogoutNotify(RealtionLogoutNotify src) {
    Clone(src);
  }
  public void Clone(RealtionLogoutNotify src) {
    scene_id_ = src.scene_id_;
    player_id_ = src.player_id_;
    relation_player_id_ = src.relation_player_id_;
    group_type_ = src.group_type_;
  }
  public virtual void Read(Thrift.Protocol.TProtocol iprot) {
    iprot.ReadStructBegin();
    while (true) {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) {
        break;
      }
      switch (field.ID) {
        case 1: {
          if (field.Type == Thrift.Protocol.TType.I32) {
            scene_id_ = iprot.ReadI32();
          } else {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
        }
        break;
        case 2: {
          if (field.Type == Thrift.Protocol.TType.I64) {
            player_id_ = iprot.ReadI64();
          } else {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
        }
        break;
        case 3: {
          if (field.Type == Thrift.Protocol.TType.I64) {
            relation_player_id_ = iprot.ReadI64();
          } else {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
        }
        break;
        case 4: {
          // Only a Byte-typed field fills group_type_. An I32 sent under ID 4 would be skipped,
          // and the field would keep 0 or its earlier value.
          if (field.Type == Thrift.Protocol.TType.Byte) {
            group_type_ = iprot.ReadByte();
          } else {
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
        }
        break;
        default: {
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
        }
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }
  /// <summary>
  /// Writes all four fields in ID order, with group_type_ as a single byte.
  /// </summary>
  public virtual void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("RealtionLogoutNotify");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "scene_id_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.scene_id_);
    oprot.WriteFieldEnd();
    field.Name = "player_id_";
    field.Type = Thrift.Protocol.TType.I64;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(this.player_id_);
    oprot.WriteFieldEnd();
    field.Name = "relation_player_id_";
    field.Type = Thrift.Protocol.TType.I64;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(this.relation_player_id_);
    oprot.WriteFieldEnd();
    field.Name = "group_type_";
    field.Type = Thrift.Protocol.TType.Byte;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(this.group_type_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }
  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("RealtionLogoutNotify(");
    __sb.Append("scene_id_: ");
    __sb.Append(this.scene_id_);
    __sb.Append(",player_id_: ");
    __sb.Append(this.player_id_);
    __sb.Append(",relation_player_id_: ");
    __sb.Append(this.relation_player_id_);
    __sb.Append(",group_type_: ");
    // group_type_ prints as its signed numeric value, for example -1 rather than 255.
    __sb.Append(this.group_type_);
    __sb.Append(")");
    return __sb.ToString();
  }
}
