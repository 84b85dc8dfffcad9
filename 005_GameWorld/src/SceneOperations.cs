// Scene operations that the buff and bullet senders and handlers of this part use and no file
// holds, written as the generated Operation* classes of GameData are.
/// <summary>
/// Buff attach operation: the buff, its level and layer count, who added it, and the events it ran.
/// </summary>
public class OperationBuffAttach : SceneOperationBase, Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    /// <summary>
    /// buff_id_ travels as a 16-bit field under id 1; a stream without it, or with id 1 under
    /// another type, leaves whatever value the field held before Read.
    /// </summary>
    public short buff_id_ = 0;
    public int level_ = 0;
    public int attach_layer_count_ = 0;
    /// <summary>
    /// adder_ is created with the object, so Read fills this instance in place and Write can call
    /// adder_.Write without a null check unless a caller replaces it with null.
    /// </summary>
    public BaseObjectInfo adder_ = new BaseObjectInfo();
    /// <summary>
    /// events_data_ goes out as a Thrift binary, which the protocol carries under the String type;
    /// Read loads it with a new array and Write sends the span it holds.
    /// </summary>
    public Thrift.Transport.TBinaryData events_data_ = new Thrift.Transport.TBinaryData();
    /// <summary>
    /// Read takes the base operation's fields first and then this struct's own, so it has to stay
    /// in step with Write, which writes the base fields in the same place.
    /// </summary>
    public override void Read(Thrift.Protocol.TProtocol iprot) {
        base.Read(iprot);
        iprot.ReadStructBegin();
        // Fields arrive one at a time until the Stop marker that Write ends with; the order of ids
        // in the stream doesn't matter, since each id is matched in the switch below.
        while (true) {
            Thrift.Protocol.TField field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) {
                break;
            }
            switch (field.ID) {
            case 1:
                // The wire type is checked before reading: if field 1 comes as I32, it is skipped
                // whole and buff_id_ keeps its value, so the reader stays aligned on the next
                // field.
                if (field.Type == Thrift.Protocol.TType.I16) {
                    buff_id_ = iprot.ReadI16();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 2:
                if (field.Type == Thrift.Protocol.TType.I32) {
                    // level_ and attach_layer_count_ are both 32-bit and told apart only by id, 2
                    // and 3; swapping the ids on one side would swap the values on the other.
                    level_ = iprot.ReadI32();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 3:
                if (field.Type == Thrift.Protocol.TType.I32) {
                    attach_layer_count_ = iprot.ReadI32();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 4:
                if (field.Type == Thrift.Protocol.TType.Struct) {
                    // adder_ reads its own nested struct, from its StructBegin to its Stop, before
                    // control comes back to this loop.
                    adder_.Read(iprot);
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 5:
                if (field.Type == Thrift.Protocol.TType.String) {
                    // ReadBinary returns the field's bytes as one array; Reset is handed all of
                    // it, from offset 0 for its full length.
                    byte[] data = iprot.ReadBinary();
                    events_data_.Reset(data, 0, data.Length);
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            // An id this class doesn't know, such as 6, is skipped by its type, so extra fields
            // from the sender don't stop the read.
            default:
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                break;
            }
            // ReadFieldEnd closes every field, the skipped ones too, before the next
            // ReadFieldBegin.
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }
    /// <summary>
    /// Write mirrors Read: base fields first, then ids 1 to 5 in order, then the Stop marker.
    /// </summary>
    public override void Write(Thrift.Protocol.TProtocol oprot) {
        base.Write(oprot);
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("OperationBuffAttach");
        oprot.WriteStructBegin(struc);
        // One TField is reused; its Name, Type and ID are set again before each field is begun. ID
        // and Type must match the matching case in Read, or the reader skips the value.
        Thrift.Protocol.TField field = default(Thrift.Protocol.TField);
        field.Name = "buff_id_";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(buff_id_);
        oprot.WriteFieldEnd();
        field.Name = "level_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(level_);
        oprot.WriteFieldEnd();
        field.Name = "attach_layer_count_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(attach_layer_count_);
        oprot.WriteFieldEnd();
        field.Name = "adder_";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        adder_.Write(oprot);
        oprot.WriteFieldEnd();
        field.Name = "events_data_";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        // Only the span starting at ReadPos, Size bytes long, goes out, not necessarily the whole
        // array that GetBuffer returns.
        oprot.WriteBinary(events_data_.GetBuffer(), events_data_.ReadPos, events_data_.Size);
        oprot.WriteFieldEnd();
        // The Stop field is what ends the reader's loop; without it Read would take the bytes
        // after this struct as more fields.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Buff detach operation: the buff, the layers removed, and the events it ran.
/// </summary>
public class OperationBuffDetach : SceneOperationBase, Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    public short buff_id_ = 0;
    /// <summary>
    /// detach_layer_count_ sits under id 2 here, where OperationBuffAttach keeps level_; each class
    /// numbers its fields on its own.
    /// </summary>
    public int detach_layer_count_ = 0;
    public Thrift.Transport.TBinaryData events_data_ = new Thrift.Transport.TBinaryData();
    /// <summary>
    /// Read clears nothing before the loop, so on a reused object a field missing from the stream
    /// keeps the value from the previous read.
    /// </summary>
    public override void Read(Thrift.Protocol.TProtocol iprot) {
        base.Read(iprot);
        iprot.ReadStructBegin();
        while (true) {
            Thrift.Protocol.TField field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) {
                break;
            }
            switch (field.ID) {
            case 1:
                if (field.Type == Thrift.Protocol.TType.I16) {
                    buff_id_ = iprot.ReadI16();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 2:
                // A layer count sent as another type, for example I16, is skipped and
                // detach_layer_count_ stays as it was.
                if (field.Type == Thrift.Protocol.TType.I32) {
                    detach_layer_count_ = iprot.ReadI32();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 3:
                if (field.Type == Thrift.Protocol.TType.String) {
                    // events_data_ is id 3 in this class, after the two numbers, so its case
                    // differs from the buff classes that carry only an id and events.
                    byte[] data = iprot.ReadBinary();
                    events_data_.Reset(data, 0, data.Length);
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
    /// Write emits the base fields, then buff_id_, detach_layer_count_ and events_data_ under ids
    /// 1, 2 and 3, then Stop.
    /// </summary>
    public override void Write(Thrift.Protocol.TProtocol oprot) {
        base.Write(oprot);
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("OperationBuffDetach");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = default(Thrift.Protocol.TField);
        field.Name = "buff_id_";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(buff_id_);
        oprot.WriteFieldEnd();
        field.Name = "detach_layer_count_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(detach_layer_count_);
        oprot.WriteFieldEnd();
        field.Name = "events_data_";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // As in the other operations, only the ReadPos and Size span of the events buffer is
        // written.
        oprot.WriteBinary(events_data_.GetBuffer(), events_data_.ReadPos, events_data_.Size);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Buff period operation: the buff and the events of one period.
/// </summary>
public class OperationBuffPeriod : SceneOperationBase, Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    public short buff_id_ = 0;
    public Thrift.Transport.TBinaryData events_data_ = new Thrift.Transport.TBinaryData();
    /// <summary>
    /// Read takes the base fields, then buff_id_ under id 1 and the period's events under id 2;
    /// every other id is skipped by type.
    /// </summary>
    public override void Read(Thrift.Protocol.TProtocol iprot) {
        base.Read(iprot);
        iprot.ReadStructBegin();
        while (true) {
            Thrift.Protocol.TField field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) {
                break;
            }
            switch (field.ID) {
            case 1:
                if (field.Type == Thrift.Protocol.TType.I16) {
                    buff_id_ = iprot.ReadI16();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 2:
                if (field.Type == Thrift.Protocol.TType.String) {
                    // The new array replaces what events_data_ held before; an empty binary gives
                    // a zero-length span.
                    byte[] data = iprot.ReadBinary();
                    events_data_.Reset(data, 0, data.Length);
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
    /// Write sends ids 1 and 2 only; a reader of this class that meets a third id would skip it.
    /// </summary>
    public override void Write(Thrift.Protocol.TProtocol oprot) {
        base.Write(oprot);
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("OperationBuffPeriod");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = default(Thrift.Protocol.TField);
        field.Name = "buff_id_";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(buff_id_);
        oprot.WriteFieldEnd();
        field.Name = "events_data_";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The type written here, String, is the one Read's case 2 checks for, which is how the
        // binary is recognised on the way back.
        oprot.WriteBinary(events_data_.GetBuffer(), events_data_.ReadPos, events_data_.Size);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Buff passive-stage operation: the buff and the events of its passive stage.
/// </summary>
public class OperationBuffPassive : SceneOperationBase, Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    public short buff_id_ = 0;
    public Thrift.Transport.TBinaryData events_data_ = new Thrift.Transport.TBinaryData();
    /// <summary>
    /// Read follows the same two-field layout as OperationBuffPeriod: base fields, buff_id_ under
    /// 1, events under 2.
    /// </summary>
    public override void Read(Thrift.Protocol.TProtocol iprot) {
        base.Read(iprot);
        iprot.ReadStructBegin();
        while (true) {
            Thrift.Protocol.TField field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) {
                break;
            }
            switch (field.ID) {
            case 1:
                if (field.Type == Thrift.Protocol.TType.I16) {
                    // Only an I16 field 1 is taken as the buff id; the same id under a wider type
                    // is dropped.
                    buff_id_ = iprot.ReadI16();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 2:
                if (field.Type == Thrift.Protocol.TType.String) {
                    // Both the array and its length are handed to Reset, so the span starts at 0
                    // and covers the whole field.
                    byte[] data = iprot.ReadBinary();
                    events_data_.Reset(data, 0, data.Length);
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
    /// The struct name written here is the class's own; the field ids and types are what the reader
    /// matches on.
    /// </summary>
    public override void Write(Thrift.Protocol.TProtocol oprot) {
        base.Write(oprot);
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("OperationBuffPassive");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = default(Thrift.Protocol.TField);
        field.Name = "buff_id_";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(buff_id_);
        oprot.WriteFieldEnd();
        field.Name = "events_data_";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The events go out as the ReadPos and Size span, the same way the other buff operations
        // send theirs.
        oprot.WriteBinary(events_data_.GetBuffer(), events_data_.ReadPos, events_data_.Size);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Buff interrupt operation: the buff and the events its interruption ran.
/// </summary>
public class OperationBuffInterrupt : SceneOperationBase, Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    public short buff_id_ = 0;
    public Thrift.Transport.TBinaryData events_data_ = new Thrift.Transport.TBinaryData();
    /// <summary>
    /// Read uses the two-field layout again: base fields, buff_id_ under 1 and the interrupt's
    /// events under 2.
    /// </summary>
    public override void Read(Thrift.Protocol.TProtocol iprot) {
        base.Read(iprot);
        iprot.ReadStructBegin();
        while (true) {
            Thrift.Protocol.TField field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) {
                break;
            }
            switch (field.ID) {
            case 1:
                if (field.Type == Thrift.Protocol.TType.I16) {
                    buff_id_ = iprot.ReadI16();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 2:
                if (field.Type == Thrift.Protocol.TType.String) {
                    byte[] data = iprot.ReadBinary();
                    // Any earlier contents of events_data_ are dropped when Reset is handed the
                    // new array.
                    events_data_.Reset(data, 0, data.Length);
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
    /// Write sends base fields, then ids 1 and 2 and the Stop marker, in the order Read expects.
    /// </summary>
    public override void Write(Thrift.Protocol.TProtocol oprot) {
        base.Write(oprot);
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("OperationBuffInterrupt");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = default(Thrift.Protocol.TField);
        field.Name = "buff_id_";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(buff_id_);
        oprot.WriteFieldEnd();
        field.Name = "events_data_";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(events_data_.GetBuffer(), events_data_.ReadPos, events_data_.Size);
        oprot.WriteFieldEnd();
        // Leaving out WriteFieldStop would leave the reader's loop without its end marker.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Bullet hit operation: the bullet, its config, level and stage, the target, and the hit events.
/// </summary>
public class OperationBulletHit : SceneOperationBase, Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    /// <summary>
    /// bullet_id_ is 32-bit under id 1 while bullet_class_id_ is 16-bit under id 2, so the two
    /// can't be read into each other even if both are present.
    /// </summary>
    public int bullet_id_ = 0;
    public short bullet_class_id_ = 0;
    public int bullet_level_ = 0;
    public int bullet_stage_no_ = 0;
    /// <summary>
    /// target_ is a nested struct created with the object, read and written in place like adder_ in
    /// OperationBuffAttach.
    /// </summary>
    public BaseObjectInfo target_ = new BaseObjectInfo();
    public Thrift.Transport.TBinaryData events_data_ = new Thrift.Transport.TBinaryData();
    /// <summary>
    /// Read takes the base fields, then ids 1 to 6: bullet id, class id, level, stage number,
    /// target and hit events.
    /// </summary>
    public override void Read(Thrift.Protocol.TProtocol iprot) {
        base.Read(iprot);
        iprot.ReadStructBegin();
        while (true) {
            Thrift.Protocol.TField field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) {
                break;
            }
            switch (field.ID) {
            case 1:
                if (field.Type == Thrift.Protocol.TType.I32) {
                    bullet_id_ = iprot.ReadI32();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 2:
                if (field.Type == Thrift.Protocol.TType.I16) {
                    bullet_class_id_ = iprot.ReadI16();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 3:
                // bullet_level_ and bullet_stage_no_ are both I32, under ids 3 and 4; only the id
                // tells them apart.
                if (field.Type == Thrift.Protocol.TType.I32) {
                    bullet_level_ = iprot.ReadI32();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 4:
                if (field.Type == Thrift.Protocol.TType.I32) {
                    bullet_stage_no_ = iprot.ReadI32();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 5:
                if (field.Type == Thrift.Protocol.TType.Struct) {
                    // target_ reads its nested struct in full before control comes back to this
                    // loop; a non-struct field 5 is skipped instead.
                    target_.Read(iprot);
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 6:
                if (field.Type == Thrift.Protocol.TType.String) {
                    // The hit events arrive as id 6 and are loaded whole, from offset 0 for the
                    // array's length.
                    byte[] data = iprot.ReadBinary();
                    events_data_.Reset(data, 0, data.Length);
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
    /// Write mirrors Read: base fields, then ids 1 to 6 in that order, then the Stop marker.
    /// </summary>
    public override void Write(Thrift.Protocol.TProtocol oprot) {
        base.Write(oprot);
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("OperationBulletHit");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = default(Thrift.Protocol.TField);
        field.Name = "bullet_id_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(bullet_id_);
        oprot.WriteFieldEnd();
        field.Name = "bullet_class_id_";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(bullet_class_id_);
        oprot.WriteFieldEnd();
        field.Name = "bullet_level_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(bullet_level_);
        oprot.WriteFieldEnd();
        field.Name = "bullet_stage_no_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(bullet_stage_no_);
        oprot.WriteFieldEnd();
        field.Name = "target_";
        field.Type = Thrift.Protocol.TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        // target_ writes its own struct, with its own Stop, inside field 5.
        target_.Write(oprot);
        oprot.WriteFieldEnd();
        field.Name = "events_data_";
        field.Type = Thrift.Protocol.TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        // Only the ReadPos and Size span of the hit events is sent.
        oprot.WriteBinary(events_data_.GetBuffer(), events_data_.ReadPos, events_data_.Size);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}

/// <summary>
/// Bullet destroy operation carrying only bullet_id_, under field 1.
/// </summary>
public class OperationBulletDestory : SceneOperationBase, Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    /// <summary>
    /// This class has no events field; bullet_id_ is its only own field, under id 1.
    /// </summary>
    public int bullet_id_ = 0;
    /// <summary>
    /// Read takes the base fields, then field 1 if it is an I32; anything else, even an id it knows
    /// under the wrong type, is skipped.
    /// </summary>
    public override void Read(Thrift.Protocol.TProtocol iprot) {
        base.Read(iprot);
        iprot.ReadStructBegin();
        while (true) {
            Thrift.Protocol.TField field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) {
                break;
            }
            switch (field.ID) {
            case 1:
                if (field.Type == Thrift.Protocol.TType.I32) {
                    // A stream with no field 1 leaves bullet_id_ as it was, which is 0 on a new
                    // object.
                    bullet_id_ = iprot.ReadI32();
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
    /// Write sends the base fields, then bullet_id_ under id 1 as I32, then Stop.
    /// </summary>
    public override void Write(Thrift.Protocol.TProtocol oprot) {
        base.Write(oprot);
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("OperationBulletDestory");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = default(Thrift.Protocol.TField);
        field.Name = "bullet_id_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(bullet_id_);
        oprot.WriteFieldEnd();
        // The Stop marker ends the field list the reader loops over.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
}
