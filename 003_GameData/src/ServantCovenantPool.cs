/// <summary>
/// Holds a map of 16-bit keys to 16-bit values plus one 16-bit limit, and moves them to and from a
/// Thrift protocol stream under field IDs 1 and 2. Read walks field headers until the Stop marker.
/// It fills the map from field 1 and the limit from field 2, and skips any field with another ID or
/// an unexpected wire type. Write emits the same two IDs in that order, so what Write produces
/// reads back through Read. Clone and the copy constructor copy both members from another instance,
/// and ToString gives a one-line debug form.
/// </summary>
public class ServantCovenantPool : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
    /// <summary>
    /// Each entry is stored by indexer assignment, so a key that appears twice in the input keeps
    /// the value of its last occurrence.
    /// </summary>
    public CoreSystem.Basis.Map<short, short> servnat_pool_ = new CoreSystem.Basis.Map<short, short>(0);
    /// <summary>
    /// Stays 0 unless field 2 arrives with wire type I16 or the value is copied in by Clone.
    /// </summary>
    public short max_value_ = 0;

    public ServantCovenantPool()
    {
    }

    public ServantCovenantPool(ServantCovenantPool src)
    {
        this.Clone(src);
    }

    public void Clone(ServantCovenantPool src)
    {
        {
            // The map is sized for the source's entry count, then each source pair is assigned
            // into this map by key.
            this.servnat_pool_.Reset(src.servnat_pool_.Count);
            foreach (System.Collections.Generic.KeyValuePair<short, short> pair in src.servnat_pool_)
            {
                short key = 0;
                short value = 0;
                key = pair.Key;
                value = pair.Value;
                this.servnat_pool_[key] = value;
            }
        }
        this.max_value_ = src.max_value_;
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
                    if (field.Type == Thrift.Protocol.TType.Map)
                    {
                        {
                            // Cleared first so that entries left from an earlier Read or Clone do
                            // not mix with the incoming map.
                            this.servnat_pool_.Clear();
                            Thrift.Protocol.TMap _map576 = iprot.ReadMapBegin();
                            this.servnat_pool_.Reset(_map576.Count);
                            // Each entry is a key then a value, both read as I16; for a header
                            // count of 2 followed by 3, 5, 7, 1 the map ends as {3:5, 7:1}.
                            for (int _i577 = 0; _i577 < _map576.Count; _i577++)
                            {
                                short _key578 = 0;
                                short _val579 = 0;
                                _key578 = iprot.ReadI16();
                                _val579 = iprot.ReadI16();
                                this.servnat_pool_[_key578] = _val579;
                            }
                            iprot.ReadMapEnd();
                        }
                    }
                    else
                    {
                        // A field 1 that is not a map is skipped whole, and the current map is
                        // left untouched.
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == Thrift.Protocol.TType.I16)
                    {
                        this.max_value_ = iprot.ReadI16();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ServantCovenantPool");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // The map is written only when it is non-null, while max_value_ below is always written,
        // even when it is 0.
        if (this.servnat_pool_ != null)
        {
            field.Name = "servnat_pool_";
            field.Type = Thrift.Protocol.TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            {
                // The header records key type I16, value type I16 and the entry count, and Read
                // uses that count as its loop bound.
                oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I16, Thrift.Protocol.TType.I16, this.servnat_pool_.Count));
                foreach (System.Collections.Generic.KeyValuePair<short, short> _iter580 in this.servnat_pool_)
                {
                    oprot.WriteI16(_iter580.Key);
                    oprot.WriteI16(_iter580.Value);
                }
                oprot.WriteMapEnd();
            }
            oprot.WriteFieldEnd();
        }
        field.Name = "max_value_";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(this.max_value_);
        oprot.WriteFieldEnd();
        // The Stop marker ends the field loop in Read; without it a reader would go on treating
        // the following bytes as field headers.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    public override string ToString()
    {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("ServantCovenantPool(");
        __sb.Append("servnat_pool_: ");
        // The output here is whatever the map type's own ToString returns.
        __sb.Append(this.servnat_pool_);
        __sb.Append(",max_value_: ");
        __sb.Append(this.max_value_);
        __sb.Append(")");
        return __sb.ToString();
    }

}
