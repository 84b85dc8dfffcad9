/// <summary>
/// Maps a signed-byte key to a ServantGradeLevelUpData record and carries the table over a Thrift
/// protocol as field 1. Read fills the map by handing each value to ServantGradeLevelUpData.Read.
/// Write emits each key as a byte followed by the nested struct through
/// ServantGradeLevelUpData.Write, so both directions depend on the nested type's own field layout.
/// Clone builds a new value object for every entry rather than sharing the source's records.
/// </summary>
public class ServantGradeLevelUpCfg : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
    /// <summary>
    /// This is the only field; when a key repeats in the stream, the later entry overwrites the
    /// earlier one.
    /// </summary>
    public CoreSystem.Basis.Map<sbyte, ServantGradeLevelUpData> datas_ = new CoreSystem.Basis.Map<sbyte, ServantGradeLevelUpData>(0);

    public ServantGradeLevelUpCfg()
    {
    }

    public ServantGradeLevelUpCfg(ServantGradeLevelUpCfg src)
    {
        this.Clone(src);
    }

    public void Clone(ServantGradeLevelUpCfg src)
    {
        {
            this.datas_.Reset(src.datas_.Count);
            foreach (System.Collections.Generic.KeyValuePair<sbyte, ServantGradeLevelUpData> pair in src.datas_)
            {
                sbyte key = 0;
                // A fresh instance is made for each entry and filled by its own Clone, so changes
                // to the copy do not reach the source's records.
                ServantGradeLevelUpData value = new ServantGradeLevelUpData();
                key = pair.Key;
                value.Clone(pair.Value);
                this.datas_[key] = value;
            }
        }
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
                            // Old entries are dropped only when field 1 is present as a map; if
                            // the field is absent or has the wrong type, the map keeps what it
                            // held.
                            this.datas_.Clear();
                            Thrift.Protocol.TMap _map281 = iprot.ReadMapBegin();
                            this.datas_.Reset(_map281.Count);
                            for (int _i282 = 0; _i282 < _map281.Count; _i282++)
                            {
                                sbyte _key283 = 0;
                                ServantGradeLevelUpData _val284 = new ServantGradeLevelUpData();
                                _key283 = iprot.ReadByte();
                                // The nested Read consumes the whole struct, including its Stop
                                // marker, which leaves the stream positioned at the next key.
                                _val284.Read(iprot);
                                this.datas_[_key283] = _val284;
                            }
                            iprot.ReadMapEnd();
                        }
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ServantGradeLevelUpCfg");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (this.datas_ != null)
        {
            field.Name = "datas_";
            field.Type = Thrift.Protocol.TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            {
                // The header declares Byte keys, Struct values and the entry count; Read loops by
                // that count, so it must equal the number of pairs written after it.
                oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.Byte, Thrift.Protocol.TType.Struct, this.datas_.Count));
                foreach (System.Collections.Generic.KeyValuePair<sbyte, ServantGradeLevelUpData> _iter285 in this.datas_)
                {
                    oprot.WriteByte(_iter285.Key);
                    _iter285.Value.Write(oprot);
                }
                oprot.WriteMapEnd();
            }
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    public override string ToString()
    {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("ServantGradeLevelUpCfg(");
        __sb.Append("datas_: ");
        __sb.Append(this.datas_);
        __sb.Append(")");
        return __sb.ToString();
    }

}
