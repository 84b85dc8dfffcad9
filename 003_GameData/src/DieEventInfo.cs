// Thrift-generated form, written from its callers: one death event (held by DiePolicyCfgData.rate_events_)
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Holds an sbyte, two ints and a string under wire fields 1 to 4.
/// </summary>
public class DieEventInfo : TBase
{
  /// <summary>
  /// An sbyte, so it spans -128 to 127, and it travels as a Thrift Byte.
  /// </summary>
  public sbyte dead_type_ = 0;
  public int rate_ = 0;
  public int effect_id_ = 0;
  public string events_str_ = "";

  public DieEventInfo() {
  }

  public DieEventInfo(DieEventInfo src) {
    Clone(src);
  }

  /// <summary>
  /// Copies all four fields from src, which must not be null. The string is shared by reference,
  /// which is harmless because strings are immutable.
  /// </summary>
  public void Clone(DieEventInfo src) {
    this.dead_type_ = src.dead_type_;
    this.rate_ = src.rate_;
    this.effect_id_ = src.effect_id_;
    this.events_str_ = src.events_str_;
  }

  /// <summary>
  /// Reads until Stop and keeps a field only when its ID and type both match. For example, a stream
  /// holding only field 2 as I32 with value 50 sets rate_ to 50. dead_type_, effect_id_ and
  /// events_str_ stay unchanged, which on a new object means 0, 0 and the empty string.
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
          if (field.Type == TType.Byte) {
            dead_type_ = iprot.ReadByte();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            rate_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            effect_id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.String) {
            events_str_ = iprot.ReadString();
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
    TStruct struc = new TStruct("DieEventInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "dead_type_";
    field.Type = TType.Byte;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(dead_type_);
    oprot.WriteFieldEnd();
    field.Name = "rate_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(rate_);
    oprot.WriteFieldEnd();
    field.Name = "effect_id_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(effect_id_);
    oprot.WriteFieldEnd();
    // events_str_ is the only optional field. When it is null it is left out, and a reader then
    // keeps its own value.
    if (events_str_ != null) {
      field.Name = "events_str_";
      field.Type = TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(events_str_);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// A null events_str_ appends nothing, so it prints the same as an empty string.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("DieEventInfo(");
    __sb.Append("dead_type_: ");
    __sb.Append(dead_type_);
    __sb.Append(",rate_: ");
    __sb.Append(rate_);
    __sb.Append(",effect_id_: ");
    __sb.Append(effect_id_);
    __sb.Append(",events_str_: ");
    __sb.Append(events_str_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
