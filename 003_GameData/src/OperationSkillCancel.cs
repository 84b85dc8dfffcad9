/// <summary>
/// Serializes a scene operation that adds skill_id_ and skill_time_ to the base operation, using
/// Thrift. After the base operation's data, its struct carries skill_id_ as I32 field 12 and
/// skill_time_ as double field 13. Read matches on those IDs and types and skips everything else.
/// Clone copies the base state and both values.
/// </summary>
public class OperationSkillCancel : SceneOperationBase, Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    public int skill_id_ = 0;
    /// <summary>
    /// Stored as a double and sent with WriteDouble, so the wire carries the full double value.
    /// </summary>
    public double skill_time_ = 0d;
    public OperationSkillCancel() {
    }
    public OperationSkillCancel(OperationSkillCancel src) {
        Clone(src);
    }
    public void Clone(OperationSkillCancel src) {
        base.Clone(src);
        skill_id_ = src.skill_id_;
        skill_time_ = src.skill_time_;
    }
    /// <summary>
    /// The IDs start at 12 rather than 1. A stream that sends skill_id_ under ID 1 falls into the
    /// default branch and is skipped, leaving skill_id_ unchanged.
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
            case 13:
                if (field.Type == Thrift.Protocol.TType.Double) {
                    skill_time_ = iprot.ReadDouble();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("OperationSkillCancel");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field;
        field = default(Thrift.Protocol.TField);
        field.Name = "skill_id_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(skill_id_);
        oprot.WriteFieldEnd();
        field.Name = "skill_time_";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(skill_time_);
        oprot.WriteFieldEnd();
        // WriteFieldStop must come after the last field and before WriteStructEnd, since Read's
        // loop runs until it meets the stop marker.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
    public override string ToString() {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("OperationSkillCancel(");
        sb.Append(base.ToString());
        sb.Append("skill_id_: ");
        sb.Append(skill_id_);
        sb.Append(",skill_time_: ");
        sb.Append(skill_time_);
        sb.Append(")");
        return sb.ToString();
    }
}
