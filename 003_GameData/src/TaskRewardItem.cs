// Thrift-generated form, written from its callers: one task reward
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Holds one reward as four fields carried under ids 1 to 4. A field missing from the input keeps
/// its initializer value: 0 for the numbers and the empty string for condition_str_.
/// </summary>
public class TaskRewardItem : TBase
{
  public int class_id_ = 0;
  public int count_ = 0;
  /// <summary>
  /// quality_ travels as a Thrift byte, so it only holds values from -128 to 127.
  /// </summary>
  public sbyte quality_ = 0;
  public string condition_str_ = "";

  public TaskRewardItem() {
  }

  public TaskRewardItem(TaskRewardItem src) {
    Clone(src);
  }

  /// <summary>
  /// Overwrites every field with the value from src. Strings are immutable, so sharing the
  /// reference with src is harmless. src must not be null, because its fields are read directly.
  /// </summary>
  public void Clone(TaskRewardItem src) {
    this.class_id_ = src.class_id_;
    this.count_ = src.count_;
    this.quality_ = src.quality_;
    this.condition_str_ = src.condition_str_;
  }

  /// <summary>
  /// Reads fields until the Stop marker. A known id is taken only when its wire type matches. Any
  /// other field is skipped by its type, which keeps the stream aligned for the next field header.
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
            class_id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            count_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Byte) {
            quality_ = iprot.ReadByte();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.String) {
            condition_str_ = iprot.ReadString();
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
  /// The three numeric fields are always written, so a reader receives them even when they are 0.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("TaskRewardItem");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "class_id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(class_id_);
    oprot.WriteFieldEnd();
    field.Name = "count_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(count_);
    oprot.WriteFieldEnd();
    field.Name = "quality_";
    field.Type = TType.Byte;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(quality_);
    oprot.WriteFieldEnd();
    // condition_str_ is written only when it is not null. A reader then keeps its own default, the
    // empty string.
    if (condition_str_ != null) {
      field.Name = "condition_str_";
      field.Type = TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(condition_str_);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// For example, class 5, count 2, quality 3 and an empty condition give
  /// "TaskRewardItem(class_id_: 5,count_: 2,quality_: 3,condition_str_: )".
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("TaskRewardItem(");
    __sb.Append("class_id_: ");
    __sb.Append(class_id_);
    __sb.Append(",count_: ");
    __sb.Append(count_);
    __sb.Append(",quality_: ");
    __sb.Append(quality_);
    __sb.Append(",condition_str_: ");
    __sb.Append(condition_str_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
