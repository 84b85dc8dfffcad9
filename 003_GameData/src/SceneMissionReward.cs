// Thrift-generated form, written from its callers: a mission's rewards
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class SceneMissionReward : TBase
{
  /// <summary>
  /// Field 1, Bool.
  /// </summary>
  public bool is_passed_ = false;
  /// <summary>
  /// Field 2, a nested struct. It starts as an empty instance, so a freshly built object never has
  /// it null.
  /// </summary>
  public MissionRewardInfo rewards_ = new MissionRewardInfo();

  public SceneMissionReward() {
  }

  public SceneMissionReward(SceneMissionReward src) {
    Clone(src);
  }

  /// <summary>
  /// Deep-copies rewards_ through its copy constructor, so later changes to the copy do not reach
  /// src. A null rewards_ in src stays null.
  /// </summary>
  public void Clone(SceneMissionReward src) {
    this.is_passed_ = src.is_passed_;
    this.rewards_ = src.rewards_ == null ? null : new MissionRewardInfo(src.rewards_);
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
          if (field.Type == TType.Bool) {
            is_passed_ = iprot.ReadBool();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          // A new instance replaces the current one before reading, so no values from an earlier
          // object carry over. The nested Read consumes the struct up to its own Stop marker.
          if (field.Type == TType.Struct) {
            rewards_ = new MissionRewardInfo();
            rewards_.Read(iprot);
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
    TStruct struc = new TStruct("SceneMissionReward");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "is_passed_";
    field.Type = TType.Bool;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteBool(is_passed_);
    oprot.WriteFieldEnd();
    // When rewards_ is null, field 2 is omitted. A fresh reader then keeps its default empty
    // MissionRewardInfo, so a null does not survive a round trip.
    if (rewards_ != null) {
      field.Name = "rewards_";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      rewards_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("SceneMissionReward(");
    __sb.Append("is_passed_: ");
    __sb.Append(is_passed_);
    __sb.Append(",rewards_: ");
    // The cast selects Append(object), which uses the nested struct's ToString and appends nothing
    // for null.
    __sb.Append((object)rewards_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
