/// <summary>
/// Wraps one CreatureInfo struct as field 1 for transfer through a Thrift protocol. Write includes
/// the nested struct only when creature_info_ is non-null. Read fills the existing creature_info_
/// from field 1 and skips other IDs or a field 1 of the wrong type.
/// </summary>
public class MiscUpdateCreatureInfo : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
  public CreatureInfo creature_info_ = new CreatureInfo();

  public MiscUpdateCreatureInfo() {
  }

  public MiscUpdateCreatureInfo(MiscUpdateCreatureInfo src) {
    Clone(src);
  }

  public void Clone(MiscUpdateCreatureInfo src) {
    // Fills the creature_info_ this instance already has, so it and src must both be non-null.
    creature_info_.Clone(src.creature_info_);
  }

  public virtual void Read (Thrift.Protocol.TProtocol iprot)
  {
    Thrift.Protocol.TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == Thrift.Protocol.TType.Struct) {
            // Decoding goes into the existing object, and a message lacking field 1 leaves
            // creature_info_ as it was.
            creature_info_.Read(iprot);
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
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MiscUpdateCreatureInfo");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    // With creature_info_ null, the struct holds only the stop marker.
    if (creature_info_ != null) {
      field.Name = "creature_info_";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      creature_info_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("MiscUpdateCreatureInfo(");
    __sb.Append("creature_info_: ");
    // A null creature_info_ prints as "<null>".
    __sb.Append(creature_info_== null ? "<null>" : creature_info_.ToString());
    __sb.Append(")");
    return __sb.ToString();
  }

}
