// Thrift-generated form, written from its callers: a talent position
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class TalentPosData : TBase
{
  /// <summary>
  /// A signed byte, so the stored range is -128 to 127; it travels as a single Byte field.
  /// </summary>
  public sbyte extra_level_ = 0;

  public TalentPosData() {
  }

  public TalentPosData(TalentPosData src) {
    Clone(src);
  }

  public void Clone(TalentPosData src) {
    this.extra_level_ = src.extra_level_;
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
      switch (field.ID)
      {
        case 1:
          // Any other wire type for id 1, such as I16 or I32, is skipped, so extra_level_ stays
          // unchanged rather than a wider number being narrowed.
          if (field.Type == TType.Byte) {
            extra_level_ = iprot.ReadByte();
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
  /// Always writes id 1. For example, an extra_level_ of -3 goes out as one Byte field holding -3,
  /// followed by the Stop marker.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("TalentPosData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "extra_level_";
    field.Type = TType.Byte;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(extra_level_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("TalentPosData(");
    __sb.Append("extra_level_: ");
    __sb.Append(extra_level_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
