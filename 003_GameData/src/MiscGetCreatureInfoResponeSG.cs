/// <summary>
/// Pairs a CreatureInfo struct (ID 1) with a 64-bit player_id_ (ID 2) for transfer through a Thrift
/// protocol. Write emits the nested struct only when non-null but always emits player_id_. Read
/// accepts each field only with its expected wire type and skips everything else, so missing fields
/// keep the values the instance already had.
/// </summary>
public class MiscGetCreatureInfoResponeSG : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
  public CreatureInfo creature_info_ = new CreatureInfo();

  public long player_id_ = 0;

  public MiscGetCreatureInfoResponeSG() {
  }

  public MiscGetCreatureInfoResponeSG(MiscGetCreatureInfoResponeSG src) {
    Clone(src);
  }

  public void Clone(MiscGetCreatureInfoResponeSG src) {
    // creature_info_ is filled in place through its own Clone, while player_id_ is copied by
    // value. Both this instance's creature_info_ and src must be non-null.
    creature_info_.Clone(src.creature_info_);
    player_id_ = src.player_id_;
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
            // Decoding goes into the existing creature_info_ object; no new instance is made.
            creature_info_.Read(iprot);
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          // Only an I64 is accepted for ID 2. An I32 sent under that ID, for example, is skipped
          // and player_id_ stays as it was.
          if (field.Type == Thrift.Protocol.TType.I64) {
            player_id_ = iprot.ReadI64();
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
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MiscGetCreatureInfoResponeSG");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    // Skipping a null struct still leaves player_id_ to be written below, so the message is never
    // empty of it.
    if (creature_info_ != null) {
      field.Name = "creature_info_";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      creature_info_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    // player_id_ has no null check and is always written; a value of 0 goes out as an ordinary
    // I64.
    field.Name = "player_id_";
    field.Type = Thrift.Protocol.TType.I64;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(player_id_);
      oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("MiscGetCreatureInfoResponeSG(");
    __sb.Append("creature_info_: ");
    // A null creature_info_ prints as "<null>"; player_id_ prints as its decimal value.
    __sb.Append(creature_info_== null ? "<null>" : creature_info_.ToString());
    __sb.Append(",player_id_: ");
    __sb.Append(player_id_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
