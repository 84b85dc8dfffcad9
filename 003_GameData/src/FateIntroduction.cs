/// <summary>
/// Carries one record of four scalar fields: an int id, two sbyte type codes and an int of related
/// data. It serializes the record as a Thrift struct with field IDs 1 to 4. Read fills only the
/// fields whose ID and wire type both match. Write always emits all four in ID order, and Clone
/// copies them by value. FateIntroductionCfgData stores lists of these records and calls their
/// Read, Write and Clone for each element.
/// </summary>
public class FateIntroduction : Thrift.Protocol.TBase
{
  public int id_;
  public sbyte fate_type_ = 0;
  public sbyte target_type_ = 0;
  public int related_data_;
  
  public FateIntroduction() {
  }
  
  public FateIntroduction(FateIntroduction src) {
    Clone(src);
  }
  
  public void Clone(FateIntroduction src)
  {
    id_ = src.id_;
    fate_type_ = src.fate_type_;
    target_type_ = src.target_type_;
    related_data_ = src.related_data_;
  }
  
  /// <summary>
  /// Fields absent from the stream keep their previous values, so reading into a reused object can
  /// leave data from its earlier state.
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
          // The type is checked before reading. If field 1 arrives as, say, I16, it is skipped and
          // id_ keeps its value, so the bytes are never misread as an I32.
          if (field.Type == Thrift.Protocol.TType.I32) {
            id_ = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.Byte) {
            fate_type_ = iprot.ReadByte();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == Thrift.Protocol.TType.Byte) {
            target_type_ = iprot.ReadByte();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == Thrift.Protocol.TType.I32) {
            related_data_ = iprot.ReadI32();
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
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("FateIntroduction");
    oprot.WriteStructBegin(struc);
    // A single TField object is reused for every field. Its name, type and ID are overwritten
    // before each WriteFieldBegin.
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "id_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(id_);
    oprot.WriteFieldEnd();
    field.Name = "fate_type_";
    field.Type = Thrift.Protocol.TType.Byte;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(fate_type_);
    oprot.WriteFieldEnd();
    field.Name = "target_type_";
    field.Type = Thrift.Protocol.TType.Byte;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(target_type_);
    oprot.WriteFieldEnd();
    field.Name = "related_data_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(related_data_);
    oprot.WriteFieldEnd();
    // All four fields are value types and need no null checks, so every instance writes IDs 1 to 4
    // followed by this stop marker.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }
  
  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("FateIntroduction(");
    __sb.Append("id_: ");
    __sb.Append(id_);
    __sb.Append(",fate_type_: ");
    __sb.Append(fate_type_);
    __sb.Append(",target_type_: ");
    __sb.Append(target_type_);
    __sb.Append(",related_data_: ");
    __sb.Append(related_data_);
    __sb.Append(")");
    return __sb.ToString();
  }
  
}
