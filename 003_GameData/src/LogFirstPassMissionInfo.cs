// Thrift-generated form, written from its callers: log of a first mission pass
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Has eight fields with IDs 1 to 8 in declaration order. The seven numeric fields are always
/// written; memo_str_ is written only when non-null.
/// </summary>
public class LogFirstPassMissionInfo : TBase
{
  public long account_id_ = 0;
  public int channel_id_ = 0;
  public short scene_no_ = 0;
  public int level_ = 0;
  public int total_fight_point_ = 0;
  public int max_fight_point_ = 0;
  public short dead_count_ = 0;
  public string memo_str_ = "";

  public LogFirstPassMissionInfo() {
  }

  public LogFirstPassMissionInfo(LogFirstPassMissionInfo src) {
    Clone(src);
  }

  /// <summary>
  /// Every field is a value type or a string, so assigning each one gives a full copy; the string
  /// reference is shared, but strings cannot change in place.
  /// </summary>
  public void Clone(LogFirstPassMissionInfo src) {
    this.account_id_ = src.account_id_;
    this.channel_id_ = src.channel_id_;
    this.scene_no_ = src.scene_no_;
    this.level_ = src.level_;
    this.total_fight_point_ = src.total_fight_point_;
    this.max_fight_point_ = src.max_fight_point_;
    this.dead_count_ = src.dead_count_;
    this.memo_str_ = src.memo_str_;
  }

  /// <summary>
  /// Takes fields in whatever order they arrive and stops at the stop marker. An ID it does not
  /// know, such as 9, is skipped, and fields absent from the stream keep their current values.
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
            account_id_ = iprot.ReadI64();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            channel_id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // scene_no_ and dead_count_ are I16 on the wire, while the other ints are I32. A scene_no_
        // sent as I32 would be skipped and left at its old value.
        case 3:
          if (field.Type == TType.I16) {
            scene_no_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            level_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I32) {
            total_fight_point_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.I32) {
            max_fight_point_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.I16) {
            dead_count_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.String) {
            memo_str_ = iprot.ReadString();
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
    TStruct struc = new TStruct("LogFirstPassMissionInfo");
    oprot.WriteStructBegin(struc);
    // The single TField is rewritten for every header. Keeping Name, Type and ID in step with the
    // case labels in Read is what lets a value written here land in the same field there.
    TField field = new TField();
    field.Name = "account_id_";
    field.Type = TType.I64;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(account_id_);
    oprot.WriteFieldEnd();
    field.Name = "channel_id_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(channel_id_);
    oprot.WriteFieldEnd();
    field.Name = "scene_no_";
    field.Type = TType.I16;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(scene_no_);
    oprot.WriteFieldEnd();
    field.Name = "level_";
    field.Type = TType.I32;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(level_);
    oprot.WriteFieldEnd();
    field.Name = "total_fight_point_";
    field.Type = TType.I32;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(total_fight_point_);
    oprot.WriteFieldEnd();
    field.Name = "max_fight_point_";
    field.Type = TType.I32;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(max_fight_point_);
    oprot.WriteFieldEnd();
    field.Name = "dead_count_";
    field.Type = TType.I16;
    field.ID = 7;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(dead_count_);
    oprot.WriteFieldEnd();
    // When memo_str_ is null, field 8 is omitted, so a reader on a new instance ends up with an
    // empty string rather than null.
    if (memo_str_ != null) {
      field.Name = "memo_str_";
      field.Type = TType.String;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(memo_str_);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Appends each field as name: value in write order, separated by commas with no space; for
  /// example, an account_id_ of 5 and a channel_id_ of 2 begin the text as
  /// LogFirstPassMissionInfo(account_id_: 5,channel_id_: 2.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("LogFirstPassMissionInfo(");
    __sb.Append("account_id_: ");
    __sb.Append(account_id_);
    __sb.Append(",channel_id_: ");
    __sb.Append(channel_id_);
    __sb.Append(",scene_no_: ");
    __sb.Append(scene_no_);
    __sb.Append(",level_: ");
    __sb.Append(level_);
    __sb.Append(",total_fight_point_: ");
    __sb.Append(total_fight_point_);
    __sb.Append(",max_fight_point_: ");
    __sb.Append(max_fight_point_);
    __sb.Append(",dead_count_: ");
    __sb.Append(dead_count_);
    __sb.Append(",memo_str_: ");
    __sb.Append(memo_str_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
