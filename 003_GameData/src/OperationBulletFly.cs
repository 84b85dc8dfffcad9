/// <summary>
/// Serializes a scene operation that adds bullet_id_, class_id_, level_, skill_id_, target_pos_,
/// target_type_, hit_rate_ and hit_val_ to the base operation, using a Thrift protocol. Write emits
/// the base operation's data and then a struct with field IDs 1 through 8. Read takes them back in
/// the same order and matches each field by ID and by wire type. Clone copies the base part and the
/// scalars, and copies the target position into this object's own Coodinate3D.
/// </summary>
public class OperationBulletFly : SceneOperationBase, Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase {
    public int bullet_id_ = 0;
    public short class_id_ = 0;
    public int level_ = 0;
    public int skill_id_ = 0;
    /// <summary>
    /// Created up front so that Read and Clone can fill it in place. Neither of them replaces the
    /// reference.
    /// </summary>
    public Coodinate3D target_pos_ = new Coodinate3D();
    public sbyte target_type_ = 0;
    public double hit_rate_ = 0d;
    public int hit_val_ = 0;
    public OperationBulletFly() {
    }
    public OperationBulletFly(OperationBulletFly src) {
        Clone(src);
    }
    /// <summary>
    /// target_pos_ is filled through its own Clone rather than by assigning src's reference, so
    /// afterwards the two operations do not hold the same position object.
    /// </summary>
    public void Clone(OperationBulletFly src) {
        base.Clone(src);
        bullet_id_ = src.bullet_id_;
        class_id_ = src.class_id_;
        level_ = src.level_;
        skill_id_ = src.skill_id_;
        target_pos_.Clone(src.target_pos_);
        target_type_ = src.target_type_;
        hit_rate_ = src.hit_rate_;
        hit_val_ = src.hit_val_;
    }
    /// <summary>
    /// base.Read must run before ReadStructBegin because Write puts the base data ahead of this
    /// struct. Fields are not reset first, so a missing ID keeps the value this object already had.
    /// </summary>
    public override void Read(Thrift.Protocol.TProtocol iprot) {
        base.Read(iprot);
        iprot.ReadStructBegin();
        while (true) {
            Thrift.Protocol.TField field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop) {
                break;
            }
            // Each case accepts its ID only with the expected wire type. For example, field 2 must
            // arrive as I16 to reach class_id_. Anything else is skipped whole with
            // TProtocolUtil.Skip, so the stream stays aligned for the next field.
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
                    class_id_ = iprot.ReadI16();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 3:
                if (field.Type == Thrift.Protocol.TType.I32) {
                    level_ = iprot.ReadI32();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 4:
                if (field.Type == Thrift.Protocol.TType.I32) {
                    skill_id_ = iprot.ReadI32();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 5:
                if (field.Type == Thrift.Protocol.TType.Struct) {
                    target_pos_.Read(iprot);
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 6:
                if (field.Type == Thrift.Protocol.TType.Byte) {
                    // ReadByte yields an sbyte, which matches target_type_'s signed 8-bit type, so
                    // the value ranges from -128 to 127.
                    target_type_ = iprot.ReadByte();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 7:
                if (field.Type == Thrift.Protocol.TType.Double) {
                    hit_rate_ = iprot.ReadDouble();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            case 8:
                if (field.Type == Thrift.Protocol.TType.I32) {
                    hit_val_ = iprot.ReadI32();
                } else {
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                }
                break;
            // Unknown IDs are skipped, so a stream that carries extra fields still reads.
            default:
                Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }
    /// <summary>
    /// Every scalar field is written unconditionally, even when it holds its default of zero.
    /// </summary>
    public override void Write(Thrift.Protocol.TProtocol oprot) {
        base.Write(oprot);
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("OperationBulletFly");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field;
        field = default(Thrift.Protocol.TField);
        field.Name = "bullet_id_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(bullet_id_);
        oprot.WriteFieldEnd();
        field.Name = "class_id_";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(class_id_);
        oprot.WriteFieldEnd();
        field.Name = "level_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(level_);
        oprot.WriteFieldEnd();
        field.Name = "skill_id_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(skill_id_);
        oprot.WriteFieldEnd();
        // target_pos_ is the only field written conditionally. If it were null, field 5 would be
        // left out and a reader would keep its own previous position.
        if (target_pos_ != null) {
            field.Name = "target_pos_";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            target_pos_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        field.Name = "target_type_";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(target_type_);
        oprot.WriteFieldEnd();
        field.Name = "hit_rate_";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(hit_rate_);
        oprot.WriteFieldEnd();
        field.Name = "hit_val_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(hit_val_);
        oprot.WriteFieldEnd();
        // The stop marker ends the field list, and Read's loop exits only when it meets it.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
    public override string ToString() {
        System.Text.StringBuilder sb = new System.Text.StringBuilder("OperationBulletFly(");
        sb.Append(base.ToString());
        sb.Append("bullet_id_: ");
        sb.Append(bullet_id_);
        sb.Append(",class_id_: ");
        sb.Append(class_id_);
        sb.Append(",level_: ");
        sb.Append(level_);
        sb.Append(",skill_id_: ");
        sb.Append(skill_id_);
        sb.Append(",target_pos_: ");
        // Guarded against null as in Write; the scalars need no guard. hit_rate_ is printed with
        // the current culture's default double formatting.
        sb.Append(target_pos_ != null ? target_pos_.ToString() : "<null>");
        sb.Append(",target_type_: ");
        sb.Append(target_type_);
        sb.Append(",hit_rate_: ");
        sb.Append(hit_rate_);
        sb.Append(",hit_val_: ");
        sb.Append(hit_val_);
        sb.Append(")");
        return sb.ToString();
    }
}
