/// <summary>
/// Serializes a scene operation that adds pos_, skill_id_, skill_learn_id_, skill_level_,
/// ignore_end_stage_ and target_pos_ to the base operation, using Thrift after the base operation's
/// data. The field IDs are 1 for pos_ and 11 to 15 for the rest. Read matches each field by ID and
/// wire type and skips any other field. Write guards the two Coodinate3D fields against null and
/// always writes the scalars. Clone copies the scalars and copies both positions into this object's
/// own instances.
/// </summary>
public class OperationSkillStart : SceneOperationBase, Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    /// <summary>
    /// Both positions are allocated here so that Read and Clone can fill them in place. Neither
    /// method replaces the reference.
    /// </summary>
    public Coodinate3D pos_ = new Coodinate3D();
    public int skill_id_ = 0;
    public int skill_learn_id_ = 0;
    public int skill_level_ = 0;
    public bool ignore_end_stage_ = false;
    public Coodinate3D target_pos_ = new Coodinate3D();
    public OperationSkillStart() {
    }
    public OperationSkillStart(OperationSkillStart src) {
        Clone(src);
    }
    /// <summary>
    /// pos_ and target_pos_ are copied through their own Clone, so after this call the two
    /// operations hold separate position objects.
    /// </summary>
    public void Clone(OperationSkillStart src) {
        base.Clone(src);
        pos_.Clone(src.pos_);
        skill_id_ = src.skill_id_;
        skill_learn_id_ = src.skill_learn_id_;
        skill_level_ = src.skill_level_;
        ignore_end_stage_ = src.ignore_end_stage_;
        target_pos_.Clone(src.target_pos_);
    }
    /// <summary>
    /// Nothing is reset before reading. A stream without field 14, for example, leaves
    /// ignore_end_stage_ at whatever it already held, which is false for a new instance.
    /// </summary>
    public override void Read(Thrift.Protocol.TProtocol iprot) {
        base.Read(iprot);
        iprot.ReadStructBegin();
        while (true) {
            Thrift.Protocol.TField field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) {
                break;
            }
            // No field uses IDs 2 to 10, so any such field is treated as unknown and skipped.
            switch (field.ID) {
            case 1:
                if (field.Type == Thrift.Protocol.TType.Struct) {
                    pos_.Read(iprot);
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 11:
                if (field.Type == Thrift.Protocol.TType.I32) {
                    skill_id_ = iprot.ReadI32();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 12:
                if (field.Type == Thrift.Protocol.TType.I32) {
                    skill_learn_id_ = iprot.ReadI32();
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
                // ignore_end_stage_ is set only from a Bool field. An ID 14 sent as an integer is
                // skipped and the flag stays as it was.
                if (field.Type == Thrift.Protocol.TType.Bool) {
                    ignore_end_stage_ = iprot.ReadBool();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 15:
                if (field.Type == Thrift.Protocol.TType.Struct) {
                    target_pos_.Read(iprot);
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("OperationSkillStart");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field;
        field = default(Thrift.Protocol.TField);
        // pos_ is written first, under ID 1. If it were null the field would be missing, and a
        // reader would keep its previous pos_.
        if (pos_ != null) {
            field.Name = "pos_";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            pos_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        field.Name = "skill_id_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(skill_id_);
        oprot.WriteFieldEnd();
        field.Name = "skill_learn_id_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(skill_learn_id_);
        oprot.WriteFieldEnd();
        field.Name = "skill_level_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(skill_level_);
        oprot.WriteFieldEnd();
        // The flag is always written, so false is sent explicitly rather than left out.
        field.Name = "ignore_end_stage_";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(ignore_end_stage_);
        oprot.WriteFieldEnd();
        if (target_pos_ != null) {
            field.Name = "target_pos_";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 15;
            oprot.WriteFieldBegin(field);
            target_pos_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
    public override string ToString() {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("OperationSkillStart(");
        sb.Append(base.ToString());
        sb.Append("pos_: ");
        // Reference fields show as <null> when unset, and the bool prints as True or False.
        sb.Append(pos_ != null ? pos_.ToString() : "<null>");
        sb.Append(",skill_id_: ");
        sb.Append(skill_id_);
        sb.Append(",skill_learn_id_: ");
        sb.Append(skill_learn_id_);
        sb.Append(",skill_level_: ");
        sb.Append(skill_level_);
        sb.Append(",ignore_end_stage_: ");
        sb.Append(ignore_end_stage_);
        sb.Append(",target_pos_: ");
        sb.Append(target_pos_ != null ? target_pos_.ToString() : "<null>");
        sb.Append(")");
        return sb.ToString();
    }
}
