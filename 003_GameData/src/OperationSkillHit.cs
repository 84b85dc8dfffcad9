/// <summary>
/// Serializes a scene operation that adds skill_id_, skill_level_, stage_no_, a BaseObjectInfo
/// target_ and a block of event bytes to the base operation, using Thrift after the base
/// operation's data. Read maps IDs 12, 13, 14, 15 and 17 to these fields, accepts each only with
/// its expected wire type, and skips everything else. Write emits the same IDs and guards the two
/// reference fields against null. Clone copies the scalars directly and copies target_ and
/// events_data_ into this object's own instances.
/// </summary>
public class OperationSkillHit : SceneOperationBase, Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    public int skill_id_ = 0;
    public int skill_level_ = 0;
    public int stage_no_ = 0;
    /// <summary>
    /// Allocated up front so that Read can decode straight into it and Clone can copy into it.
    /// </summary>
    public BaseObjectInfo target_ = new BaseObjectInfo();
    /// <summary>
    /// Read replaces its contents from the stream, and Write sends them back out as a Thrift binary
    /// field.
    /// </summary>
    public Thrift.Transport.TBinaryData events_data_ = new Thrift.Transport.TBinaryData();
    public OperationSkillHit() {
    }
    public OperationSkillHit(OperationSkillHit src) {
        Clone(src);
    }
    public void Clone(OperationSkillHit src) {
        base.Clone(src);
        skill_id_ = src.skill_id_;
        skill_level_ = src.skill_level_;
        stage_no_ = src.stage_no_;
        // Both reference fields are copied through their own Clone methods instead of by assigning
        // references, so this object keeps its own instances.
        target_.Clone(src.target_);
        events_data_.Clone(src.events_data_);
    }
    public override void Read(Thrift.Protocol.TProtocol iprot) {
        base.Read(iprot);
        iprot.ReadStructBegin();
        while (true) {
            Thrift.Protocol.TField field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) {
                break;
            }
            // ID 16 is not handled here, so it goes to the default branch and is skipped.
            switch (field.ID) {
            case 12:
                if (field.Type == Thrift.Protocol.TType.I32) {
                    skill_id_ = iprot.ReadI32();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 13:
                if (field.Type == Thrift.Protocol.TType.I32) {
                    skill_level_ = iprot.ReadI32();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 14:
                if (field.Type == Thrift.Protocol.TType.I32) {
                    stage_no_ = iprot.ReadI32();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 15:
                if (field.Type == Thrift.Protocol.TType.Struct) {
                    target_.Read(iprot);
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 17:
                // Thrift encodes binary values with the String wire type, which is why field 17
                // checks for String.
                if (field.Type == Thrift.Protocol.TType.String) {
                    byte[] data = iprot.ReadBinary();
                    // Reset is given the whole array just read, with offset 0 and length
                    // data.Length. For an empty payload that length is 0.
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
    public override void Write(Thrift.Protocol.TProtocol oprot) {
        base.Write(oprot);
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("OperationSkillHit");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field;
        field = default(Thrift.Protocol.TField);
        field.Name = "skill_id_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(skill_id_);
        oprot.WriteFieldEnd();
        field.Name = "skill_level_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(skill_level_);
        oprot.WriteFieldEnd();
        field.Name = "stage_no_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(stage_no_);
        oprot.WriteFieldEnd();
        if (target_ != null) {
            field.Name = "target_";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 15;
            oprot.WriteFieldBegin(field);
            target_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        // The cast to object makes this a reference comparison, bypassing any == overload that
        // TBinaryData may define.
        if ((object)events_data_ != null) {
            field.Name = "events_data_";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 17;
            oprot.WriteFieldBegin(field);
            // Passes the buffer together with ReadPos and Size instead of a copied array. What
            // goes out therefore depends on those two values, not on the buffer's full length.
            oprot.WriteBinary(events_data_.GetBuffer(), events_data_.ReadPos, events_data_.Size);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
    public override string ToString() {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("OperationSkillHit(");
        sb.Append(base.ToString());
        sb.Append("skill_id_: ");
        sb.Append(skill_id_);
        sb.Append(",skill_level_: ");
        sb.Append(skill_level_);
        sb.Append(",stage_no_: ");
        sb.Append(stage_no_);
        sb.Append(",target_: ");
        sb.Append(target_ != null ? target_.ToString() : "<null>");
        sb.Append(",events_data_: ");
        sb.Append((object)events_data_);
        sb.Append(")");
        return sb.ToString();
    }
}
