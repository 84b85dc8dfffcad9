// Thrift-generated form, written from its callers: the hegemony rank
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class MiscHegemonyRankingData : TBase
{
  /// <summary>
  /// A plain int with default 0. Because Write always emits it, 0 is sent as an explicit value
  /// rather than left out.
  /// </summary>
  public int rank_ = 0;

  public MiscHegemonyRankingData() {
  }

  public MiscHegemonyRankingData(MiscHegemonyRankingData src) {
    Clone(src);
  }

  public void Clone(MiscHegemonyRankingData src) {
    this.rank_ = src.rank_;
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
          // Only an I32 tag fills rank_; other types are skipped, so rank_ stays 0 on a fresh
          // object.
          if (field.Type == TType.I32) {
            rank_ = iprot.ReadI32();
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
    TStruct struc = new TStruct("MiscHegemonyRankingData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // Field 1 is written unconditionally, so the output always holds exactly one field before the
    // stop marker. Its ID must stay equal to the case label in Read.
    field.Name = "rank_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(rank_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MiscHegemonyRankingData(");
    __sb.Append("rank_: ");
    // Appended as a number, so rank 3 gives MiscHegemonyRankingData(rank_: 3).
    __sb.Append(rank_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
