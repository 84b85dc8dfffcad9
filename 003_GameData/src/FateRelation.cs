/// <summary>
/// Describes one relation record: a short id, name and description strings, several small numeric
/// codes, a buff reference, and a list of related int ids. It maps the record to a Thrift struct
/// with field IDs 1 to 10. Read dispatches each incoming field by ID and type. Write always emits
/// the numeric fields, but emits the strings and the list only when they are non-null. Clone copies
/// everything into this instance. FateRelationCfgData keys these records by short and calls their
/// Read, Write and Clone for each entry.
/// </summary>
public class FateRelation : Thrift.Protocol.TBase
{
  public short id_ = 0;
  /// <summary>
  /// Initialized to empty rather than null, so Write emits field 2 and Clone's string.Copy has a
  /// value to work with on a freshly built instance.
  /// </summary>
  public string name_ = "";
  public string description_ = "";
  public sbyte type_ = 0;
  public sbyte accomplish_type_ = 0;
  public short accomplish_rate_ = 0;
  public short accomplish_value_ = 0;
  public short buff_id_ = 0;
  public sbyte buff_level_ = 0;
  /// <summary>
  /// Starts as an empty list, so Clone and Read can fill it in place.
  /// </summary>
  public System.Collections.Generic.List<int> related_ids_ = new System.Collections.Generic.List<int>();
  
  public FateRelation() {
  }
  
  public FateRelation(FateRelation src) {
    Clone(src);
  }
  
  /// <summary>
  /// Every reference field of src must be non-null. string.Copy throws ArgumentNullException on
  /// null, and the list's Count is read directly.
  /// </summary>
  public void Clone(FateRelation src)
  {
    id_ = src.id_;
    name_ = string.Copy(src.name_);
    description_ = string.Copy(src.description_);
    type_ = src.type_;
    accomplish_type_ = src.accomplish_type_;
    accomplish_rate_ = src.accomplish_rate_;
    accomplish_value_ = src.accomplish_value_;
    buff_id_ = src.buff_id_;
    buff_level_ = src.buff_level_;
    // The list is refilled in place, so the object stays the same and only its contents change. A
    // source holding ids [4, 9] leaves exactly [4, 9] here, whatever was there before.
    related_ids_.Clear();
    related_ids_.Capacity = src.related_ids_.Count;
    for( int _iter22 = 0; _iter22 < src.related_ids_.Count; ++_iter22)
    {
      int _elem23;
      _elem23 = (default(int));
      _elem23 = src.related_ids_[_iter22];
      related_ids_.Add(_elem23);
    }
  }
  
  /// <summary>
  /// Only fields present in the stream are assigned. A record lacking field 10 keeps its current
  /// related_ids_ contents.
  /// </summary>
  public virtual void Read (Thrift.Protocol.TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == Thrift.Protocol.TType.I16) {
            id_ = iprot.ReadI16();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          // String fields replace the reference outright with the newly read string.
          if (field.Type == Thrift.Protocol.TType.String) {
            name_ = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == Thrift.Protocol.TType.String) {
            description_ = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == Thrift.Protocol.TType.Byte) {
            type_ = iprot.ReadByte();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == Thrift.Protocol.TType.Byte) {
            accomplish_type_ = iprot.ReadByte();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == Thrift.Protocol.TType.I16) {
            accomplish_rate_ = iprot.ReadI16();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == Thrift.Protocol.TType.I16) {
            accomplish_value_ = iprot.ReadI16();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == Thrift.Protocol.TType.I16) {
            buff_id_ = iprot.ReadI16();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == Thrift.Protocol.TType.Byte) {
            buff_level_ = iprot.ReadByte();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 10:
          if (field.Type == Thrift.Protocol.TType.List) {
            {
              // The list is cleared before Capacity is set, so the new capacity cannot be below
              // Count, which List rejects with ArgumentOutOfRangeException.
              related_ids_.Clear();
              Thrift.Protocol.TList _list24 = iprot.ReadListBegin();
              related_ids_.Capacity = _list24.Count;
              // Each element is a bare I32, as declared by the list header. A header count of 3
              // yields exactly three ReadI32 calls.
              for( int _i25 = 0; _i25 < _list24.Count; ++_i25)
              {
                int _elem26;
                _elem26 = (default(int));
                _elem26 = iprot.ReadI32();
                related_ids_.Add(_elem26);
              }
              iprot.ReadListEnd();
            }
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
  
  public virtual void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("FateRelation");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "id_";
    field.Type = Thrift.Protocol.TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(id_);
    oprot.WriteFieldEnd();
    // Strings and the list are written only when non-null. A null name_ drops field 2 from the
    // output, and a reader then keeps its own current value for that field.
    if (name_ != null) {
      field.Name = "name_";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(name_);
      oprot.WriteFieldEnd();
    }
    if (description_ != null) {
      field.Name = "description_";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(description_);
      oprot.WriteFieldEnd();
    }
    field.Name = "type_";
    field.Type = Thrift.Protocol.TType.Byte;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(type_);
    oprot.WriteFieldEnd();
    field.Name = "accomplish_type_";
    field.Type = Thrift.Protocol.TType.Byte;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(accomplish_type_);
    oprot.WriteFieldEnd();
    field.Name = "accomplish_rate_";
    field.Type = Thrift.Protocol.TType.I16;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(accomplish_rate_);
    oprot.WriteFieldEnd();
    field.Name = "accomplish_value_";
    field.Type = Thrift.Protocol.TType.I16;
    field.ID = 7;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(accomplish_value_);
    oprot.WriteFieldEnd();
    field.Name = "buff_id_";
    field.Type = Thrift.Protocol.TType.I16;
    field.ID = 8;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(buff_id_);
    oprot.WriteFieldEnd();
    field.Name = "buff_level_";
    field.Type = Thrift.Protocol.TType.Byte;
    field.ID = 9;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(buff_level_);
    oprot.WriteFieldEnd();
    if (related_ids_ != null) {
      field.Name = "related_ids_";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      {
        // The header declares I32 elements and the list's count. That count must equal the number
        // of WriteI32 calls that follow, or a reader's loop falls out of step with the stream.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I32, related_ids_.Count));
        for (int _iter27 = 0; _iter27 < related_ids_.Count; ++_iter27)
        {
          oprot.WriteI32(related_ids_[_iter27]);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }
  
  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("FateRelation(");
    __sb.Append("id_: ");
    __sb.Append(id_);
    __sb.Append(",name_: ");
    __sb.Append(name_);
    __sb.Append(",description_: ");
    __sb.Append(description_);
    __sb.Append(",type_: ");
    __sb.Append(type_);
    __sb.Append(",accomplish_type_: ");
    __sb.Append(accomplish_type_);
    __sb.Append(",accomplish_rate_: ");
    __sb.Append(accomplish_rate_);
    __sb.Append(",accomplish_value_: ");
    __sb.Append(accomplish_value_);
    __sb.Append(",buff_id_: ");
    __sb.Append(buff_id_);
    __sb.Append(",buff_level_: ");
    __sb.Append(buff_level_);
    __sb.Append(",related_ids_: ");
    // StringBuilder.Append(object) uses List's own ToString, which gives the type name, not the
    // individual ids.
    __sb.Append(related_ids_);
    __sb.Append(")");
    return __sb.ToString();
  }
  
}
