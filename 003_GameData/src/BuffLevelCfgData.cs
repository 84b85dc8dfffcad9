/*
 * Holds one level of a buff: an int level_, two doubles, an int percent_, a description string and
 * five BuffStageData stages. Read fills these from a Thrift protocol by field ID until Stop,
 * skipping unknown IDs and mismatched wire types, and reads each stage into the instance already
 * allocated for it. Write emits the numeric fields always and the string and stages only when
 * non-null, then Stop. Clone copies in place, delegating each stage to BuffStageData's Clone.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class BuffLevelCfgData : TBase
{

  /// <summary>
  /// Read from wire field 1 and independent of the int key under which BuffCfgData.levels_data_
  /// stores this object.
  /// </summary>
  public int level_ = 0;


  /// <summary>
  /// Doubles on the wire; Read skips a field 2 or 3 tagged with any other type, leaving the prior
  /// value.
  /// </summary>
  public double duration_ = 0;


  public double period_ = 0;


  public int percent_ = 0;


  /// <summary>
  /// Starts as an empty string so that, when this object is the source of a Clone, string.Copy has
  /// a non-null value; string.Copy throws on null.
  /// </summary>
  public string description_ = "";


  /// <summary>
  /// All five stages are allocated up front because Read and Clone both fill the existing objects;
  /// neither method replaces them.
  /// </summary>
  public BuffStageData attach_stage_ = new BuffStageData();


  public BuffStageData period_stage_ = new BuffStageData();


  public BuffStageData passive_stage_ = new BuffStageData();


  public BuffStageData interrupt_stage_ = new BuffStageData();


  public BuffStageData detach_stage_ = new BuffStageData();


  public BuffLevelCfgData() {
  }

  public BuffLevelCfgData(BuffLevelCfgData src) {
    Clone(src);
  }

  /// <summary>
  /// Overwrites this instance field by field; each stage is cloned into this object's own
  /// BuffStageData instance, so src's stage objects are never shared.
  /// </summary>
  public void Clone(BuffLevelCfgData src) {
    level_ = src.level_;
    duration_ = src.duration_;
    period_ = src.period_;
    percent_ = src.percent_;
    description_ = string.Copy(src.description_);
    attach_stage_.Clone(src.attach_stage_);
    period_stage_.Clone(src.period_stage_);
    passive_stage_.Clone(src.passive_stage_);
    interrupt_stage_.Clone(src.interrupt_stage_);
    detach_stage_.Clone(src.detach_stage_);
  }

  /// <summary>
  /// A field absent from the stream leaves its current value, so reading into a reused instance can
  /// keep data from before.
  /// </summary>
  public virtual void Read(TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true) {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID) {
        case 1:
          if (field.Type == TType.I32) {
            level_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Double) {
            duration_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Double) {
            period_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            percent_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.String) {
            description_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Stage IDs run 21 to 25 in the order attach, period, passive, interrupt, detach; IDs 6 to
        // 20 have no case and are skipped.
        case 21:
          if (field.Type == TType.Struct) {
            // Reads into the existing stage rather than a new one, so the stage's own Read decides
            // what happens to fields absent from the stream.
            attach_stage_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 22:
          if (field.Type == TType.Struct) {
            period_stage_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 23:
          if (field.Type == TType.Struct) {
            passive_stage_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 24:
          if (field.Type == TType.Struct) {
            interrupt_stage_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 25:
          if (field.Type == TType.Struct) {
            detach_stage_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown IDs are skipped by their wire type so the stream stays aligned for the next
        // field.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Field order and IDs here mirror the Read cases; changing one side without the other breaks
  /// round trips.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("BuffLevelCfgData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "level_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(level_);
    oprot.WriteFieldEnd();
    field.Name = "duration_";
    field.Type = TType.Double;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(duration_);
    oprot.WriteFieldEnd();
    field.Name = "period_";
    field.Type = TType.Double;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(period_);
    oprot.WriteFieldEnd();
    field.Name = "percent_";
    field.Type = TType.I32;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(percent_);
    oprot.WriteFieldEnd();
    // Only the description and stages are null-checked; the four numeric fields are always
    // written, even when zero.
    if (description_ != null) {
      field.Name = "description_";
      field.Type = TType.String;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(description_);
      oprot.WriteFieldEnd();
    }
    if (attach_stage_ != null) {
      field.Name = "attach_stage_";
      field.Type = TType.Struct;
      field.ID = 21;
      oprot.WriteFieldBegin(field);
      attach_stage_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (period_stage_ != null) {
      field.Name = "period_stage_";
      field.Type = TType.Struct;
      field.ID = 22;
      oprot.WriteFieldBegin(field);
      period_stage_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (passive_stage_ != null) {
      field.Name = "passive_stage_";
      field.Type = TType.Struct;
      field.ID = 23;
      oprot.WriteFieldBegin(field);
      passive_stage_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (interrupt_stage_ != null) {
      field.Name = "interrupt_stage_";
      field.Type = TType.Struct;
      field.ID = 24;
      oprot.WriteFieldBegin(field);
      interrupt_stage_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (detach_stage_ != null) {
      field.Name = "detach_stage_";
      field.Type = TType.Struct;
      field.ID = 25;
      oprot.WriteFieldBegin(field);
      detach_stage_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    // Stop ends the struct so the reader's loop can exit.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Stages print as "&lt;null&gt;" when null; doubles are appended with the current culture's
  /// number format.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("BuffLevelCfgData(");
    __sb.Append("level_: ");
    __sb.Append(level_);
    __sb.Append(",duration_: ");
    __sb.Append(duration_);
    __sb.Append(",period_: ");
    __sb.Append(period_);
    __sb.Append(",percent_: ");
    __sb.Append(percent_);
    __sb.Append(",description_: ");
    __sb.Append(description_);
    __sb.Append(",attach_stage_: ");
    __sb.Append(attach_stage_== null ? "<null>" : attach_stage_.ToString());
    __sb.Append(",period_stage_: ");
    __sb.Append(period_stage_== null ? "<null>" : period_stage_.ToString());
    __sb.Append(",passive_stage_: ");
    __sb.Append(passive_stage_== null ? "<null>" : passive_stage_.ToString());
    __sb.Append(",interrupt_stage_: ");
    __sb.Append(interrupt_stage_== null ? "<null>" : interrupt_stage_.ToString());
    __sb.Append(",detach_stage_: ");
    __sb.Append(detach_stage_== null ? "<null>" : detach_stage_.ToString());
    __sb.Append(")");
    return __sb.ToString();
  }

}
