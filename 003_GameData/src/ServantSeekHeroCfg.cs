/// <summary>
/// Bundles three collections under Thrift field IDs 1 to 3: a map from 16-bit keys to
/// ServantSeekHeroType, a list of ServantSeekHeroColumnData records, and a list of 16-bit values.
/// Read and Write pass each nested element to that type's own Read or Write, so this struct's wire
/// layout includes theirs. Clone builds new nested instances for every map value and list element,
/// so the copy can be edited without touching the source. On Read, a collection is replaced only
/// when its field arrives with the right type; otherwise it keeps its contents.
/// </summary>
public class ServantSeekHeroCfg : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
    /// <summary>
    /// Keyed by the I16 read before each value, and a duplicate key keeps the last value read.
    /// </summary>
    public CoreSystem.Basis.Map<short, ServantSeekHeroType> servant_seek_type_ = new CoreSystem.Basis.Map<short, ServantSeekHeroType>(0);
    /// <summary>
    /// Records keep the order in which they are read, written and cloned.
    /// </summary>
    public System.Collections.Generic.List<ServantSeekHeroColumnData> servant_seek_column_ = new System.Collections.Generic.List<ServantSeekHeroColumnData>();
    /// <summary>
    /// Plain 16-bit values, copied and serialized element by element in order.
    /// </summary>
    public System.Collections.Generic.List<short> servants_ = new System.Collections.Generic.List<short>();

    public ServantSeekHeroCfg()
    {
    }

    public ServantSeekHeroCfg(ServantSeekHeroCfg src)
    {
        this.Clone(src);
    }

    public void Clone(ServantSeekHeroCfg src)
    {
        {
            // The map is sized to the source count before copying, and each value is a new
            // ServantSeekHeroType filled by its own Clone.
            this.servant_seek_type_.Reset(src.servant_seek_type_.Count);
            foreach (System.Collections.Generic.KeyValuePair<short, ServantSeekHeroType> pair in src.servant_seek_type_)
            {
                short key = 0;
                ServantSeekHeroType value = new ServantSeekHeroType();
                key = pair.Key;
                value.Clone(pair.Value);
                this.servant_seek_type_[key] = value;
            }
        }
        // Cleared before it is refilled, so cloning onto an existing instance replaces the list
        // instead of appending to it.
        this.servant_seek_column_.Clear();
        this.servant_seek_column_.Capacity = src.servant_seek_column_.Count;
        for (int i = 0;i<src.servant_seek_column_.Count;i++)
        {
            ServantSeekHeroColumnData elem = new ServantSeekHeroColumnData();
            elem.Clone(src.servant_seek_column_[i]);
            this.servant_seek_column_.Add(elem);
        }
        this.servants_.Clear();
        this.servants_.Capacity = src.servants_.Count;
        for (int i = 0;i<src.servants_.Count;i++)
        {
            // The elements are shorts, so assignment copies them directly.
            short elem = 0;
            elem = src.servants_[i];
            this.servants_.Add(elem);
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
                            // Old entries are dropped only when field 1 arrives as a map; a field
                            // 1 of another type is skipped, and the old entries stay.
                            this.servant_seek_type_.Clear();
                            Thrift.Protocol.TMap _map406 = iprot.ReadMapBegin();
                            this.servant_seek_type_.Reset(_map406.Count);
                            for (int _i407 = 0; _i407 < _map406.Count; _i407++)
                            {
                                short _key408 = 0;
                                ServantSeekHeroType _val409 = new ServantSeekHeroType();
                                _key408 = iprot.ReadI16();
                                // Each value's Read consumes its whole nested struct, up to its
                                // own Stop marker, before the next key is read.
                                _val409.Read(iprot);
                                this.servant_seek_type_[_key408] = _val409;
                            }
                            iprot.ReadMapEnd();
                        }
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == Thrift.Protocol.TType.List)
                    {
                        {
                            this.servant_seek_column_.Clear();
                            Thrift.Protocol.TList _list410 = iprot.ReadListBegin();
                            // Capacity comes from the header count; for a header count of 3 the
                            // loop creates and reads exactly 3 records.
                            this.servant_seek_column_.Capacity = _list410.Count;
                            for (int _i411 = 0; _i411 < _list410.Count; _i411++)
                            {
                                ServantSeekHeroColumnData _elem412 = new ServantSeekHeroColumnData();
                                _elem412.Read(iprot);
                                this.servant_seek_column_.Add(_elem412);
                            }
                            iprot.ReadListEnd();
                        }
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == Thrift.Protocol.TType.List)
                    {
                        {
                            // Same clear-then-fill order as the column list, with plain I16
                            // elements.
                            this.servants_.Clear();
                            Thrift.Protocol.TList _list413 = iprot.ReadListBegin();
                            this.servants_.Capacity = _list413.Count;
                            for (int _i414 = 0; _i414 < _list413.Count; _i414++)
                            {
                                short _elem415 = 0;
                                _elem415 = iprot.ReadI16();
                                this.servants_.Add(_elem415);
                            }
                            iprot.ReadListEnd();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ServantSeekHeroCfg");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (this.servant_seek_type_ != null)
        {
            field.Name = "servant_seek_type_";
            field.Type = Thrift.Protocol.TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            {
                // The key type, value type and count in this header must match what follows,
                // because Read loops by that count and reads keys as I16 and values as structs.
                oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I16, Thrift.Protocol.TType.Struct, this.servant_seek_type_.Count));
                foreach (System.Collections.Generic.KeyValuePair<short, ServantSeekHeroType> _iter416 in this.servant_seek_type_)
                {
                    oprot.WriteI16(_iter416.Key);
                    _iter416.Value.Write(oprot);
                }
                oprot.WriteMapEnd();
            }
            oprot.WriteFieldEnd();
        }
        if (this.servant_seek_column_ != null)
        {
            field.Name = "servant_seek_column_";
            field.Type = Thrift.Protocol.TType.List;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            {
                // Each record is written through its own Write, which ends with that record's own
                // Stop marker.
                oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, this.servant_seek_column_.Count));
                foreach (ServantSeekHeroColumnData _iter417 in this.servant_seek_column_)
                {
                    _iter417.Write(oprot);
                }
                oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
        }
        // As with the two fields above, a null list leaves field 3 out of the stream.
        if (this.servants_ != null)
        {
            field.Name = "servants_";
            field.Type = Thrift.Protocol.TType.List;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            {
                oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I16, this.servants_.Count));
                foreach (short _iter418 in this.servants_)
                {
                    oprot.WriteI16(_iter418);
                }
                oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
        }
        // The Stop marker ends this struct's field loop on the reading side.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    public override string ToString()
    {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("ServantSeekHeroCfg(");
        __sb.Append("servant_seek_type_: ");
        __sb.Append(this.servant_seek_type_);
        __sb.Append(",servant_seek_column_: ");
        // List fields appended here print their type name, not their elements.
        __sb.Append(this.servant_seek_column_);
        __sb.Append(",servants_: ");
        __sb.Append(this.servants_);
        __sb.Append(")");
        return __sb.ToString();
    }

}
