/// <summary>
/// Six plain data records that travel through Apache Thrift protocols. Each one holds public fields
/// with zero or empty defaults and copies another instance field by field through Clone, which its
/// copy constructor calls. Read fills the record from a protocol stream, Write emits it, and
/// ToString prints its fields. Read and Write agree on a fixed field ID and wire type for every
/// field, so both ends of a stream must use the same numbering. DragonTowerData is the only record
/// that nests another: its items_ list holds ActivityRewardItem records, and its Clone, Read and
/// Write pass each element to that class's own methods.
/// </summary>
public class DragonTowerCommodityData : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    /// <summary>
    /// Wire field 1, type I16. It keeps its current value, 0 for a fresh instance, when Read meets
    /// no matching field.
    /// </summary>
    public short id_ = 0;
    /// <summary>
    /// Wire field 2, type String. It starts as an empty string rather than null, so Write emits it
    /// unless something assigns null later.
    /// </summary>
    public string name_ = "";
    public short price_ = 0;
    /// <summary>
    /// Wire field 4, type String. Like name_, it is written only while it is non-null.
    /// </summary>
    public string event_str_ = "";
    public DragonTowerCommodityData() {
    }
    /// <summary>
    /// Field initializers run before the body, and then Clone overwrites every field from src.
    /// Clone reads src's members directly, so src must be a real instance.
    /// </summary>
    public DragonTowerCommodityData(DragonTowerCommodityData src) {
        Clone(src);
    }
    /// <summary>
    /// Scalars are copied by assignment, and string.Copy gives each string a distinct object with
    /// the same text. Afterwards the two instances share no references.
    /// </summary>
    public void Clone(DragonTowerCommodityData src) {
        id_ = src.id_;
        name_ = string.Copy(src.name_);
        price_ = src.price_;
        event_str_ = string.Copy(src.event_str_);
    }
    /// <summary>
    /// Reads field headers until the Stop marker and matches each one on both ID and wire type; the
    /// field name is never consulted. Fields absent from the stream keep whatever value the
    /// instance already held. Reading into a used instance therefore mixes old and new values. For
    /// example, if a stream carries only field 3 with price 50, then id_, name_ and event_str_ keep
    /// their previous contents.
    /// </summary>
    public virtual void Read(Thrift.Protocol.TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true) {
            Thrift.Protocol.TField field = iprot.ReadFieldBegin();
            // The Stop marker ends the struct; without this break the loop would go on reading
            // bytes that belong to whatever follows.
            if (field.Type == Thrift.Protocol.TType.Stop) {
                break;
            }
            switch (field.ID) {
            case 1:
                if (field.Type == Thrift.Protocol.TType.I16) {
                    id_ = iprot.ReadI16();
                } else {
                    // Skip handles a known ID that arrives with another wire type, such as field 1
                    // sent as I32. The value is consumed and discarded so the stream stays
                    // aligned, and id_ keeps its earlier value.
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 2:
                if (field.Type == Thrift.Protocol.TType.String) {
                    name_ = iprot.ReadString();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 3:
                if (field.Type == Thrift.Protocol.TType.I16) {
                    price_ = iprot.ReadI16();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 4:
                if (field.Type == Thrift.Protocol.TType.String) {
                    event_str_ = iprot.ReadString();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            default:
                // Unknown IDs are consumed and dropped, so a stream that carries extra fields
                // still reads without error.
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                break;
            }
            // ReadFieldEnd runs for every field, skipped or not, so each ReadFieldBegin is paired
            // with an end call.
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }
    /// <summary>
    /// Writes fields in ascending ID order, then the Stop marker that Read's loop waits for.
    /// Value-type fields are always written; the two strings are written only when non-null.
    /// </summary>
    public virtual void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct tstruct = new Thrift.Protocol.TStruct("DragonTowerCommodityData");
        oprot.WriteStructBegin(tstruct);
        Thrift.Protocol.TField field;
        // One TField value is reused for every field. Name, Type and ID are all reassigned before
        // each WriteFieldBegin, so none of them carries over from the previous field.
        field = default(Thrift.Protocol.TField);
        field.Name = "id_";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(id_);
        oprot.WriteFieldEnd();
        // A null name_ is left out of the stream entirely, and a reader then keeps its own value
        // for field 2.
        if (name_ != null) {
            field.Name = "name_";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(name_);
            oprot.WriteFieldEnd();
        }
        field.Name = "price_";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(price_);
        oprot.WriteFieldEnd();
        if (event_str_ != null) {
            field.Name = "event_str_";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(event_str_);
            oprot.WriteFieldEnd();
        }
        // Without the Stop marker a reader's loop would not know that the struct has ended.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
    /// <summary>
    /// Produces text such as "DragonTowerCommodityData(id_: 5,name_: x,price_: 50,event_str_: y)",
    /// with the fields in ID order.
    /// </summary>
    public override string ToString() {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("DragonTowerCommodityData(");
        sb.Append("id_: ");
        sb.Append(id_);
        sb.Append(",name_: ");
        sb.Append(name_);
        sb.Append(",price_: ");
        sb.Append(price_);
        sb.Append(",event_str_: ");
        sb.Append(event_str_);
        sb.Append(")");
        return sb.ToString();
    }
}
/// <summary>
/// Holds one I16 value and a list of I32 values; the list travels as a single List field.
/// </summary>
public class DefendParams : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    public short fail_revert_time_ = 0;
    /// <summary>
    /// The list starts non-null so that Clone and Read can call Clear on it without a check.
    /// </summary>
    public System.Collections.Generic.List<int> reward_sliver = new System.Collections.Generic.List<int>();
    public DefendParams() {
    }
    public DefendParams(DefendParams src) {
        Clone(src);
    }
    /// <summary>
    /// Empties this list, sizes its capacity to the source count, then appends each element.
    /// Because the elements are ints, the two lists end up independent and equal in content.
    /// </summary>
    public void Clone(DefendParams src) {
        fail_revert_time_ = src.fail_revert_time_;
        reward_sliver.Clear();
        reward_sliver.Capacity = src.reward_sliver.Count;
        for (int i = 0; i < src.reward_sliver.Count; i++) {
            int value = 0;
            value = src.reward_sliver[i];
            reward_sliver.Add(value);
        }
    }
    /// <summary>
    /// Same loop shape as the other records. Field 2 replaces the whole list, but only when it
    /// arrives with the List wire type; otherwise the old contents stay.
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
                    fail_revert_time_ = iprot.ReadI16();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 2:
                if (field.Type == Thrift.Protocol.TType.List) {
                    // The list is cleared before decoding, so a second Read replaces earlier
                    // elements instead of appending to them.
                    reward_sliver.Clear();
                    Thrift.Protocol.TList list = iprot.ReadListBegin();
                    // Capacity is sized from the header count, and the loop reads exactly that
                    // many values. For example, a header count of 3 produces three ReadI32 calls
                    // and a list of three ints.
                    reward_sliver.Capacity = list.Count;
                    for (int i = 0; i < list.Count; i++) {
                        int value = 0;
                        // Each element is read as I32; the element type given in the list header
                        // is not consulted, so writers must send I32 elements.
                        value = iprot.ReadI32();
                        reward_sliver.Add(value);
                    }
                    // ReadListEnd closes the list before the shared ReadFieldEnd closes the field.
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
    /// <summary>
    /// Writes fail_revert_time_, then the list with an I32 element header and its current count,
    /// then Stop.
    /// </summary>
    public virtual void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct tstruct = new Thrift.Protocol.TStruct("DefendParams");
        oprot.WriteStructBegin(tstruct);
        Thrift.Protocol.TField field;
        field = default(Thrift.Protocol.TField);
        field.Name = "fail_revert_time_";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(fail_revert_time_);
        oprot.WriteFieldEnd();
        if (reward_sliver != null) {
            field.Name = "reward_sliver";
            field.Type = Thrift.Protocol.TType.List;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            // The header carries the element type and count so a reader knows how many values
            // follow. An empty list writes count 0 and reads back as an empty list.
            oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I32, reward_sliver.Count));
            for (int i = 0; i < reward_sliver.Count; i++) {
                oprot.WriteI32(reward_sliver[i]);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
    /// <summary>
    /// Appends both fields in ID order inside "DefendParams(...)".
    /// </summary>
    public override string ToString() {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("DefendParams(");
        sb.Append("fail_revert_time_: ");
        sb.Append(fail_revert_time_);
        sb.Append(",reward_sliver: ");
        sb.Append(reward_sliver);
        sb.Append(")");
        return sb.ToString();
    }
}
/// <summary>
/// Four value-type fields, each always written. The record is used on its own and as the element
/// type of DragonTowerData.items_.
/// </summary>
public class ActivityRewardItem : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    public int class_id_ = 0;
    public int quality_ = 0;
    public short count_ = 0;
    /// <summary>
    /// Signed byte carried as the Thrift Byte type, so it holds -128 to 127.
    /// </summary>
    public sbyte item_type_ = 0;
    public ActivityRewardItem() {
        item_type_ = 0;
    }
    public ActivityRewardItem(ActivityRewardItem src) {
        Clone(src);
    }
    /// <summary>
    /// Every field is a value type, so plain assignment yields a fully independent copy.
    /// </summary>
    public void Clone(ActivityRewardItem src) {
        class_id_ = src.class_id_;
        quality_ = src.quality_;
        count_ = src.count_;
        item_type_ = src.item_type_;
    }
    /// <summary>
    /// When called from DragonTowerData, this consumes one element's struct up to and including its
    /// own Stop marker. The outer list loop then resumes at the next element.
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
                    class_id_ = iprot.ReadI32();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 2:
                if (field.Type == Thrift.Protocol.TType.I32) {
                    quality_ = iprot.ReadI32();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 3:
                if (field.Type == Thrift.Protocol.TType.I16) {
                    count_ = iprot.ReadI16();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 4:
                if (field.Type == Thrift.Protocol.TType.Byte) {
                    // ReadByte returns a signed byte, which matches the sbyte field without
                    // conversion.
                    item_type_ = iprot.ReadByte();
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
    /// No null checks are needed here: all four fields are value types and are written on every
    /// call.
    /// </summary>
    public virtual void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct tstruct = new Thrift.Protocol.TStruct("ActivityRewardItem");
        oprot.WriteStructBegin(tstruct);
        Thrift.Protocol.TField field;
        field = default(Thrift.Protocol.TField);
        field.Name = "class_id_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(class_id_);
        oprot.WriteFieldEnd();
        field.Name = "quality_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(quality_);
        oprot.WriteFieldEnd();
        field.Name = "count_";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(count_);
        oprot.WriteFieldEnd();
        field.Name = "item_type_";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(item_type_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
    /// <summary>
    /// Appends all four fields in ID order inside "ActivityRewardItem(...)".
    /// </summary>
    public override string ToString() {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("ActivityRewardItem(");
        sb.Append("class_id_: ");
        sb.Append(class_id_);
        sb.Append(",quality_: ");
        sb.Append(quality_);
        sb.Append(",count_: ");
        sb.Append(count_);
        sb.Append(",item_type_: ");
        sb.Append(item_type_);
        sb.Append(")");
        return sb.ToString();
    }
}
/// <summary>
/// Ten fields with IDs 1 to 10. Field 5 is a list of nested ActivityRewardItem structs; the rest
/// are scalars of various widths.
/// </summary>
public class DragonTowerData : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    public short floors_ = 0;
    /// <summary>
    /// gold_ and silver_ are 64-bit and travel as I64; stone_ and floors_ are only 16-bit.
    /// </summary>
    public long gold_ = 0L;
    public long silver_ = 0L;
    public short stone_ = 0;
    /// <summary>
    /// The list starts non-null. Clone and Read clear it and refill it with new element objects.
    /// </summary>
    public System.Collections.Generic.List<ActivityRewardItem> items_ = new System.Collections.Generic.List<ActivityRewardItem>();
    public int atk_ = 0;
    public int def_ = 0;
    public int hp_ = 0;
    /// <summary>
    /// Travels as the Thrift Double type.
    /// </summary>
    public double skill_rate_ = 0d;
    public short level_ = 0;
    public DragonTowerData() {
    }
    public DragonTowerData(DragonTowerData src) {
        Clone(src);
    }
    /// <summary>
    /// Scalars are copied by assignment. items_ gets a deep copy: each source element is cloned
    /// into a new ActivityRewardItem. Changing an item in the copy therefore leaves the source's
    /// items untouched.
    /// </summary>
    public void Clone(DragonTowerData src) {
        floors_ = src.floors_;
        gold_ = src.gold_;
        silver_ = src.silver_;
        stone_ = src.stone_;
        items_.Clear();
        // Presizing to the source count avoids regrowth while the copy loop appends.
        items_.Capacity = src.items_.Count;
        for (int i = 0; i < src.items_.Count; i++) {
            ActivityRewardItem item = new ActivityRewardItem();
            item.Clone(src.items_[i]);
            items_.Add(item);
        }
        atk_ = src.atk_;
        def_ = src.def_;
        hp_ = src.hp_;
        skill_rate_ = src.skill_rate_;
        level_ = src.level_;
    }
    /// <summary>
    /// Reads up to ten known fields in any order and skips unknown ones or ones with a mismatched
    /// wire type. Absent fields keep their current values, and items_ is rebuilt only when field 5
    /// arrives as a List.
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
                    floors_ = iprot.ReadI16();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 2:
                if (field.Type == Thrift.Protocol.TType.I64) {
                    gold_ = iprot.ReadI64();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 3:
                if (field.Type == Thrift.Protocol.TType.I64) {
                    silver_ = iprot.ReadI64();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 4:
                if (field.Type == Thrift.Protocol.TType.I16) {
                    stone_ = iprot.ReadI16();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 5:
                if (field.Type == Thrift.Protocol.TType.List) {
                    // Clearing first makes field 5 replace earlier items rather than add to them.
                    items_.Clear();
                    Thrift.Protocol.TList list = iprot.ReadListBegin();
                    items_.Capacity = list.Count;
                    for (int i = 0; i < list.Count; i++) {
                        // Each element is a fresh instance, so the list never shares objects with
                        // an earlier read. The element's own Read decodes its struct.
                        ActivityRewardItem item = new ActivityRewardItem();
                        item.Read(iprot);
                        items_.Add(item);
                    }
                    iprot.ReadListEnd();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 6:
                if (field.Type == Thrift.Protocol.TType.I32) {
                    atk_ = iprot.ReadI32();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 7:
                if (field.Type == Thrift.Protocol.TType.I32) {
                    def_ = iprot.ReadI32();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 8:
                if (field.Type == Thrift.Protocol.TType.I32) {
                    hp_ = iprot.ReadI32();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 9:
                if (field.Type == Thrift.Protocol.TType.Double) {
                    skill_rate_ = iprot.ReadDouble();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 10:
                if (field.Type == Thrift.Protocol.TType.I16) {
                    level_ = iprot.ReadI16();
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
    /// Writes fields 1 to 10 in order, delegating each items_ element to ActivityRewardItem.Write,
    /// then writes Stop.
    /// </summary>
    public virtual void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct tstruct = new Thrift.Protocol.TStruct("DragonTowerData");
        oprot.WriteStructBegin(tstruct);
        Thrift.Protocol.TField field;
        field = default(Thrift.Protocol.TField);
        field.Name = "floors_";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(floors_);
        oprot.WriteFieldEnd();
        field.Name = "gold_";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(gold_);
        oprot.WriteFieldEnd();
        field.Name = "silver_";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(silver_);
        oprot.WriteFieldEnd();
        field.Name = "stone_";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(stone_);
        oprot.WriteFieldEnd();
        // The list field is emitted only while items_ is non-null. A reader that does not receive
        // it keeps its own items_.
        if (items_ != null) {
            field.Name = "items_";
            field.Type = Thrift.Protocol.TType.List;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            // The header declares Struct elements and the current count. A list of two items
            // writes count 2 followed by two complete structs.
            oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, items_.Count));
            for (int i = 0; i < items_.Count; i++) {
                // Each element writes its own struct start, fields and Stop, which is the framing
                // that the element's Read expects.
                items_[i].Write(oprot);
            }
            oprot.WriteListEnd();
            oprot.WriteFieldEnd();
        }
        field.Name = "atk_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(atk_);
        oprot.WriteFieldEnd();
        field.Name = "def_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(def_);
        oprot.WriteFieldEnd();
        field.Name = "hp_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(hp_);
        oprot.WriteFieldEnd();
        field.Name = "skill_rate_";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(skill_rate_);
        oprot.WriteFieldEnd();
        field.Name = "level_";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(level_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
    /// <summary>
    /// Appends each field in ID order inside "DragonTowerData(...)", using StringBuilder's append
    /// for items_ just as for the scalar fields.
    /// </summary>
    public override string ToString() {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("DragonTowerData(");
        sb.Append("floors_: ");
        sb.Append(floors_);
        sb.Append(",gold_: ");
        sb.Append(gold_);
        sb.Append(",silver_: ");
        sb.Append(silver_);
        sb.Append(",stone_: ");
        sb.Append(stone_);
        sb.Append(",items_: ");
        sb.Append(items_);
        sb.Append(",atk_: ");
        sb.Append(atk_);
        sb.Append(",def_: ");
        sb.Append(def_);
        sb.Append(",hp_: ");
        sb.Append(hp_);
        sb.Append(",skill_rate_: ");
        sb.Append(skill_rate_);
        sb.Append(",level_: ");
        sb.Append(level_);
        sb.Append(")");
        return sb.ToString();
    }
}
/// <summary>
/// Seven value-type fields with IDs 1 to 7, mixing a signed byte, three doubles, a bool and two
/// ints. All of them are written on every call.
/// </summary>
public class DragonTowerRewardType : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    public sbyte type_id_ = 0;
    public double gold_discount_ = 0d;
    public double silver_discount_ = 0d;
    public double stone_discount_ = 0d;
    /// <summary>
    /// Travels as the Thrift Bool type.
    /// </summary>
    public bool reward_item_ = false;
    public int dehp_rate_ = 0;
    public int lowest_hp_rate_ = 0;
    public DragonTowerRewardType() {
    }
    public DragonTowerRewardType(DragonTowerRewardType src) {
        Clone(src);
    }
    /// <summary>
    /// Every field is a value type, so assignment yields an independent copy.
    /// </summary>
    public void Clone(DragonTowerRewardType src) {
        type_id_ = src.type_id_;
        gold_discount_ = src.gold_discount_;
        silver_discount_ = src.silver_discount_;
        stone_discount_ = src.stone_discount_;
        reward_item_ = src.reward_item_;
        dehp_rate_ = src.dehp_rate_;
        lowest_hp_rate_ = src.lowest_hp_rate_;
    }
    /// <summary>
    /// Matches IDs 1 to 7 on their exact wire types. For example, field 5 must arrive as Bool; if
    /// it arrives as I32 it is skipped and reward_item_ keeps its prior value.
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
                if (field.Type == Thrift.Protocol.TType.Byte) {
                    type_id_ = iprot.ReadByte();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 2:
                if (field.Type == Thrift.Protocol.TType.Double) {
                    gold_discount_ = iprot.ReadDouble();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 3:
                if (field.Type == Thrift.Protocol.TType.Double) {
                    silver_discount_ = iprot.ReadDouble();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 4:
                if (field.Type == Thrift.Protocol.TType.Double) {
                    stone_discount_ = iprot.ReadDouble();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 5:
                if (field.Type == Thrift.Protocol.TType.Bool) {
                    reward_item_ = iprot.ReadBool();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 6:
                if (field.Type == Thrift.Protocol.TType.I32) {
                    dehp_rate_ = iprot.ReadI32();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 7:
                if (field.Type == Thrift.Protocol.TType.I32) {
                    lowest_hp_rate_ = iprot.ReadI32();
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
    /// Writes all seven fields in ID order, then Stop. There are no conditional fields because none
    /// of them can be null.
    /// </summary>
    public virtual void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct tstruct = new Thrift.Protocol.TStruct("DragonTowerRewardType");
        oprot.WriteStructBegin(tstruct);
        Thrift.Protocol.TField field;
        field = default(Thrift.Protocol.TField);
        field.Name = "type_id_";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(type_id_);
        oprot.WriteFieldEnd();
        field.Name = "gold_discount_";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(gold_discount_);
        oprot.WriteFieldEnd();
        field.Name = "silver_discount_";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(silver_discount_);
        oprot.WriteFieldEnd();
        field.Name = "stone_discount_";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(stone_discount_);
        oprot.WriteFieldEnd();
        field.Name = "reward_item_";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(reward_item_);
        oprot.WriteFieldEnd();
        field.Name = "dehp_rate_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(dehp_rate_);
        oprot.WriteFieldEnd();
        field.Name = "lowest_hp_rate_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(lowest_hp_rate_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
    /// <summary>
    /// Bool fields are appended as "True" or "False", and the doubles use StringBuilder's default
    /// numeric formatting.
    /// </summary>
    public override string ToString() {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("DragonTowerRewardType(");
        sb.Append("type_id_: ");
        sb.Append(type_id_);
        sb.Append(",gold_discount_: ");
        sb.Append(gold_discount_);
        sb.Append(",silver_discount_: ");
        sb.Append(silver_discount_);
        sb.Append(",stone_discount_: ");
        sb.Append(stone_discount_);
        sb.Append(",reward_item_: ");
        sb.Append(reward_item_);
        sb.Append(",dehp_rate_: ");
        sb.Append(dehp_rate_);
        sb.Append(",lowest_hp_rate_: ");
        sb.Append(lowest_hp_rate_);
        sb.Append(")");
        return sb.ToString();
    }
}
/// <summary>
/// Four value-type fields: two I16 values and two doubles. Each is always written and read back by
/// ID and wire type.
/// </summary>
public class DragonTowerMonsterData : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    public short class_id_ = 0;
    public double defend_rate_ = 0d;
    public double hurt_rate_ = 0d;
    public short alive_time_ = 0;
    public DragonTowerMonsterData() {
    }
    public DragonTowerMonsterData(DragonTowerMonsterData src) {
        Clone(src);
    }
    /// <summary>
    /// Every field is a value type, so assignment yields an independent copy.
    /// </summary>
    public void Clone(DragonTowerMonsterData src) {
        class_id_ = src.class_id_;
        defend_rate_ = src.defend_rate_;
        hurt_rate_ = src.hurt_rate_;
        alive_time_ = src.alive_time_;
    }
    /// <summary>
    /// Same read loop as the other records. Mismatched or unknown fields are skipped, and absent
    /// fields keep their current values.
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
                    class_id_ = iprot.ReadI16();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 2:
                if (field.Type == Thrift.Protocol.TType.Double) {
                    defend_rate_ = iprot.ReadDouble();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 3:
                if (field.Type == Thrift.Protocol.TType.Double) {
                    hurt_rate_ = iprot.ReadDouble();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 4:
                if (field.Type == Thrift.Protocol.TType.I16) {
                    alive_time_ = iprot.ReadI16();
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
    /// Writes class_id_, defend_rate_, hurt_rate_ and alive_time_ under IDs 1 to 4, then Stop.
    /// </summary>
    public virtual void Write(Thrift.Protocol.TProtocol oprot) {
        Thrift.Protocol.TStruct tstruct = new Thrift.Protocol.TStruct("DragonTowerMonsterData");
        oprot.WriteStructBegin(tstruct);
        Thrift.Protocol.TField field;
        field = default(Thrift.Protocol.TField);
        field.Name = "class_id_";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(class_id_);
        oprot.WriteFieldEnd();
        field.Name = "defend_rate_";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(defend_rate_);
        oprot.WriteFieldEnd();
        field.Name = "hurt_rate_";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(hurt_rate_);
        oprot.WriteFieldEnd();
        field.Name = "alive_time_";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(alive_time_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
    /// <summary>
    /// Appends all four fields in ID order inside "DragonTowerMonsterData(...)".
    /// </summary>
    public override string ToString() {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("DragonTowerMonsterData(");
        sb.Append("class_id_: ");
        sb.Append(class_id_);
        sb.Append(",defend_rate_: ");
        sb.Append(defend_rate_);
        sb.Append(",hurt_rate_: ");
        sb.Append(hurt_rate_);
        sb.Append(",alive_time_: ");
        sb.Append(alive_time_);
        sb.Append(")");
        return sb.ToString();
    }
}
