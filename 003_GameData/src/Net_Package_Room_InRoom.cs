/// <summary>
/// Defines Thrift message structs for room traffic: leaving, closing and creating rooms, and saving
/// a player's full data. Each struct has a field-by-field Write, a tolerant Read, a Clone copy and
/// a ToString for logs. Write emits fields in ascending ID order and ends with a Stop marker. Read
/// loops over whatever fields arrive, matches each by numeric ID and wire type, and skips anything
/// it does not expect. Read never resets fields first, so a field missing from the input keeps its
/// previous value, and nested structs and id lists are filled in place into the instances created
/// by the field initializers.
/// </summary>
public class ScenePlayerLeaveRoom : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    /// <summary>
    /// Wire field 1, type I32. On a fresh instance it stays 0 when the sender omits it, so a
    /// received 0 cannot be told apart from an absent value.
    /// </summary>
    public int room_id_ = 0;
    public long player_id_ = 0L;
    /// <summary>
    /// Leaves both ids at 0; a caller fills them directly or through Read.
    /// </summary>
    public ScenePlayerLeaveRoom() {
    }
    /// <summary>
    /// Copies through Clone, which dereferences src at once, so passing null throws
    /// NullReferenceException.
    /// </summary>
    public ScenePlayerLeaveRoom(ScenePlayerLeaveRoom src) {
        Clone(src);
    }
    /// <summary>
    /// Both fields are value types, so plain assignment leaves this instance independent of src
    /// afterwards.
    /// </summary>
    public void Clone(ScenePlayerLeaveRoom src) {
        room_id_ = src.room_id_;
        player_id_ = src.player_id_;
    }
    /// <summary>
    /// Reads fields until the Stop marker. A field is stored only when both its ID and its wire
    /// type match. For example, a field 1 sent as I64 is skipped and room_id_ keeps its prior value
    /// instead of raising an error. Unknown IDs are skipped the same way, so a sender with extra
    /// fields still decodes.
    /// </summary>
    public virtual void Read(Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true) {
            Thrift.Protocol.TField field = iprot.ReadFieldBegin();
            // Stop is the terminator that WriteFieldStop emits; it is the only exit from this
            // loop.
            if (field.Type == Thrift.Protocol.TType.Stop) {
                break;
            }
            // Dispatch uses the field ID only and ignores the field name on the wire. Renaming a
            // field in Write does not affect decoding, but renumbering it does.
            switch (field.ID) {
                case 1:
                if (field.Type == Thrift.Protocol.TType.I32) {
                    room_id_ = iprot.ReadI32();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
                case 2:
                if (field.Type == Thrift.Protocol.TType.I64) {
                    player_id_ = iprot.ReadI64();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
                // Skip consumes the whole value of an unrecognized field, including nested structs
                // or lists, so the next ReadFieldBegin lands on a field header.
                default:
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                break;
            }
            // Runs for every field, skipped ones included, so the protocol's field framing stays
            // in step.
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }
    /// <summary>
    /// Writes both fields unconditionally in ID order, so a zero id still goes on the wire. The
    /// struct and field names travel only with protocols that encode them; Read matches on ID and
    /// type alone.
    /// </summary>
    public virtual void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct structDesc = new Thrift.Protocol.TStruct("ScenePlayerLeaveRoom");
        oprot.WriteStructBegin(structDesc);
        Thrift.Protocol.TField field;
        // One TField value is reused. Name, Type and ID are all reassigned before each
        // WriteFieldBegin, so nothing carries over from the previous field.
        field = default(Thrift.Protocol.TField);
        field.Name = "room_id_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(room_id_);
        oprot.WriteFieldEnd();
        field.Name = "player_id_";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(player_id_);
        oprot.WriteFieldEnd();
        // This Stop marker is what ends the reader's field loop for this struct.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
    /// <summary>
    /// Produces text such as ScenePlayerLeaveRoom(room_id_: 5,player_id_: 1001) for logging.
    /// </summary>
    public override string ToString() {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("ScenePlayerLeaveRoom(");
        sb.Append("room_id_: ");
        sb.Append(room_id_);
        sb.Append(",player_id_: ");
        sb.Append(player_id_);
        sb.Append(")");
        return sb.ToString();
    }
}
/// <summary>
/// Reply to a leave request, carrying a short result code plus the room and player ids. Its IDs
/// differ from ScenePlayerLeaveRoom: result_ takes ID 1 and the ids move to 2 and 3. Decoding a
/// ScenePlayerLeaveRoom payload with this class matches nothing. Field 1 arrives as I32 where I16
/// is expected, and field 2 arrives as I64 where I32 is expected. Both are skipped and all three
/// fields stay 0.
/// </summary>
public class ScenePlayerLeaveRoomRsp : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    /// <summary>
    /// Sent with wire type I16; what each value means is decided outside this struct.
    /// </summary>
    public short result_ = 0;
    public int room_id_ = 0;
    public long player_id_ = 0L;
    public ScenePlayerLeaveRoomRsp() {
    }
    public ScenePlayerLeaveRoomRsp(ScenePlayerLeaveRoomRsp src) {
        Clone(src);
    }
    public void Clone(ScenePlayerLeaveRoomRsp src) {
        result_ = src.result_;
        room_id_ = src.room_id_;
        player_id_ = src.player_id_;
    }
    /// <summary>
    /// Same tolerant loop as the request: fields of the wrong type or with unknown IDs are skipped,
    /// and fields not sent keep their current values. Reusing one instance across replies can
    /// therefore carry old values forward.
    /// </summary>
    public virtual void Read(Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true) {
            Thrift.Protocol.TField field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) {
                break;
            }
            switch (field.ID) {
                case 1:
                if (field.Type == Thrift.Protocol.TType.I16) {
                    result_ = iprot.ReadI16();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
                case 2:
                if (field.Type == Thrift.Protocol.TType.I32) {
                    room_id_ = iprot.ReadI32();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
                case 3:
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
    /// <summary>
    /// All three scalars are written on every call, in ID order 1, 2, 3, followed by Stop.
    /// </summary>
    public virtual void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct structDesc = new Thrift.Protocol.TStruct("ScenePlayerLeaveRoomRsp");
        oprot.WriteStructBegin(structDesc);
        Thrift.Protocol.TField field;
        field = default(Thrift.Protocol.TField);
        field.Name = "result_";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(result_);
        oprot.WriteFieldEnd();
        field.Name = "room_id_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(room_id_);
        oprot.WriteFieldEnd();
        field.Name = "player_id_";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(player_id_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
    public override string ToString() {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("ScenePlayerLeaveRoomRsp(");
        sb.Append("result_: ");
        sb.Append(result_);
        sb.Append(",room_id_: ");
        sb.Append(room_id_);
        sb.Append(",player_id_: ");
        sb.Append(player_id_);
        sb.Append(")");
        return sb.ToString();
    }
}
/// <summary>
/// Wraps one SceneFullPlayerInfo as field 1. Only that field is recognized when reading; every
/// other field is skipped.
/// </summary>
public class ScenePlayerLeaveRoomScene : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    /// <summary>
    /// Created eagerly because Read and Clone fill this instance in place instead of allocating
    /// one. If it is set to null, Read and Clone throw when they reach it, while Write simply omits
    /// field 1.
    /// </summary>
    public SceneFullPlayerInfo scene_player_info_ = new SceneFullPlayerInfo();
    public ScenePlayerLeaveRoomScene() {
    }
    public ScenePlayerLeaveRoomScene(ScenePlayerLeaveRoomScene src) {
        Clone(src);
    }
    public void Clone(ScenePlayerLeaveRoomScene src) {
        // Delegates to SceneFullPlayerInfo.Clone, so how deep the copy goes is decided there; the
        // reference held here does not change.
        scene_player_info_.Clone(src.scene_player_info_);
    }
    public virtual void Read(Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true) {
            Thrift.Protocol.TField field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) {
                break;
            }
            switch (field.ID) {
                case 1:
                if (field.Type == Thrift.Protocol.TType.Struct) {
                    // Decodes into the existing object rather than a new one, so what happens to
                    // its earlier contents is up to SceneFullPlayerInfo.Read.
                    scene_player_info_.Read(iprot);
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
        Thrift.Protocol.TStruct structDesc = new Thrift.Protocol.TStruct("ScenePlayerLeaveRoomScene");
        oprot.WriteStructBegin(structDesc);
        Thrift.Protocol.TField field;
        field = default(Thrift.Protocol.TField);
        // With a null nested struct, field 1 is left out of the output, and a reader keeps
        // whatever its own instance already holds.
        if (scene_player_info_ != null) {
            field.Name = "scene_player_info_";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            scene_player_info_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
    public override string ToString() {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("ScenePlayerLeaveRoomScene(");
        sb.Append("scene_player_info_: ");
        // Prints <null> instead of throwing when the nested struct has been cleared.
        sb.Append(scene_player_info_ != null ? scene_player_info_.ToString() : "<null>");
        sb.Append(")");
        return sb.ToString();
    }
}
/// <summary>
/// Close request with the same layout as ScenePlayerLeaveRoom: room id as I32 at ID 1 and player id
/// as I64 at ID 2. Read never checks the struct name, so under a protocol that does not encode
/// names the two payloads cannot be told apart.
/// </summary>
public class ScenePlayerCloseRoom : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    public int room_id_ = 0;
    public long player_id_ = 0L;
    public ScenePlayerCloseRoom() {
    }
    public ScenePlayerCloseRoom(ScenePlayerCloseRoom src) {
        Clone(src);
    }
    public void Clone(ScenePlayerCloseRoom src) {
        room_id_ = src.room_id_;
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
                case 1:
                if (field.Type == Thrift.Protocol.TType.I32) {
                    room_id_ = iprot.ReadI32();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
                case 2:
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
    /// <summary>
    /// Emits field 1, then field 2, then Stop. Read dispatches by ID, so it would decode the two
    /// fields in either order.
    /// </summary>
    public virtual void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct structDesc = new Thrift.Protocol.TStruct("ScenePlayerCloseRoom");
        oprot.WriteStructBegin(structDesc);
        Thrift.Protocol.TField field;
        field = default(Thrift.Protocol.TField);
        field.Name = "room_id_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(room_id_);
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
    public override string ToString() {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("ScenePlayerCloseRoom(");
        sb.Append("room_id_: ");
        sb.Append(room_id_);
        sb.Append(",player_id_: ");
        sb.Append(player_id_);
        sb.Append(")");
        return sb.ToString();
    }
}
/// <summary>
/// Carries a FullPlayerInfo as field 1 plus a one-byte flag as field 2.
/// </summary>
public class SceneSaveFullPlayerData : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    /// <summary>
    /// Written under the name player_info with ID 1; Read keys only on the ID, so the name has no
    /// effect on decoding.
    /// </summary>
    public FullPlayerInfo player_info = new FullPlayerInfo();
    /// <summary>
    /// Sent as a signed byte. Read accepts it only when the wire type is Byte; otherwise the flag
    /// keeps its current value, which is 0 on a new instance.
    /// </summary>
    public sbyte need_save_to_db_ = 0;
    public SceneSaveFullPlayerData() {
    }
    public SceneSaveFullPlayerData(SceneSaveFullPlayerData src) {
        Clone(src);
    }
    public void Clone(SceneSaveFullPlayerData src) {
        // The nested copy goes through FullPlayerInfo.Clone into the existing instance, then the
        // flag is copied by value.
        player_info.Clone(src.player_info);
        need_save_to_db_ = src.need_save_to_db_;
    }
    /// <summary>
    /// Field 1 must arrive as Struct and field 2 as Byte. A mismatch in either is skipped without
    /// error and the earlier value stays.
    /// </summary>
    public virtual void Read(Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true) {
            Thrift.Protocol.TField field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) {
                break;
            }
            switch (field.ID) {
                case 1:
                if (field.Type == Thrift.Protocol.TType.Struct) {
                    player_info.Read(iprot);
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
                case 2:
                if (field.Type == Thrift.Protocol.TType.Byte) {
                    need_save_to_db_ = iprot.ReadByte();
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
        Thrift.Protocol.TStruct structDesc = new Thrift.Protocol.TStruct("SceneSaveFullPlayerData");
        oprot.WriteStructBegin(structDesc);
        Thrift.Protocol.TField field;
        field = default(Thrift.Protocol.TField);
        // Only the struct field is guarded. The flag has no null state and is always written, so a
        // message without player_info still carries field 2.
        if (player_info != null) {
            field.Name = "player_info";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            player_info.Write(oprot);
            oprot.WriteFieldEnd();
        }
        field.Name = "need_save_to_db_";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(need_save_to_db_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
    public override string ToString() {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("SceneSaveFullPlayerData(");
        sb.Append("player_info: ");
        sb.Append(player_info != null ? player_info.ToString() : "<null>");
        sb.Append(",need_save_to_db_: ");
        sb.Append(need_save_to_db_);
        sb.Append(")");
        return sb.ToString();
    }
}
/// <summary>
/// Another room and player id pair with the leave and close layout: I32 at ID 1 and I64 at ID 2.
/// </summary>
public class SceneSyncPlayerLeaveRoom : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    public int room_id_ = 0;
    public long player_id_ = 0L;
    public SceneSyncPlayerLeaveRoom() {
    }
    public SceneSyncPlayerLeaveRoom(SceneSyncPlayerLeaveRoom src) {
        Clone(src);
    }
    public void Clone(SceneSyncPlayerLeaveRoom src) {
        room_id_ = src.room_id_;
        player_id_ = src.player_id_;
    }
    /// <summary>
    /// Decodes the pair exactly as ScenePlayerLeaveRoom.Read does and ignores the struct name.
    /// </summary>
    public virtual void Read(Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true) {
            Thrift.Protocol.TField field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) {
                break;
            }
            switch (field.ID) {
                case 1:
                if (field.Type == Thrift.Protocol.TType.I32) {
                    room_id_ = iprot.ReadI32();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
                case 2:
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
        Thrift.Protocol.TStruct structDesc = new Thrift.Protocol.TStruct("SceneSyncPlayerLeaveRoom");
        oprot.WriteStructBegin(structDesc);
        Thrift.Protocol.TField field;
        field = default(Thrift.Protocol.TField);
        field.Name = "room_id_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(room_id_);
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
    public override string ToString() {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("SceneSyncPlayerLeaveRoom(");
        sb.Append("room_id_: ");
        sb.Append(room_id_);
        sb.Append(",player_id_: ");
        sb.Append(player_id_);
        sb.Append(")");
        return sb.ToString();
    }
}
/// <summary>
/// Room creation message: a RoomInfo in field 1 and the ids of entered players as an I64 list in
/// field 2.
/// </summary>
public class SceneCreateRoom : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    public RoomInfo room_info_ = new RoomInfo();
    /// <summary>
    /// Order is preserved through Write, Read and Clone, and duplicates are kept, because no step
    /// here filters the ids.
    /// </summary>
    public System.Collections.Generic.List<long> entered_playerids_ = new System.Collections.Generic.List<long>();
    public SceneCreateRoom() {
    }
    public SceneCreateRoom(SceneCreateRoom src) {
        Clone(src);
    }
    /// <summary>
    /// The list is cleared before copying, so calling Clone on a populated instance replaces its
    /// ids rather than appending to them. A null list in src makes the Count access throw.
    /// </summary>
    public void Clone(SceneCreateRoom src) {
        room_info_.Clone(src.room_info_);
        entered_playerids_.Clear();
        // Sizing capacity to the source count lets the following Adds run without regrowth. For
        // example, 3 ids give capacity 3 and exactly three Adds.
        entered_playerids_.Capacity = src.entered_playerids_.Count;
        for (int i = 0; i < src.entered_playerids_.Count; i++) {
            long playerId = 0L;
            playerId = src.entered_playerids_[i];
            entered_playerids_.Add(playerId);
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
                case 1:
                if (field.Type == Thrift.Protocol.TType.Struct) {
                    room_info_.Read(iprot);
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
                case 2:
                // The list is cleared only when field 2 actually arrives as a List. If the field
                // is absent or has another type, ids from earlier contents survive.
                if (field.Type == Thrift.Protocol.TType.List) {
                    entered_playerids_.Clear();
                    Thrift.Protocol.TList list = iprot.ReadListBegin();
                    // Capacity comes from the count in the list header, which is read before any
                    // element.
                    entered_playerids_.Capacity = list.Count;
                    // The loop reads exactly list.Count I64 values. A count of 0 yields an empty
                    // list, and ReadListEnd follows at once.
                    for (int i = 0; i < list.Count; i++) {
                        long playerId = 0L;
                        playerId = iprot.ReadI64();
                        entered_playerids_.Add(playerId);
                    }
                    iprot.ReadListEnd();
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
        Thrift.Protocol.TStruct structDesc = new Thrift.Protocol.TStruct("SceneCreateRoom");
        oprot.WriteStructBegin(structDesc);
        Thrift.Protocol.TField field;
        field = default(Thrift.Protocol.TField);
        if (room_info_ != null) {
            field.Name = "room_info_";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            room_info_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        // Sends the list header with element type I64 and the current count, then each id. An
        // empty list still produces field 2 with count 0, which makes the reader clear its copy.
        if (entered_playerids_ != null) {
            field.Name = "entered_playerids_";
            field.Type = Thrift.Protocol.TType.List;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I64, entered_playerids_.Count));
            for (int i = 0; i < entered_playerids_.Count; i++) {
                oprot.WriteI64(entered_playerids_[i]);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
    public override string ToString() {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("SceneCreateRoom(");
        sb.Append("room_info_: ");
        sb.Append(room_info_ != null ? room_info_.ToString() : "<null>");
        sb.Append(",entered_playerids_: ");
        // Appending the list uses List<long>.ToString, which returns the type name, so the ids
        // themselves do not appear in this text.
        sb.Append(entered_playerids_);
        sb.Append(")");
        return sb.ToString();
    }
}
/// <summary>
/// Same layout as SceneCreateRoom except that field 1 holds an ActivityRoomInfo, which is filled
/// and copied through that type's own Read and Clone.
/// </summary>
public class SceneActivityCreateRoom : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    public ActivityRoomInfo room_info_ = new ActivityRoomInfo();
    public System.Collections.Generic.List<long> entered_playerids_ = new System.Collections.Generic.List<long>();
    public SceneActivityCreateRoom() {
    }
    public SceneActivityCreateRoom(SceneActivityCreateRoom src) {
        Clone(src);
    }
    public void Clone(SceneActivityCreateRoom src) {
        room_info_.Clone(src.room_info_);
        entered_playerids_.Clear();
        entered_playerids_.Capacity = src.entered_playerids_.Count;
        for (int i = 0; i < src.entered_playerids_.Count; i++) {
            long playerId = 0L;
            playerId = src.entered_playerids_[i];
            entered_playerids_.Add(playerId);
        }
    }
    /// <summary>
    /// Field 1 is handed to ActivityRoomInfo.Read and field 2 rebuilds the id list; anything else
    /// is skipped.
    /// </summary>
    public virtual void Read(Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true) {
            Thrift.Protocol.TField field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) {
                break;
            }
            switch (field.ID) {
                case 1:
                if (field.Type == Thrift.Protocol.TType.Struct) {
                    room_info_.Read(iprot);
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
                case 2:
                // As in SceneCreateRoom, the old ids are dropped only once a List-typed field 2 is
                // seen.
                if (field.Type == Thrift.Protocol.TType.List) {
                    entered_playerids_.Clear();
                    Thrift.Protocol.TList list = iprot.ReadListBegin();
                    entered_playerids_.Capacity = list.Count;
                    for (int i = 0; i < list.Count; i++) {
                        long playerId = 0L;
                        playerId = iprot.ReadI64();
                        entered_playerids_.Add(playerId);
                    }
                    iprot.ReadListEnd();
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
        Thrift.Protocol.TStruct structDesc = new Thrift.Protocol.TStruct("SceneActivityCreateRoom");
        oprot.WriteStructBegin(structDesc);
        Thrift.Protocol.TField field;
        field = default(Thrift.Protocol.TField);
        if (room_info_ != null) {
            field.Name = "room_info_";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            room_info_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        if (entered_playerids_ != null) {
            field.Name = "entered_playerids_";
            field.Type = Thrift.Protocol.TType.List;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I64, entered_playerids_.Count));
            for (int i = 0; i < entered_playerids_.Count; i++) {
                oprot.WriteI64(entered_playerids_[i]);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
    public override string ToString() {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("SceneActivityCreateRoom(");
        sb.Append("room_info_: ");
        sb.Append(room_info_ != null ? room_info_.ToString() : "<null>");
        sb.Append(",entered_playerids_: ");
        // Shows the list's type name rather than its ids, as in SceneCreateRoom.
        sb.Append(entered_playerids_);
        sb.Append(")");
        return sb.ToString();
    }
}
/// <summary>
/// Same shape again, with a HegemonyRoomInfo in field 1. The player-id list handling matches the
/// other create messages line for line.
/// </summary>
public class SceneHegemonyCreateRoom : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    public HegemonyRoomInfo room_info_ = new HegemonyRoomInfo();
    public System.Collections.Generic.List<long> entered_playerids_ = new System.Collections.Generic.List<long>();
    public SceneHegemonyCreateRoom() {
    }
    public SceneHegemonyCreateRoom(SceneHegemonyCreateRoom src) {
        Clone(src);
    }
    public void Clone(SceneHegemonyCreateRoom src) {
        room_info_.Clone(src.room_info_);
        entered_playerids_.Clear();
        entered_playerids_.Capacity = src.entered_playerids_.Count;
        for (int i = 0; i < src.entered_playerids_.Count; i++) {
            long playerId = 0L;
            playerId = src.entered_playerids_[i];
            entered_playerids_.Add(playerId);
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
                case 1:
                if (field.Type == Thrift.Protocol.TType.Struct) {
                    room_info_.Read(iprot);
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
                case 2:
                // Old ids are discarded only when field 2 arrives as a List; any other arrival
                // keeps them.
                if (field.Type == Thrift.Protocol.TType.List) {
                    entered_playerids_.Clear();
                    Thrift.Protocol.TList list = iprot.ReadListBegin();
                    entered_playerids_.Capacity = list.Count;
                    for (int i = 0; i < list.Count; i++) {
                        long playerId = 0L;
                        playerId = iprot.ReadI64();
                        entered_playerids_.Add(playerId);
                    }
                    iprot.ReadListEnd();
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
        Thrift.Protocol.TStruct structDesc = new Thrift.Protocol.TStruct("SceneHegemonyCreateRoom");
        oprot.WriteStructBegin(structDesc);
        Thrift.Protocol.TField field;
        field = default(Thrift.Protocol.TField);
        if (room_info_ != null) {
            field.Name = "room_info_";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            room_info_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        if (entered_playerids_ != null) {
            field.Name = "entered_playerids_";
            field.Type = Thrift.Protocol.TType.List;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I64, entered_playerids_.Count));
            for (int i = 0; i < entered_playerids_.Count; i++) {
                oprot.WriteI64(entered_playerids_[i]);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
    public override string ToString() {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("SceneHegemonyCreateRoom(");
        sb.Append("room_info_: ");
        sb.Append(room_info_ != null ? room_info_.ToString() : "<null>");
        sb.Append(",entered_playerids_: ");
        sb.Append(entered_playerids_);
        sb.Append(")");
        return sb.ToString();
    }
}
/// <summary>
/// Create reply with the result code at ID 1, the room id at ID 2 and the entered player ids at ID
/// 3. Here the list sits at field 3, unlike the create requests. A request's list at field 2 would
/// fail the I32 check for room_id_ and be skipped if decoded with this class.
/// </summary>
public class SceneCreateRoomRsp : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    public short result_ = 0;
    public int room_id_ = 0;
    public System.Collections.Generic.List<long> entered_playerids_ = new System.Collections.Generic.List<long>();
    public SceneCreateRoomRsp() {
    }
    public SceneCreateRoomRsp(SceneCreateRoomRsp src) {
        Clone(src);
    }
    public void Clone(SceneCreateRoomRsp src) {
        result_ = src.result_;
        room_id_ = src.room_id_;
        // Scalars are copied first, then the list is rebuilt from empty so stale ids are not kept.
        entered_playerids_.Clear();
        entered_playerids_.Capacity = src.entered_playerids_.Count;
        for (int i = 0; i < src.entered_playerids_.Count; i++) {
            long playerId = 0L;
            playerId = src.entered_playerids_[i];
            entered_playerids_.Add(playerId);
        }
    }
    /// <summary>
    /// Recognizes I16 at ID 1, I32 at ID 2 and a List at ID 3. The list branch clears the old ids
    /// only when field 3 arrives as a List.
    /// </summary>
    public virtual void Read(Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true) {
            Thrift.Protocol.TField field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) {
                break;
            }
            switch (field.ID) {
                case 1:
                if (field.Type == Thrift.Protocol.TType.I16) {
                    result_ = iprot.ReadI16();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
                case 2:
                if (field.Type == Thrift.Protocol.TType.I32) {
                    room_id_ = iprot.ReadI32();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
                case 3:
                if (field.Type == Thrift.Protocol.TType.List) {
                    entered_playerids_.Clear();
                    Thrift.Protocol.TList list = iprot.ReadListBegin();
                    entered_playerids_.Capacity = list.Count;
                    for (int i = 0; i < list.Count; i++) {
                        long playerId = 0L;
                        playerId = iprot.ReadI64();
                        entered_playerids_.Add(playerId);
                    }
                    iprot.ReadListEnd();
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
        Thrift.Protocol.TStruct structDesc = new Thrift.Protocol.TStruct("SceneCreateRoomRsp");
        oprot.WriteStructBegin(structDesc);
        Thrift.Protocol.TField field;
        field = default(Thrift.Protocol.TField);
        field.Name = "result_";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(result_);
        oprot.WriteFieldEnd();
        field.Name = "room_id_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(room_id_);
        oprot.WriteFieldEnd();
        // Scalars are always written, while the list is written only when non-null; with a null
        // list the reader keeps its previous ids.
        if (entered_playerids_ != null) {
            field.Name = "entered_playerids_";
            field.Type = Thrift.Protocol.TType.List;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I64, entered_playerids_.Count));
            for (int i = 0; i < entered_playerids_.Count; i++) {
                oprot.WriteI64(entered_playerids_[i]);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
    public override string ToString() {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("SceneCreateRoomRsp(");
        sb.Append("result_: ");
        sb.Append(result_);
        sb.Append(",room_id_: ");
        sb.Append(room_id_);
        sb.Append(",entered_playerids_: ");
        // Shows the list's type name, not its ids, for the same reason as in SceneCreateRoom.
        sb.Append(entered_playerids_);
        sb.Append(")");
        return sb.ToString();
    }
}
