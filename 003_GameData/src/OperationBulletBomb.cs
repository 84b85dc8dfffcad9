/// <summary>
/// Serializes a scene operation that adds bullet_id_ to the base operation, reading and writing it
/// through a Thrift protocol. Write emits the base operation's data first and then a struct holding
/// bullet_id_ as I32 field 1. Read consumes them in the same order, so the two methods must stay
/// aligned. Clone and the copy constructor copy the base part and then the id.
/// </summary>
public class OperationBulletBomb : SceneOperationBase, Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    public int bullet_id_ = 0;
    public OperationBulletBomb() {
    }
    public OperationBulletBomb(OperationBulletBomb src) {
        Clone(src);
    }
    /// <summary>
    /// Copies the base state first and then bullet_id_. The copy constructor relies on this, since
    /// it only runs Clone on a freshly built instance.
    /// </summary>
    public void Clone(OperationBulletBomb src) {
        base.Clone(src);
        bullet_id_ = src.bullet_id_;
    }
    /// <summary>
    /// Nothing is reset before the loop, so a field that is absent keeps its current value. For
    /// example, an ID 1 arriving as I64 is skipped and bullet_id_ stays as it was.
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("OperationBulletBomb");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field;
        field = default(Thrift.Protocol.TField);
        field.Name = "bullet_id_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(bullet_id_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
    public override string ToString() {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("OperationBulletBomb(");
        sb.Append(base.ToString());
        sb.Append("bullet_id_: ");
        sb.Append(bullet_id_);
        sb.Append(")");
        return sb.ToString();
    }
}
