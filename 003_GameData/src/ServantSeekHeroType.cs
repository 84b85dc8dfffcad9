/// <summary>
/// One entry with a 16-bit id, a signed-byte type code and four 32-bit integers, carried over
/// Thrift under field IDs 1 to 6 in order. Read fills a member only when its ID arrives with the
/// matching wire type, and skips mismatches and unknown IDs, so absent members keep their current
/// values. Write emits all six fields every time. Clone copies them by plain assignment because
/// every member is a value type. ServantSeekHeroCfg keeps instances of this type as map values,
/// copying them through this Clone and reading them through this Read.
/// </summary>
public class ServantSeekHeroType : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
    public short id_ = 0;
    /// <summary>
    /// Travels as a single signed byte, so the range is -128 to 127.
    /// </summary>
    public sbyte cost_type_ = 0;
    public int cost_ = 0;
    /// <summary>
    /// Fields 3 to 6 are all 32-bit integers and are read and written as I32.
    /// </summary>
    public int seek_item_classid_ = 0;
    public int seek_item_count_ = 0;
    public int run_count_ = 0;

    public ServantSeekHeroType()
    {
    }

    public ServantSeekHeroType(ServantSeekHeroType src)
    {
        this.Clone(src);
    }

    public void Clone(ServantSeekHeroType src)
    {
        this.id_ = src.id_;
        this.cost_type_ = src.cost_type_;
        this.cost_ = src.cost_;
        this.seek_item_classid_ = src.seek_item_classid_;
        this.seek_item_count_ = src.seek_item_count_;
        this.run_count_ = src.run_count_;
    }

    public virtual void Read(Thrift.Protocol.TProtocol iprot)
    {
        iprot.ReadStructBegin();
        while (true)
        {
            // Each pass reads one field header, and the loop ends only on the Stop marker that
            // Write places after field 6.
            Thrift.Protocol.TField field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop)
            {
                break;
            }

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
                case 2:
                    // ID 2 must arrive as Byte; a wider integer under ID 2 is skipped rather than
                    // narrowed.
                    if (field.Type == Thrift.Protocol.TType.Byte)
                    {
                        this.cost_type_ = iprot.ReadByte();
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    // IDs 3 to 6 all expect I32; a mismatch on any one of them skips only that
                    // field, and the loop goes on to the next.
                    if (field.Type == Thrift.Protocol.TType.I32)
                    {
                        this.cost_ = iprot.ReadI32();
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == Thrift.Protocol.TType.I32)
                    {
                        this.seek_item_classid_ = iprot.ReadI32();
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == Thrift.Protocol.TType.I32)
                    {
                        this.seek_item_count_ = iprot.ReadI32();
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == Thrift.Protocol.TType.I32)
                    {
                        this.run_count_ = iprot.ReadI32();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ServantSeekHeroType");
        oprot.WriteStructBegin(struc);
        // One TField object is reused for all six headers, so each field's name, type and ID are
        // set before its WriteFieldBegin.
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        field.Name = "id_";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(this.id_);
        oprot.WriteFieldEnd();
        field.Name = "cost_type_";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(this.cost_type_);
        oprot.WriteFieldEnd();
        field.Name = "cost_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(this.cost_);
        oprot.WriteFieldEnd();
        field.Name = "seek_item_classid_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(this.seek_item_classid_);
        oprot.WriteFieldEnd();
        field.Name = "seek_item_count_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(this.seek_item_count_);
        oprot.WriteFieldEnd();
        field.Name = "run_count_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(this.run_count_);
        oprot.WriteFieldEnd();
        // Stop ends the struct after field 6, which is the point where Read's loop breaks.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    public override string ToString()
    {
        // Prints all six members in field-ID order as name and value pairs.
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("ServantSeekHeroType(");
        __sb.Append("id_: ");
        __sb.Append(this.id_);
        __sb.Append(",cost_type_: ");
        __sb.Append(this.cost_type_);
        __sb.Append(",cost_: ");
        __sb.Append(this.cost_);
        __sb.Append(",seek_item_classid_: ");
        __sb.Append(this.seek_item_classid_);
        __sb.Append(",seek_item_count_: ");
        __sb.Append(this.seek_item_count_);
        __sb.Append(",run_count_: ");
        __sb.Append(this.run_count_);
        __sb.Append(")");
        return __sb.ToString();
    }

}
