/// <summary>
/// Describes one column with a 16-bit id, a 16-bit level threshold, a boolean flag and two 16-bit
/// production values, carried over Thrift under field IDs 1, 3, 4, 6 and 7. IDs 2 and 5 have no
/// case in Read, so a stream that carries them sends them to the default branch, where they are
/// skipped. Write always emits all five fields in ID order, so a written instance reads back with
/// every member set. Clone copies the five value-type members by plain assignment.
/// </summary>
public class ServantSeekHeroColumnData : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
    /// <summary>
    /// Travels under field ID 1 as an I16.
    /// </summary>
    public short id_ = 0;
    /// <summary>
    /// Travels under field ID 3, not 2, as an I16.
    /// </summary>
    public short open_vip_level_ = 0;
    /// <summary>
    /// Accepted only when the wire type is Bool; any other type under ID 4 leaves the flag
    /// unchanged.
    /// </summary>
    public bool custom_ = false;
    public short produce_count_ = 0;
    public short produce_quality_ = 0;

    public ServantSeekHeroColumnData()
    {
        // The flag is false for a new instance and stays false through Read unless field 4
        // arrives.
        this.custom_ = false;
    }

    public ServantSeekHeroColumnData(ServantSeekHeroColumnData src)
    {
        this.Clone(src);
    }

    public void Clone(ServantSeekHeroColumnData src)
    {
        this.id_ = src.id_;
        this.open_vip_level_ = src.open_vip_level_;
        this.custom_ = src.custom_;
        this.produce_count_ = src.produce_count_;
        this.produce_quality_ = src.produce_quality_;
    }

    public virtual void Read(Thrift.Protocol.TProtocol iprot)
    {
        iprot.ReadStructBegin();
        while (true)
        {
            Thrift.Protocol.TField field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop)
            {
                break;
            }

            // The switch looks at the field ID alone, and the inner type check then skips a field
            // that arrives with an unexpected type instead of misreading it.
            switch (field.ID)
            {
                case 1:
                    if (field.Type == Thrift.Protocol.TType.I16)
                    {
                        this.id_ = iprot.ReadI16();
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == Thrift.Protocol.TType.I16)
                    {
                        this.open_vip_level_ = iprot.ReadI16();
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == Thrift.Protocol.TType.Bool)
                    {
                        this.custom_ = iprot.ReadBool();
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                // Field 6 holds produce_count_ and field 7 holds produce_quality_, both as I16.
                case 6:
                    if (field.Type == Thrift.Protocol.TType.I16)
                    {
                        this.produce_count_ = iprot.ReadI16();
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 7:
                    if (field.Type == Thrift.Protocol.TType.I16)
                    {
                        this.produce_quality_ = iprot.ReadI16();
                    }
                    else
                    {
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
    
    public virtual void Write(Thrift.Protocol.TProtocol oprot)
    {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ServantSeekHeroColumnData");
        oprot.WriteStructBegin(struc);
        // One TField object is reused for every header, with its name, type and ID set before each
        // WriteFieldBegin.
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        field.Name = "id_";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(this.id_);
        oprot.WriteFieldEnd();
        field.Name = "open_vip_level_";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(this.open_vip_level_);
        oprot.WriteFieldEnd();
        field.Name = "custom_";
        field.Type = Thrift.Protocol.TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(this.custom_);
        oprot.WriteFieldEnd();
        field.Name = "produce_count_";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(this.produce_count_);
        oprot.WriteFieldEnd();
        field.Name = "produce_quality_";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(this.produce_quality_);
        oprot.WriteFieldEnd();
        // The Stop marker after ID 7 ends Read's loop.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    public override string ToString()
    {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("ServantSeekHeroColumnData(");
        __sb.Append("id_: ");
        __sb.Append(this.id_);
        __sb.Append(",open_vip_level_: ");
        __sb.Append(this.open_vip_level_);
        __sb.Append(",custom_: ");
        // StringBuilder.Append(bool) writes True or False here.
        __sb.Append(this.custom_);
        __sb.Append(",produce_count_: ");
        __sb.Append(this.produce_count_);
        __sb.Append(",produce_quality_: ");
        __sb.Append(this.produce_quality_);
        __sb.Append(")");
        return __sb.ToString();
    }

}
