/// <summary>
/// Wraps one CreatureInfo struct as field 1 so it can travel through a Thrift protocol. Write emits
/// the nested struct only when creature_info_ is non-null. Read decodes field 1 into the existing
/// creature_info_ object and skips any other ID, or a field 1 that is not a struct.
/// </summary>
public class MiscGetCreatureInfoRespone : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
  public CreatureInfo creature_info_ = new CreatureInfo();

  public MiscGetCreatureInfoRespone() {
  }

  public MiscGetCreatureInfoRespone(MiscGetCreatureInfoRespone src) {
    Clone(src);
  }

  public void Clone(MiscGetCreatureInfoRespone src) {
    // Copies through this instance's own creature_info_, so that field must be non-null here, and
    // src must be non-null too.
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
            // Decodes into the object already held rather than a new one, so a message without
            // field 1 leaves creature_info_ untouched.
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
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MiscGetCreatureInfoRespone");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    // When creature_info_ is null, only the stop marker is written, giving an empty struct.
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
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("MiscGetCreatureInfoRespone(");
    __sb.Append("creature_info_: ");
    // A null creature_info_ prints as "<null>".
    __sb.Append(creature_info_== null ? "<null>" : creature_info_.ToString());
    __sb.Append(")");
    return __sb.ToString();
  }

}
