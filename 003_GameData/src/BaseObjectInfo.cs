// Thrift-generated form, written from its callers: an object's id and type flags, sent ahead of the struct that extends it
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class BaseObjectInfo : TBase
{
  /// <summary>
  /// 64-bit id sent as field 1; Read takes it only when the field's type is I64.
  /// </summary>
  public long id_ = 0;
  /// <summary>
  /// 16-bit value sent as field 2 with type I16, so it is limited to -32768..32767.
  /// </summary>
  public short type_flag_ = 0;

  public BaseObjectInfo() {
  }

  public BaseObjectInfo(BaseObjectInfo src) {
    Clone(src);
  }

  /// <summary>
  /// Plain value copy of both fields; a null src throws NullReferenceException.
  /// </summary>
  public void Clone(BaseObjectInfo src) {
    this.id_ = src.id_;
    this.type_flag_ = src.type_flag_;
  }

  public virtual void Read(TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      // Fields are matched by ID, not by position, so a stream that sends field 2 before field 1
      // still fills both.
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I64) {
            id_ = iprot.ReadI64();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I16) {
            type_flag_ = iprot.ReadI16();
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
    TStruct struc = new TStruct("BaseObjectInfo");
    oprot.WriteStructBegin(struc);
    // One TField is reused for every field. Name, Type and ID are all reset before each
    // WriteFieldBegin, so any field added here must set all three.
    TField field = new TField();
    field.Name = "id_";
    field.Type = TType.I64;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(id_);
    oprot.WriteFieldEnd();
    field.Name = "type_flag_";
    field.Type = TType.I16;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(type_flag_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Produces e.g. BaseObjectInfo(id_: 5,type_flag_: 3) for id 5 and flag 3.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("BaseObjectInfo(");
    __sb.Append("id_: ");
    __sb.Append(id_);
    __sb.Append(",type_flag_: ");
    __sb.Append(type_flag_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
