/// <summary>
/// Pairs a FullPlayerInfo struct (ID 1) with a 64-bit player_id_ (ID 2) for a Thrift protocol.
/// Write emits the nested struct only when non-null and always emits player_id_. Read accepts each
/// field only with its expected wire type and skips anything else, so absent fields keep their
/// earlier values.
/// </summary>
public class MiscGetPlayerInfoResponeSG : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
  public FullPlayerInfo player_info_ = new FullPlayerInfo();

  public long player_id_ = 0;

  public MiscGetPlayerInfoResponeSG() {
  }

  public MiscGetPlayerInfoResponeSG(MiscGetPlayerInfoResponeSG src) {
    Clone(src);
  }

  public void Clone(MiscGetPlayerInfoResponeSG src) {
    // player_info_ is filled in place through its own Clone and player_id_ is copied by value.
    // This instance's player_info_ and src must be non-null.
    player_info_.Clone(src.player_info_);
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
            // Reads into the existing player_info_ rather than replacing it.
            player_info_.Read(iprot);
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          // ID 2 is accepted only as I64. Any other type under that ID is skipped and player_id_
          // stays unchanged.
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
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MiscGetPlayerInfoResponeSG");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    // A null player_info_ is left out, but player_id_ below is still written.
    if (player_info_ != null) {
      field.Name = "player_info_";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      player_info_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    // player_id_ is written unconditionally, so 0 is sent like any other value.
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
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("MiscGetPlayerInfoResponeSG(");
    __sb.Append("player_info_: ");
    // A null player_info_ prints as "<null>".
    __sb.Append(player_info_== null ? "<null>" : player_info_.ToString());
    __sb.Append(",player_id_: ");
    __sb.Append(player_id_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
