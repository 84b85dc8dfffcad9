/// <summary>
/// Wraps one FullPlayerInfo struct as field 1 so it can cross a Thrift protocol. Write sends the
/// nested struct only when player_info_ is non-null. Read decodes field 1 into the existing
/// player_info_ and skips any other ID or a field 1 that is not a struct.
/// </summary>
public class MiscGetPlayerInfoRespone : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
  public FullPlayerInfo player_info_ = new FullPlayerInfo();

  public MiscGetPlayerInfoRespone() {
  }

  public MiscGetPlayerInfoRespone(MiscGetPlayerInfoRespone src) {
    Clone(src);
  }

  public void Clone(MiscGetPlayerInfoRespone src) {
    // Copies into the player_info_ this instance already holds, so that field and src must both be
    // non-null.
    player_info_.Clone(src.player_info_);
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
            // Decoding goes into the current player_info_ object, and a message without field 1
            // leaves it as it was.
            player_info_.Read(iprot);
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
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MiscGetPlayerInfoRespone");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    // With player_info_ null, only the stop marker is written and the struct carries no fields.
    if (player_info_ != null) {
      field.Name = "player_info_";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      player_info_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("MiscGetPlayerInfoRespone(");
    __sb.Append("player_info_: ");
    // A null player_info_ prints as "<null>" instead of throwing.
    __sb.Append(player_info_== null ? "<null>" : player_info_.ToString());
    __sb.Append(")");
    return __sb.ToString();
  }

}
