/// <summary>
/// Serializes a scene operation that adds skill_id_ to the base operation, using Thrift. The base
/// operation's data goes first, then a struct holding skill_id_ as I32 field 12. Read uses the same
/// order and ID, and Clone copies the base state and the id.
/// </summary>
public class OperationSkillOver : SceneOperationBase, Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    public int skill_id_ = 0;
    public OperationSkillOver() {
    }
    public OperationSkillOver(OperationSkillOver src) {
        Clone(src);
    }
    public void Clone(OperationSkillOver src) {
        base.Clone(src);
        skill_id_ = src.skill_id_;
    }
    /// <summary>
    /// Only field 12 with the I32 type sets skill_id_. Any other field is skipped, including one
    /// with ID 12 but another type, and the current value stays.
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
            case 12:
                if (field.Type == Thrift.Protocol.TType.I32) {
                    skill_id_ = iprot.ReadI32();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("OperationSkillOver");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field;
        field = default(Thrift.Protocol.TField);
        field.Name = "skill_id_";
        field.Type = Thrift.Protocol.TType.I32;
        // Field 12 is written even when skill_id_ is 0. Its ID must match the one that Read looks
        // for.
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(skill_id_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
    public override string ToString() {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("OperationSkillOver(");
        sb.Append(base.ToString());
        sb.Append("skill_id_: ");
        sb.Append(skill_id_);
        sb.Append(")");
        return sb.ToString();
    }
}
