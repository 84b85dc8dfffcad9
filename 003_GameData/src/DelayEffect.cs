// Thrift-generated form, written from its callers: an effect played after a delay
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Holds two 32-bit ints under wire fields 1 and 2. Both are always written, so the output never
/// lacks either one.
/// </summary>
public class DelayEffect : TBase
{
  public int effect_id_ = 0;
  public int delay_ = 0;

  public DelayEffect() {
  }

  public DelayEffect(DelayEffect src) {
    Clone(src);
  }

  /// <summary>
  /// Copies both values from src, which must not be null.
  /// </summary>
  public void Clone(DelayEffect src) {
    this.effect_id_ = src.effect_id_;
    this.delay_ = src.delay_;
  }

  /// <summary>
  /// Keeps a field only when both its ID and its I32 type match. For example, a delay_ sent as I16
  /// is skipped, and delay_ keeps its prior value.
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
            effect_id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            delay_ = iprot.ReadI32();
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
  /// Fields go out in ID order. The name, type and ID are set on the reused TField before each
  /// WriteFieldBegin.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("DelayEffect");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "effect_id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(effect_id_);
    oprot.WriteFieldEnd();
    field.Name = "delay_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(delay_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// For effect_id_ 7 and delay_ 200 this gives DelayEffect(effect_id_: 7,delay_: 200).
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("DelayEffect(");
    __sb.Append("effect_id_: ");
    __sb.Append(effect_id_);
    __sb.Append(",delay_: ");
    __sb.Append(delay_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
