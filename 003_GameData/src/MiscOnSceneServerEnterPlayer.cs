/// <summary>
/// Carries a 64-bit player_id_ (ID 1), a 32-bit scene_id_ (ID 2) and a 16-bit ret_code_ (ID 3)
/// through a Thrift protocol. The numbering differs from MiscGetPlayerInfoRequest, where scene_id_
/// is ID 1 and player_id_ is ID 2. Values of one type therefore cannot be written and read back as
/// the other. All three fields are value types, Write always sends every one of them, and Read
/// skips any field whose ID or wire type does not match, leaving it unchanged.
/// </summary>
public class MiscOnSceneServerEnterPlayer : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
  public long player_id_ = 0;

  public int scene_id_ = 0;

  public short ret_code_ = 0;

  public MiscOnSceneServerEnterPlayer() {
  }

  public MiscOnSceneServerEnterPlayer(MiscOnSceneServerEnterPlayer src) {
    Clone(src);
  }

  /// <summary>
  /// A plain value copy of the three fields; nothing is shared with src, which must be non-null.
  /// </summary>
  public void Clone(MiscOnSceneServerEnterPlayer src) {
    player_id_ = src.player_id_;
    scene_id_ = src.scene_id_;
    ret_code_ = src.ret_code_;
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
          if (field.Type == Thrift.Protocol.TType.I64) {
            player_id_ = iprot.ReadI64();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          // An I64 arriving under ID 2 is skipped, because scene_id_ is taken only as I32.
          if (field.Type == Thrift.Protocol.TType.I32) {
            scene_id_ = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          // ret_code_ is a short, so it only holds -32768 to 32767. The field is read only when it
          // comes as I16, and an I32 under ID 3 is skipped.
          if (field.Type == Thrift.Protocol.TType.I16) {
            ret_code_ = iprot.ReadI16();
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
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MiscOnSceneServerEnterPlayer");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    // Field IDs and wire types here must match the cases in Read exactly, for example I16 with ID
    // 3 for ret_code_.
    field.Name = "player_id_";
    field.Type = Thrift.Protocol.TType.I64;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(player_id_);
      oprot.WriteFieldEnd();
    field.Name = "scene_id_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(scene_id_);
      oprot.WriteFieldEnd();
    field.Name = "ret_code_";
    field.Type = Thrift.Protocol.TType.I16;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(ret_code_);
      oprot.WriteFieldEnd();
    // The stop marker is what ends the reader's loop, and it is written before WriteStructEnd.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("MiscOnSceneServerEnterPlayer(");
    __sb.Append("player_id_: ");
    __sb.Append(player_id_);
    __sb.Append(",scene_id_: ");
    __sb.Append(scene_id_);
    __sb.Append(",ret_code_: ");
    __sb.Append(ret_code_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
