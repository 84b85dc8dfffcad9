// Thrift-generated form, written from its callers: one level of a bullet
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class BulletLevelCfgData : TBase
{
  /// <summary>
  /// The eight ints in this class are value types and are always written; the three stage structs
  /// are written only when non-null.
  /// </summary>
  public int level_ = 0;
  public int fly_speed_ = 0;
  public int fly_distance_ = 0;
  /// <summary>
  /// The three stages start as empty BulletStageData objects, so a fresh level writes fields 4, 5
  /// and 10 with zero ids and empty strings.
  /// </summary>
  public BulletStageData flying_ = new BulletStageData();
  public BulletStageData standby_ = new BulletStageData();
  public int standby_duration_ = 0;
  public int standby_period_ = 0;
  public int standby_period_effect_id_ = 0;
  public int standby_radius_ = 0;
  public BulletStageData bomb_ = new BulletStageData();
  public int bomb_duration_ = 0;

  public BulletLevelCfgData() {
  }

  public BulletLevelCfgData(BulletLevelCfgData src) {
    Clone(src);
  }

  /// <summary>
  /// Ints are copied by value and each stage is copied through its copy constructor. A null stage
  /// stays null, and a null src throws NullReferenceException.
  /// </summary>
  public void Clone(BulletLevelCfgData src) {
    this.level_ = src.level_;
    this.fly_speed_ = src.fly_speed_;
    this.fly_distance_ = src.fly_distance_;
    // Because each stage is a new object, changing clone.flying_.stage_effect_id_ leaves the
    // source's flying stage as it was.
    this.flying_ = src.flying_ == null ? null : new BulletStageData(src.flying_);
    this.standby_ = src.standby_ == null ? null : new BulletStageData(src.standby_);
    this.standby_duration_ = src.standby_duration_;
    this.standby_period_ = src.standby_period_;
    this.standby_period_effect_id_ = src.standby_period_effect_id_;
    this.standby_radius_ = src.standby_radius_;
    this.bomb_ = src.bomb_ == null ? null : new BulletStageData(src.bomb_);
    this.bomb_duration_ = src.bomb_duration_;
  }

  /// <summary>
  /// Fields absent from the input keep their current values, so reading into a reused object can
  /// mix old and new data.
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
      // IDs 1 to 11 here must stay equal to those used in Write. Fields are found by ID, so the
      // order in which they arrive does not matter.
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I32) {
            level_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            fly_speed_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            fly_distance_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Struct) {
            // Each stage is read into a new object, so a stage reference taken from this level
            // before Read keeps its old data.
            flying_ = new BulletStageData();
            flying_.Read(iprot);
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.Struct) {
            standby_ = new BulletStageData();
            standby_.Read(iprot);
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.I32) {
            standby_duration_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.I32) {
            standby_period_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.I32) {
            standby_period_effect_id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.I32) {
            standby_radius_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // The bomb stage uses ID 10, after the four standby ints at 6 to 9, and not next to the
        // other stages.
        case 10:
          if (field.Type == TType.Struct) {
            bomb_ = new BulletStageData();
            bomb_.Read(iprot);
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 11:
          if (field.Type == TType.I32) {
            bomb_duration_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // An ID outside 1..11, for example 12, is skipped whole, including any nested structs and
        // lists, and the loop goes on.
        default:
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("BulletLevelCfgData");
    oprot.WriteStructBegin(struc);
    // The single TField is refilled before each field; only Name, Type and ID differ between
    // writes.
    TField field = new TField();
    field.Name = "level_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(level_);
    oprot.WriteFieldEnd();
    field.Name = "fly_speed_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(fly_speed_);
    oprot.WriteFieldEnd();
    field.Name = "fly_distance_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(fly_distance_);
    oprot.WriteFieldEnd();
    // A null stage is left out. A reader with a fresh object then keeps its default empty stage,
    // so null goes in and an empty BulletStageData comes out.
    if (flying_ != null) {
      field.Name = "flying_";
      field.Type = TType.Struct;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      flying_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (standby_ != null) {
      field.Name = "standby_";
      field.Type = TType.Struct;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      standby_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    // Writing standby_duration_ after the standby stage keeps the output in ID order 1..11, though
    // Read accepts any order.
    field.Name = "standby_duration_";
    field.Type = TType.I32;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(standby_duration_);
    oprot.WriteFieldEnd();
    field.Name = "standby_period_";
    field.Type = TType.I32;
    field.ID = 7;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(standby_period_);
    oprot.WriteFieldEnd();
    field.Name = "standby_period_effect_id_";
    field.Type = TType.I32;
    field.ID = 8;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(standby_period_effect_id_);
    oprot.WriteFieldEnd();
    field.Name = "standby_radius_";
    field.Type = TType.I32;
    field.ID = 9;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(standby_radius_);
    oprot.WriteFieldEnd();
    // The same rule holds for bomb_: it is omitted when null and written as nested struct 10
    // otherwise.
    if (bomb_ != null) {
      field.Name = "bomb_";
      field.Type = TType.Struct;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      bomb_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    field.Name = "bomb_duration_";
    field.Type = TType.I32;
    field.ID = 11;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(bomb_duration_);
    oprot.WriteFieldEnd();
    // The stop marker ends the reader's field loop; without it Read would go on reading past this
    // struct.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("BulletLevelCfgData(");
    __sb.Append("level_: ");
    __sb.Append(level_);
    __sb.Append(",fly_speed_: ");
    __sb.Append(fly_speed_);
    __sb.Append(",fly_distance_: ");
    __sb.Append(fly_distance_);
    __sb.Append(",flying_: ");
    // Nested stages print through BulletStageData.ToString, e.g. flying_:
    // BulletStageData(stage_effect_id_: 7,...); a null stage prints nothing after the label.
    __sb.Append((object)flying_);
    __sb.Append(",standby_: ");
    __sb.Append((object)standby_);
    __sb.Append(",standby_duration_: ");
    __sb.Append(standby_duration_);
    __sb.Append(",standby_period_: ");
    __sb.Append(standby_period_);
    __sb.Append(",standby_period_effect_id_: ");
    __sb.Append(standby_period_effect_id_);
    __sb.Append(",standby_radius_: ");
    __sb.Append(standby_radius_);
    __sb.Append(",bomb_: ");
    __sb.Append((object)bomb_);
    __sb.Append(",bomb_duration_: ");
    __sb.Append(bomb_duration_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
