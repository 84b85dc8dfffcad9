/*
 * Holds a player id, a scene id and a 16-bit return code, and moves them through Thrift as fields
 * 1, 2 and 3. All three are value types, so Write emits every field every time. Read overwrites
 * only the fields that arrive with the expected type and keeps the rest.
 */
using System;
using System.Text;
using Thrift.Protocol;

//指定返回码
public class MiscHegemonyCodeRet : TBase
{
  public long player_id_;
  public int scene_id_;
  public short ret_code_;

  /// <summary>
  /// On a fresh object, these zeros are what Read leaves in any field the input omits.
  /// </summary>
  public MiscHegemonyCodeRet()
  {
    this.player_id_ = 0L;
    this.scene_id_ = 0;
    this.ret_code_ = (short) 0;
  }

  public MiscHegemonyCodeRet(MiscHegemonyCodeRet src)
  {
    this.Clone(src);
  }

  public void Clone(MiscHegemonyCodeRet src)
  {
    // All members are values, so plain assignment gives a fully independent copy.
    this.player_id_ = src.player_id_;
    this.scene_id_ = src.scene_id_;
    this.ret_code_ = src.ret_code_;
  }

  public virtual void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop)
        break;
      switch (field.ID)
      {
        case 1:
          // The type check is needed because the id alone does not say how many bytes follow. A
          // mismatched type is passed to Skip, which keeps the stream aligned for the next field.
          if (field.Type == TType.I64)
          {
            this.player_id_ = iprot.ReadI64();
            break;
          }
          TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 2:
          if (field.Type == TType.I32)
          {
            this.scene_id_ = iprot.ReadI32();
            break;
          }
          TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 3:
          if (field.Type == TType.I16)
          {
            this.ret_code_ = iprot.ReadI16();
            break;
          }
          TProtocolUtil.Skip(iprot, field.Type);
          break;
        default:
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot)
  {
    TStruct structure = new TStruct(nameof (MiscHegemonyCodeRet));
    oprot.WriteStructBegin(structure);
    TField tfield = new TField();
    tfield.Name = "player_id_";
    tfield.Type = TType.I64;
    tfield.ID = (short) 1;
    oprot.WriteFieldBegin(tfield);
    oprot.WriteI64(this.player_id_);
    oprot.WriteFieldEnd();
    tfield.Name = "scene_id_";
    tfield.Type = TType.I32;
    tfield.ID = (short) 2;
    oprot.WriteFieldBegin(tfield);
    oprot.WriteI32(this.scene_id_);
    oprot.WriteFieldEnd();
    tfield.Name = "ret_code_";
    tfield.Type = TType.I16;
    tfield.ID = (short) 3;
    oprot.WriteFieldBegin(tfield);
    oprot.WriteI16(this.ret_code_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString()
  {
    // For example, player 7, scene 3 and code 0 give MiscHegemonyCodeRet(player_id_: 7,scene_id_:
    // 3,ret_code_: 0).
    StringBuilder stringBuilder = new StringBuilder("MiscHegemonyCodeRet(");
    stringBuilder.Append("player_id_: ");
    stringBuilder.Append(this.player_id_);
    stringBuilder.Append(",scene_id_: ");
    stringBuilder.Append(this.scene_id_);
    stringBuilder.Append(",ret_code_: ");
    stringBuilder.Append(this.ret_code_);
    stringBuilder.Append(")");
    return stringBuilder.ToString();
  }
}
