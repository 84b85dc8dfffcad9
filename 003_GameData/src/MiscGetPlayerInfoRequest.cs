/// <summary>
/// Holds three plain numbers: a 32-bit scene_id_ under ID 1, and two 64-bit ids, player_id_ under
/// ID 2 and dest_player_id_ under ID 12. It moves them through a Thrift protocol. Because there are
/// no nested objects, Clone is a straight value copy and Write always emits all three fields. Read
/// takes each only with its expected wire type and otherwise skips it, so unmatched or absent
/// fields keep their prior values.
/// </summary>
public class MiscGetPlayerInfoRequest : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
  public int scene_id_ = 0;

  public long player_id_ = 0;

  public long dest_player_id_ = 0;

  public MiscGetPlayerInfoRequest() {
  }

  public MiscGetPlayerInfoRequest(MiscGetPlayerInfoRequest src) {
    Clone(src);
  }

  /// <summary>
  /// All three fields are value types, so this copy shares nothing with src. src itself must be
  /// non-null.
  /// </summary>
  public void Clone(MiscGetPlayerInfoRequest src) {
    scene_id_ = src.scene_id_;
    player_id_ = src.player_id_;
    dest_player_id_ = src.dest_player_id_;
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
          // scene_id_ is read only as I32. The same value sent as I64 would be skipped, leaving
          // scene_id_ unchanged.
          if (field.Type == Thrift.Protocol.TType.I32) {
            scene_id_ = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.I64) {
            player_id_ = iprot.ReadI64();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // The IDs jump from 2 to 12. Any field with an ID from 3 to 11 has no case, falls to
        // default and is skipped.
        case 12:
          if (field.Type == Thrift.Protocol.TType.I64) {
            dest_player_id_ = iprot.ReadI64();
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
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MiscGetPlayerInfoRequest");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    // Fields are written in ID order 1, 2, 12. Read does not depend on that order, since it
    // switches on each ID as it comes.
    field.Name = "scene_id_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(scene_id_);
      oprot.WriteFieldEnd();
    field.Name = "player_id_";
    field.Type = Thrift.Protocol.TType.I64;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(player_id_);
      oprot.WriteFieldEnd();
    field.Name = "dest_player_id_";
    field.Type = Thrift.Protocol.TType.I64;
    // This ID must stay 12 to match the case in Read; writing it under another ID would make
    // readers skip it.
    field.ID = 12;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(dest_player_id_);
      oprot.WriteFieldEnd();
    // The stop marker ends the reader's field loop, and it must precede WriteStructEnd.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("MiscGetPlayerInfoRequest(");
    __sb.Append("scene_id_: ");
    __sb.Append(scene_id_);
    __sb.Append(",player_id_: ");
    __sb.Append(player_id_);
    __sb.Append(",dest_player_id_: ");
    __sb.Append(dest_player_id_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
