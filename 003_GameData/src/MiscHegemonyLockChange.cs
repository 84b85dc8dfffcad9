/*
 * Describes a change of a lock value for a player in a scene, with a boolean result, and
 * serializes it through Thrift as fields 1 to 4 in that order. Every member is a value type, so
 * Write emits all four every time and Clone copies each one directly. Read updates only the fields
 * that arrive with the matching wire type. The lock travels as a single signed byte.
 */
using System;
using System.Text;
using Thrift.Protocol;

//锁变动
public class MiscHegemonyLockChange : TBase
{
  public long player_id_;
  public int scene_id_;
  /// <summary>
  /// A signed byte, so it holds -128 to 127 both on the wire and in memory.
  /// </summary>
  public sbyte lock_;
  public bool op_ret_;

  public MiscHegemonyLockChange()
  {
    this.player_id_ = 0L;
    this.scene_id_ = 0;
    this.lock_ = (sbyte) 0;
    // These defaults remain for any field that a later Read does not receive.
    this.op_ret_ = false;
  }

  public MiscHegemonyLockChange(MiscHegemonyLockChange src)
  {
    this.Clone(src);
  }

  public void Clone(MiscHegemonyLockChange src)
  {
    this.player_id_ = src.player_id_;
    this.scene_id_ = src.scene_id_;
    this.lock_ = src.lock_;
    this.op_ret_ = src.op_ret_;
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
          // ReadByte yields an sbyte here, which matches lock_ with no cast.
          if (field.Type == TType.Byte)
          {
            this.lock_ = iprot.ReadByte();
            break;
          }
          TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 4:
          if (field.Type == TType.Bool)
          {
            this.op_ret_ = iprot.ReadBool();
            break;
          }
          TProtocolUtil.Skip(iprot, field.Type);
          break;
        // Unknown ids are skipped according to their declared type, so input that carries extra
        // fields can still be read.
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
    TStruct structure = new TStruct(nameof (MiscHegemonyLockChange));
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
    tfield.Name = "lock_";
    // This id and type must match the case 3 check in Read; with any other type, readers would
    // skip the lock.
    tfield.Type = TType.Byte;
    tfield.ID = (short) 3;
    oprot.WriteFieldBegin(tfield);
    oprot.WriteByte(this.lock_);
    oprot.WriteFieldEnd();
    tfield.Name = "op_ret_";
    tfield.Type = TType.Bool;
    tfield.ID = (short) 4;
    oprot.WriteFieldBegin(tfield);
    oprot.WriteBool(this.op_ret_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString()
  {
    StringBuilder stringBuilder = new StringBuilder("MiscHegemonyLockChange(");
    stringBuilder.Append("player_id_: ");
    stringBuilder.Append(this.player_id_);
    stringBuilder.Append(",scene_id_: ");
    stringBuilder.Append(this.scene_id_);
    stringBuilder.Append(",lock_: ");
    // Append(sbyte) writes the signed decimal value, for example -1 rather than 255.
    stringBuilder.Append(this.lock_);
    stringBuilder.Append(",op_ret_: ");
    stringBuilder.Append(this.op_ret_);
    stringBuilder.Append(")");
    return stringBuilder.ToString();
  }
}
