// Thrift-generated form, written from its callers: a talent mark
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class TalentMark : TBase
{
  /// <summary>
  /// Both values are 64-bit, and Read accepts them only as I64, so a 32-bit field with id 1 or 2 is
  /// skipped instead of widened.
  /// </summary>
  public long guid_ = 0;
  public long owner_ = 0;

  public TalentMark() {
  }

  public TalentMark(TalentMark src) {
    Clone(src);
  }

  /// <summary>
  /// Plain value copy of both longs; src must be non-null.
  /// </summary>
  public void Clone(TalentMark src) {
    this.guid_ = src.guid_;
    this.owner_ = src.owner_;
  }

  /// <summary>
  /// Never clears fields before filling them. Reading a stream that holds only field 2 with 42 into
  /// a new TalentMark leaves guid_ at 0 and sets owner_ to 42.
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
          if (field.Type == TType.I64) {
            guid_ = iprot.ReadI64();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I64) {
            owner_ = iprot.ReadI64();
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
  /// Always writes guid_ as id 1 and owner_ as id 2, then the Stop marker that ends Read's loop.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("TalentMark");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "guid_";
    field.Type = TType.I64;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(guid_);
    oprot.WriteFieldEnd();
    field.Name = "owner_";
    field.Type = TType.I64;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(owner_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("TalentMark(");
    __sb.Append("guid_: ");
    __sb.Append(guid_);
    __sb.Append(",owner_: ");
    __sb.Append(owner_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
