/// <summary>
/// Pairs a 16-bit class identifier with a 32-bit id and carries them over Thrift under field IDs 1
/// and 3. Read matches only those two IDs, each with its expected type. Any other ID, including 2,
/// falls to the default branch and is skipped. Write always emits both values, even when they are
/// 0.
/// </summary>
public class ServantOfflineData : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
    public short servant_class_id_ = 0;
    /// <summary>
    /// Carried under field ID 3, not 2, and Read and Write must keep using the same ID for the
    /// value to round-trip.
    /// </summary>
    public int ai_id_ = 0;

    public ServantOfflineData()
    {
    }

    public ServantOfflineData(ServantOfflineData src)
    {
        this.Clone(src);
    }

    public void Clone(ServantOfflineData src)
    {
        // Both members are value types, so plain assignment gives a fully separate copy.
        this.servant_class_id_ = src.servant_class_id_;
        this.ai_id_ = src.ai_id_;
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

            switch (field.ID)
            {
                case 1:
                    if (field.Type == Thrift.Protocol.TType.I16)
                    {
                        this.servant_class_id_ = iprot.ReadI16();
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                // ID 3 is accepted only with type I32; any other type under ID 3 is skipped, and
                // ai_id_ keeps its value.
                case 3:
                    if (field.Type == Thrift.Protocol.TType.I32)
                    {
                        this.ai_id_ = iprot.ReadI32();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ServantOfflineData");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        field.Name = "servant_class_id_";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(this.servant_class_id_);
        oprot.WriteFieldEnd();
        field.Name = "ai_id_";
        field.Type = Thrift.Protocol.TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(this.ai_id_);
        oprot.WriteFieldEnd();
        // The Stop marker tells Read's loop that the struct has ended.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    public override string ToString()
    {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("ServantOfflineData(");
        __sb.Append("servant_class_id_: ");
        __sb.Append(this.servant_class_id_);
        __sb.Append(",ai_id_: ");
        __sb.Append(this.ai_id_);
        __sb.Append(")");
        return __sb.ToString();
    }

}
