// Thrift-generated form, written from its callers: split rules
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Holds one nested SplitRewardRule, double_reward_, as field ID 1 of Thrift type Struct.
/// </summary>
public class SplitRuleData : TBase
{
  public SplitRewardRule double_reward_ = new SplitRewardRule();

  public SplitRuleData() {
  }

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
          if (field.Type == TType.Struct) {
            // A fresh SplitRewardRule is built before reading, so the nested data comes only from
            // this stream, and the earlier object stays unchanged for any code still holding it.
            double_reward_ = new SplitRewardRule();
            double_reward_.Read(iprot);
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
    TStruct struc = new TStruct("SplitRuleData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null double_reward_ is left out; otherwise the nested struct writes its own begin, fields,
    // Stop and end inside this field.
    if (double_reward_ != null) {
      field.Name = "double_reward_";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      double_reward_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
