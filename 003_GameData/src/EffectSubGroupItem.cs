// Thrift-generated form, written from its callers: one effect of a sub group (held by EffectSubGroup.items_)
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Two 32-bit values carried as Thrift fields 1 and 2.
/// </summary>
public class EffectSubGroupItem : TBase
{
  public int effect_id_ = 0;
  public int rate_ = 0;

  public EffectSubGroupItem() {
  }

  public EffectSubGroupItem(EffectSubGroupItem src) {
    Clone(src);
  }

  /// <summary>
  /// Both fields are value types, so the copy shares nothing with src.
  /// </summary>
  public void Clone(EffectSubGroupItem src) {
    this.effect_id_ = src.effect_id_;
    this.rate_ = src.rate_;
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
      // Fields are matched by ID, not by name. A field missing from the stream keeps its current
      // value, which is 0 for a new object.
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I32) {
            effect_id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          // A rate_ sent with any type other than I32 is skipped, leaving rate_ unchanged.
          if (field.Type == TType.I32) {
            rate_ = iprot.ReadI32();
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
  /// Both fields are always written, even when 0. The one TField object is refilled with name, type
  /// and ID before each WriteFieldBegin.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("EffectSubGroupItem");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "effect_id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(effect_id_);
    oprot.WriteFieldEnd();
    field.Name = "rate_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(rate_);
    oprot.WriteFieldEnd();
    // This stop marker is what ends the reader's field loop; without it Read would run on into
    // whatever follows.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// For effect_id_ 5 and rate_ 30 this gives EffectSubGroupItem(effect_id_: 5,rate_: 30).
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("EffectSubGroupItem(");
    __sb.Append("effect_id_: ");
    __sb.Append(effect_id_);
    __sb.Append(",rate_: ");
    __sb.Append(rate_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
