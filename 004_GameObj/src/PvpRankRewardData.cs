// Thrift-generated form, written from its callers: reward of one rank range
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class PvpRankRewardData : TBase
{
  /// <summary>
  /// Both bounds are 16-bit signed values, -32768 to 32767, and default to 0.
  /// </summary>
  public short min_rank_ = 0;
  public short max_rank_ = 0;

  public PvpRankRewardData() {
  }

  /// <summary>
  /// Each bound is read only when its wire type is I16; a missing or mistyped bound keeps its
  /// previous value.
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
          if (field.Type == TType.I16) {
            // Neither Read nor Write relates the two bounds to each other; each is stored exactly
            // as it arrives.
            min_rank_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I16) {
            max_rank_ = iprot.ReadI16();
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
  /// Both shorts are always written, min first under ID 1, then max under ID 2.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("PvpRankRewardData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "min_rank_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(min_rank_);
    oprot.WriteFieldEnd();
    field.Name = "max_rank_";
    field.Type = TType.I16;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(max_rank_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
