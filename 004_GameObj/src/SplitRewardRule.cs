// Thrift-generated form, written from its callers: the rewards of a split
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Wraps an ordered list of SplitReward entries under field ID 1; each entry encodes itself through
/// its own Read and Write.
/// </summary>
public class SplitRewardRule : TBase
{
  public List<SplitReward> split_reward_list_ = new List<SplitReward>();

  public SplitRewardRule() {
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
          if (field.Type == TType.List) {
            // The list is replaced, not appended to, on every Read that carries field 1; for
            // example, a header count of 2 yields exactly two entries.
            split_reward_list_ = new List<SplitReward>();
            TList _list1 = iprot.ReadListBegin();
            for (int _i2 = 0; _i2 < _list1.Count; ++_i2)
            {
              SplitReward _elem3;
              _elem3 = new SplitReward();
              _elem3.Read(iprot);
              // Add keeps stream order, so a list written by Write and read back comes out in the
              // same order.
              split_reward_list_.Add(_elem3);
            }
            iprot.ReadListEnd();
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
    TStruct struc = new TStruct("SplitRewardRule");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null list emits no field, while an empty list emits a header with count 0. A reader treats
    // the first as absent and keeps its list, and treats the second as replacing its list with an
    // empty one.
    if (split_reward_list_ != null) {
      field.Name = "split_reward_list_";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteListBegin(new TList(TType.Struct, split_reward_list_.Count));
      foreach (SplitReward _iter4 in split_reward_list_)
      {
        _iter4.Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
