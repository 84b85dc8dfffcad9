// Thrift-generated form, written from its callers: a learned skill
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Holds three numeric fields that Write always sends as IDs 1, 2 and 3, with wire types I32, I16
/// and Byte; Read accepts each ID only with that same type.
/// </summary>
public class LearnedSkill : TBase
{
  public int skill_id_ = 0;
  public short skill_level_ = 0;
  public sbyte op_type_ = 0;

  public LearnedSkill() {
  }

  public LearnedSkill(LearnedSkill src) {
    Clone(src);
  }

  /// <summary>
  /// Copies the three value fields one by one, so no references are shared and later edits to src
  /// do not reach this instance.
  /// </summary>
  public void Clone(LearnedSkill src) {
    this.skill_id_ = src.skill_id_;
    this.skill_level_ = src.skill_level_;
    this.op_type_ = src.op_type_;
  }

  /// <summary>
  /// Fills fields from the stream until the stop marker. Read never resets fields first, so any
  /// field missing from the stream keeps its current value.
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
          // Each case checks the wire type: if ID 1 arrives as, say, an I64, the value is skipped
          // and skill_id_ keeps what it had rather than being misread.
          if (field.Type == TType.I32) {
            skill_id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I16) {
            skill_level_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Byte) {
            op_type_ = iprot.ReadByte();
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

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("LearnedSkill");
    oprot.WriteStructBegin(struc);
    // One TField is reused for all three headers, so each block sets Name, Type and ID before
    // WriteFieldBegin; a block that left one out would carry over the previous field's value.
    TField field = new TField();
    field.Name = "skill_id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(skill_id_);
    oprot.WriteFieldEnd();
    field.Name = "skill_level_";
    field.Type = TType.I16;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(skill_level_);
    oprot.WriteFieldEnd();
    field.Name = "op_type_";
    field.Type = TType.Byte;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(op_type_);
    oprot.WriteFieldEnd();
    // The stop marker is what ends the loop in Read; without it a reader would keep taking the
    // following bytes as field headers.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("LearnedSkill(");
    __sb.Append("skill_id_: ");
    __sb.Append(skill_id_);
    __sb.Append(",skill_level_: ");
    __sb.Append(skill_level_);
    __sb.Append(",op_type_: ");
    __sb.Append(op_type_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
