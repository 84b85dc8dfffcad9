// Thrift-generated form, written from its callers: a ranked player's servants
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Wraps one RankServantsData as field 1. Its read, write, copy and text all hand off to that
/// nested object.
/// </summary>
public class RankServantsDataRsp : TBase
{
  /// <summary>
  /// Initialized to an empty RankServantsData, so a response read without field 1 still has a
  /// non-null payload with target_id_ 0 and no servants.
  /// </summary>
  public RankServantsData servants_data_ = new RankServantsData();

  public RankServantsDataRsp() {
  }

  public RankServantsDataRsp(RankServantsDataRsp src) {
    Clone(src);
  }

  public void Clone(RankServantsDataRsp src) {
    // Deep copy through the RankServantsData copy constructor. A null source payload copies as
    // null, and Write then sends no field 1.
    this.servants_data_ = src.servants_data_ == null ? null : new RankServantsData(src.servants_data_);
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
          if (field.Type == TType.Struct) {
            // Replaces the payload before reading, so nothing from an earlier read remains.
            servants_data_ = new RankServantsData();
            servants_data_.Read(iprot);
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
    TStruct struc = new TStruct("RankServantsDataRsp");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (servants_data_ != null) {
      field.Name = "servants_data_";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      servants_data_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("RankServantsDataRsp(");
    __sb.Append("servants_data_: ");
    __sb.Append((object)servants_data_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
