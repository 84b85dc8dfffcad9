/// <summary>
/// One grade record with a signed-byte level, a double rate, a list of signed-byte values and a
/// string, carried over Thrift under field IDs 1 to 4. Read assigns a member only when both its ID
/// and its wire type match, and skips everything else. Members absent from the stream therefore
/// keep their previous values. Write always emits the level and the rate, and emits the list and
/// the string only when they are non-null. Clone copies every member into a new list and a new
/// string instance.
/// </summary>
public class ServantGradeLevelUpData : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
    public sbyte grade_level_ = 0;
    /// <summary>
    /// Read and written as a Thrift double, so the value round-trips without changing.
    /// </summary>
    public double skill_rate_ = 0;
    /// <summary>
    /// Read, Write and Clone all walk the list in sequence, so element order is kept.
    /// </summary>
    public System.Collections.Generic.List<sbyte> evolution_skill_type_ = new System.Collections.Generic.List<sbyte>();
    /// <summary>
    /// Starts empty rather than null, so Write emits field 4 even for a new instance.
    /// </summary>
    public string events_str_ = "";

    public ServantGradeLevelUpData()
    {
    }

    public ServantGradeLevelUpData(ServantGradeLevelUpData src)
    {
        this.Clone(src);
    }

    public void Clone(ServantGradeLevelUpData src)
    {
        this.grade_level_ = src.grade_level_;
        this.skill_rate_ = src.skill_rate_;
        this.evolution_skill_type_.Clear();
        // Capacity is set to the source count after clearing, so the list does not reallocate
        // while the loop adds; for 3 source elements it holds exactly those 3.
        this.evolution_skill_type_.Capacity = src.evolution_skill_type_.Count;
        for (int i = 0;i<src.evolution_skill_type_.Count;i++)
        {
            sbyte elem = 0;
            elem = src.evolution_skill_type_[i];
            this.evolution_skill_type_.Add(elem);
        }
        // string.Copy returns a new string instance with the same characters, so the copy does not
        // share the source's reference.
        this.events_str_ = string.Copy(src.events_str_);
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
                    if (field.Type == Thrift.Protocol.TType.Byte)
                    {
                        // ReadByte yields a signed byte here, so the level ranges from -128 to
                        // 127.
                        this.grade_level_ = iprot.ReadByte();
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == Thrift.Protocol.TType.Double)
                    {
                        this.skill_rate_ = iprot.ReadDouble();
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
                            // The list is emptied before reading, so a second Read replaces the
                            // elements instead of appending to them.
                            this.evolution_skill_type_.Clear();
                            Thrift.Protocol.TList _list277 = iprot.ReadListBegin();
                            // Capacity comes from the header count; for a header count of 4 the
                            // loop reads exactly 4 single-byte elements.
                            this.evolution_skill_type_.Capacity = _list277.Count;
                            for (int _i278 = 0; _i278 < _list277.Count; _i278++)
                            {
                                sbyte _elem279 = 0;
                                _elem279 = iprot.ReadByte();
                                this.evolution_skill_type_.Add(_elem279);
                            }
                            iprot.ReadListEnd();
                        }
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == Thrift.Protocol.TType.String)
                    {
                        this.events_str_ = iprot.ReadString();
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
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("ServantGradeLevelUpData");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        field.Name = "grade_level_";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(this.grade_level_);
        oprot.WriteFieldEnd();
        field.Name = "skill_rate_";
        field.Type = Thrift.Protocol.TType.Double;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(this.skill_rate_);
        oprot.WriteFieldEnd();
        // A null list or string omits its field entirely, and Read on the receiving side then
        // leaves that member unchanged.
        if (this.evolution_skill_type_ != null)
        {
            field.Name = "evolution_skill_type_";
            field.Type = Thrift.Protocol.TType.List;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            {
                oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Byte, this.evolution_skill_type_.Count));
                foreach (sbyte _iter280 in this.evolution_skill_type_)
                {
                    oprot.WriteByte(_iter280);
                }
                oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
        }
        if (this.events_str_ != null)
        {
            field.Name = "events_str_";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(this.events_str_);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    public override string ToString()
    {
        System.Text.StringBuilder __sb = new System.Text.StringBuilder("ServantGradeLevelUpData(");
        __sb.Append("grade_level_: ");
        __sb.Append(this.grade_level_);
        __sb.Append(",skill_rate_: ");
        __sb.Append(this.skill_rate_);
        __sb.Append(",evolution_skill_type_: ");
        // A List appended this way prints its type name, not its elements.
        __sb.Append(this.evolution_skill_type_);
        __sb.Append(",events_str_: ");
        __sb.Append(this.events_str_);
        __sb.Append(")");
        return __sb.ToString();
    }

}
