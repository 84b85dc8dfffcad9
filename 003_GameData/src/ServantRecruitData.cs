// Thrift-generated form, written from its callers: one recruit kind
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Five wire fields: ID 1 is the string name_, and IDs 2 to 5 are I32 values. Only name_ can be
/// omitted on write; the four integers always go out, so a reader always receives them from this
/// writer.
/// </summary>
public class ServantRecruitData : TBase
{
  public string name_ = "";
  public int cost_item_ = 0;
  public int cost_item_count_ = 0;
  public int max_recruit_ = 0;
  public int recruit_cooling_time_ = 0;

  public ServantRecruitData() {
  }

  public ServantRecruitData(ServantRecruitData src) {
    Clone(src);
  }

  /// <summary>
  /// Flat copy of all five members; there are no collections, so nothing is shared except the
  /// immutable name_ string.
  /// </summary>
  public void Clone(ServantRecruitData src) {
    this.name_ = src.name_;
    this.cost_item_ = src.cost_item_;
    this.cost_item_count_ = src.cost_item_count_;
    this.max_recruit_ = src.max_recruit_;
    this.recruit_cooling_time_ = src.recruit_cooling_time_;
  }

  /// <summary>
  /// Matches fields by ID, so the writer's order does not matter. Unknown IDs and fields with the
  /// wrong wire type are consumed with Skip so the stream stays aligned for the next field, and the
  /// member keeps its prior value.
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
          if (field.Type == TType.String) {
            name_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            cost_item_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            cost_item_count_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            max_recruit_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I32) {
            recruit_cooling_time_ = iprot.ReadI32();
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
    TStruct struc = new TStruct("ServantRecruitData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // When name_ is null, field 1 is left out and a reader then keeps its initial empty string, so
    // null becomes "" after a round trip.
    if (name_ != null) {
      field.Name = "name_";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(name_);
      oprot.WriteFieldEnd();
    }
    // Integer fields have no null state and are always written, even when 0, so a reader cannot
    // tell a written 0 from its own default.
    field.Name = "cost_item_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(cost_item_);
    oprot.WriteFieldEnd();
    field.Name = "cost_item_count_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(cost_item_count_);
    oprot.WriteFieldEnd();
    field.Name = "max_recruit_";
    field.Type = TType.I32;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(max_recruit_);
    oprot.WriteFieldEnd();
    field.Name = "recruit_cooling_time_";
    field.Type = TType.I32;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(recruit_cooling_time_);
    oprot.WriteFieldEnd();
    // The stop marker ends the field list; Read's loop breaks on it, so it must come last and be
    // written exactly once per struct.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("ServantRecruitData(");
    __sb.Append("name_: ");
    __sb.Append(name_);
    __sb.Append(",cost_item_: ");
    __sb.Append(cost_item_);
    __sb.Append(",cost_item_count_: ");
    __sb.Append(cost_item_count_);
    __sb.Append(",max_recruit_: ");
    __sb.Append(max_recruit_);
    __sb.Append(",recruit_cooling_time_: ");
    __sb.Append(recruit_cooling_time_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
