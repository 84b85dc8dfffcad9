/// <summary>
/// Pairs two nested structs for transfer through a Thrift protocol: a BaseObjectInfo under ID 1,
/// held in a field named creature_info_, and a CreatureLookingData under ID 2. Write emits each
/// struct only when it is non-null. Read decodes each one into the existing object when the wire
/// type is Struct and skips everything else. Clone fills both objects through their own Clone
/// methods, so nothing is shared with the source.
/// </summary>
public class MiscUpdateCreatureLookingData : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
  /// <summary>
  /// The type here is BaseObjectInfo, not CreatureInfo, despite the field's name; readers of ID 1
  /// must decode it as BaseObjectInfo.
  /// </summary>
  public BaseObjectInfo creature_info_ = new BaseObjectInfo();

  public CreatureLookingData looking_data_ = new CreatureLookingData();

  public MiscUpdateCreatureLookingData() {
  }

  public MiscUpdateCreatureLookingData(MiscUpdateCreatureLookingData src) {
    Clone(src);
  }

  public void Clone(MiscUpdateCreatureLookingData src) {
    // Both nested objects on this instance must be non-null, as must src, because each is filled
    // in place.
    creature_info_.Clone(src.creature_info_);
    looking_data_.Clone(src.looking_data_);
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
          // Each nested struct is decoded into the object already held, so one that is missing
          // from the message keeps its prior contents.
          if (field.Type == Thrift.Protocol.TType.Struct) {
            creature_info_.Read(iprot);
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.Struct) {
            looking_data_.Read(iprot);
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
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MiscUpdateCreatureLookingData");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    // The two structs are written independently; either one can be left out when null while the
    // other is still sent.
    if (creature_info_ != null) {
      field.Name = "creature_info_";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      creature_info_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (looking_data_ != null) {
      field.Name = "looking_data_";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      looking_data_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    // The stop marker ends the reader's loop even when both structs were skipped.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("MiscUpdateCreatureLookingData(");
    __sb.Append("creature_info_: ");
    __sb.Append(creature_info_== null ? "<null>" : creature_info_.ToString());
    __sb.Append(",looking_data_: ");
    // Either nested object prints as "<null>" when null, so ToString does not throw on a partly
    // empty message.
    __sb.Append(looking_data_== null ? "<null>" : looking_data_.ToString());
    __sb.Append(")");
    return __sb.ToString();
  }

}
