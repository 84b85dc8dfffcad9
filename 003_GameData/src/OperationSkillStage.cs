/// <summary>
/// Serializes a scene operation that adds skill_id_, skill_level_, stage_no_ and a block of event
/// bytes to the base operation, using Thrift. The base operation's data precedes this struct, whose
/// fields use IDs 12, 13, 14 and 16. Read accepts each ID only with its expected wire type and
/// skips anything else. Write always emits the scalars and emits the byte block only when the
/// reference is set. Clone copies the scalars and copies the byte block into this object's own
/// instance.
/// </summary>
public class OperationSkillStage : SceneOperationBase, Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    public int skill_id_ = 0;
    public int skill_level_ = 0;
    public int stage_no_ = 0;
    /// <summary>
    /// Created up front so that Read can reset it in place and Clone can copy into it without a
    /// null check.
    /// </summary>
    public Thrift.Transport.TBinaryData events_data_ = new Thrift.Transport.TBinaryData();
    public OperationSkillStage() {
    }
    public OperationSkillStage(OperationSkillStage src) {
        Clone(src);
    }
    public void Clone(OperationSkillStage src) {
        base.Clone(src);
        skill_id_ = src.skill_id_;
        skill_level_ = src.skill_level_;
        stage_no_ = src.stage_no_;
        // Copies into the existing events_data_ rather than taking src's instance.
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
            // The event bytes sit at ID 16 here, so a field with ID 17 is not recognised and is
            // skipped.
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
            case 16:
                // Binary data travels with the Thrift String wire type, so the check is for String
                // rather than a separate binary type.
                if (field.Type == Thrift.Protocol.TType.String) {
                    byte[] data = iprot.ReadBinary();
                    // Reset receives the freshly read array with offset 0 and its full length. For
                    // a 24-byte payload, for example, that is offset 0 and length 24.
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("OperationSkillStage");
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
        // The object cast forces a reference null check, so any == operator defined on TBinaryData
        // takes no part.
        if ((object)events_data_ != null) {
            field.Name = "events_data_";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 16;
            oprot.WriteFieldBegin(field);
            // Only the span described by ReadPos and Size is passed along with the buffer.
            oprot.WriteBinary(events_data_.GetBuffer(), events_data_.ReadPos, events_data_.Size);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
    public override string ToString() {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("OperationSkillStage(");
        sb.Append(base.ToString());
        sb.Append("skill_id_: ");
        sb.Append(skill_id_);
        sb.Append(",skill_level_: ");
        sb.Append(skill_level_);
        sb.Append(",stage_no_: ");
        sb.Append(stage_no_);
        sb.Append(",events_data_: ");
        sb.Append((object)events_data_);
        sb.Append(")");
        return sb.ToString();
    }
}
