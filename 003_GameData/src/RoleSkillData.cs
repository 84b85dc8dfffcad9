// Thrift-generated form, written from its callers: a skill of a role
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class RoleSkillData : TBase
{
  /// <summary>
  /// Field 1, I32.
  /// </summary>
  public int id_ = 0;
  /// <summary>
  /// Field 2, a signed byte on the wire (TType.Byte), so it holds -128 to 127.
  /// </summary>
  public sbyte op_type_ = 0;
  /// <summary>
  /// Field 3, I32.
  /// </summary>
  public int init_level_ = 0;

  public RoleSkillData() {
  }

  public RoleSkillData(RoleSkillData src) {
    Clone(src);
  }

  /// <summary>
  /// Copies the three value fields. A null src throws on the first access.
  /// </summary>
  public void Clone(RoleSkillData src) {
    this.id_ = src.id_;
    this.op_type_ = src.op_type_;
    this.init_level_ = src.init_level_;
  }

  /// <summary>
  /// Fields 1 and 3 are accepted only as I32, and field 2 only as Byte. Mismatched types and
  /// unknown IDs are skipped, which leaves the member at its previous value.
  /// </summary>
  public virtual void Read(TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I32) {
            id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Byte) {
            op_type_ = iprot.ReadByte();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            init_level_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default:
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Writes fields 1, 2 and 3 unconditionally in that order, then the Stop marker that Read's loop
  /// waits for.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("RoleSkillData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(id_);
    oprot.WriteFieldEnd();
    field.Name = "op_type_";
    field.Type = TType.Byte;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(op_type_);
    oprot.WriteFieldEnd();
    field.Name = "init_level_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(init_level_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// op_type_ is appended as a signed number, so a stored -1 prints as "-1".
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("RoleSkillData(");
    __sb.Append("id_: ");
    __sb.Append(id_);
    __sb.Append(",op_type_: ");
    __sb.Append(op_type_);
    __sb.Append(",init_level_: ");
    __sb.Append(init_level_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
