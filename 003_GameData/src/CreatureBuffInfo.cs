// Thrift-generated form, written from its callers: a buff on a creature
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Holds five numeric fields and a nested BaseObjectInfo under wire fields 1 to 6. id_ is a 16-bit
/// short, and the other numbers are 32-bit ints.
/// </summary>
public class CreatureBuffInfo : TBase
{
  public short id_ = 0;
  public int level_ = 0;
  public int layer_count_ = 0;
  public int duration_left_time_ = 0;
  public int period_left_time_ = 0;
  /// <summary>
  /// Starts as a fresh BaseObjectInfo rather than null. On a new object, Write therefore emits
  /// field 6 unless a caller or Clone has set it to null.
  /// </summary>
  public BaseObjectInfo adder_info_ = new BaseObjectInfo();

  public CreatureBuffInfo() {
  }

  public CreatureBuffInfo(CreatureBuffInfo src) {
    Clone(src);
  }

  /// <summary>
  /// Copies the five numbers and builds a new BaseObjectInfo from the source's, so the copy does
  /// not share that nested instance. A null adder_info_ stays null. src must not be null.
  /// </summary>
  public void Clone(CreatureBuffInfo src) {
    this.id_ = src.id_;
    this.level_ = src.level_;
    this.layer_count_ = src.layer_count_;
    this.duration_left_time_ = src.duration_left_time_;
    this.period_left_time_ = src.period_left_time_;
    this.adder_info_ = src.adder_info_ == null ? null : new BaseObjectInfo(src.adder_info_);
  }

  /// <summary>
  /// Reads until Stop and keeps a field only when its ID and type match. Mismatches and unknown IDs
  /// are skipped and leave the member unchanged.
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
          if (field.Type == TType.I16) {
            id_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            level_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            layer_count_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            duration_left_time_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I32) {
            period_left_time_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.Struct) {
            // A new BaseObjectInfo is made before reading, so the earlier instance is replaced
            // rather than filled in. Its own Read then consumes the nested struct up to its Stop
            // marker.
            adder_info_ = new BaseObjectInfo();
            adder_info_.Read(iprot);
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
  /// The five numbers are always written. adder_info_ is written only when non-null, and its Write
  /// emits its own struct begin, fields and Stop inside field 6.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("CreatureBuffInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "id_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(id_);
    oprot.WriteFieldEnd();
    field.Name = "level_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(level_);
    oprot.WriteFieldEnd();
    field.Name = "layer_count_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(layer_count_);
    oprot.WriteFieldEnd();
    field.Name = "duration_left_time_";
    field.Type = TType.I32;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(duration_left_time_);
    oprot.WriteFieldEnd();
    field.Name = "period_left_time_";
    field.Type = TType.I32;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(period_left_time_);
    oprot.WriteFieldEnd();
    if (adder_info_ != null) {
      field.Name = "adder_info_";
      field.Type = TType.Struct;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      adder_info_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("CreatureBuffInfo(");
    __sb.Append("id_: ");
    __sb.Append(id_);
    __sb.Append(",level_: ");
    __sb.Append(level_);
    __sb.Append(",layer_count_: ");
    __sb.Append(layer_count_);
    __sb.Append(",duration_left_time_: ");
    __sb.Append(duration_left_time_);
    __sb.Append(",period_left_time_: ");
    __sb.Append(period_left_time_);
    __sb.Append(",adder_info_: ");
    // The cast to object makes Append use the nested object's ToString. A null appends nothing.
    __sb.Append((object)adder_info_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
