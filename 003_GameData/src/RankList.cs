// Thrift-generated form, written from its callers: a rank list
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// A typed rank list. A signed-byte type and an int are always written, followed by the list of
/// RankInfo entries when that list is not null.
/// </summary>
public class RankList : TBase
{
  public sbyte rank_type_ = 0;
  public int rank_number_ = 0;
  public List<RankInfo> rank_list_ = new List<RankInfo>();

  public RankList() {
  }

  public RankList(RankList src) {
    Clone(src);
  }

  /// <summary>
  /// Copies the two scalars, then rebuilds each entry through the RankInfo copy constructor, so
  /// each copied entry gets its own player and servant map.
  /// </summary>
  public void Clone(RankList src) {
    this.rank_type_ = src.rank_type_;
    this.rank_number_ = src.rank_number_;
    if (src.rank_list_ != null) {
      this.rank_list_ = new List<RankInfo>();
      foreach (RankInfo _e1 in src.rank_list_) {
        this.rank_list_.Add(_e1 == null ? null : new RankInfo(_e1));
      }
    } else {
      this.rank_list_ = null;
    }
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
          if (field.Type == TType.Byte) {
            rank_type_ = iprot.ReadByte();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            rank_number_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.List) {
            // A fresh list replaces the old one, and entries are read in stream order, so the
            // sender's ordering is kept. For example, a header count of 10 gives entries 0 to 9 as
            // they were sent.
            rank_list_ = new List<RankInfo>();
            TList _list2 = iprot.ReadListBegin();
            for (int _i3 = 0; _i3 < _list2.Count; ++_i3) {
              RankInfo _elem4;
              _elem4 = new RankInfo();
              _elem4.Read(iprot);
              rank_list_.Add(_elem4);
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
    TStruct struc = new TStruct("RankList");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "rank_type_";
    field.Type = TType.Byte;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(rank_type_);
    oprot.WriteFieldEnd();
    field.Name = "rank_number_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(rank_number_);
    oprot.WriteFieldEnd();
    // A null list leaves out field 3. The reader then has the empty list from its initializer, so
    // a receiver cannot tell null from empty.
    if (rank_list_ != null) {
      field.Name = "rank_list_";
      field.Type = TType.List;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteListBegin(new TList(TType.Struct, rank_list_.Count));
      // Each entry writes its own nested struct ended by its own Stop, so entries can differ in
      // which optional fields they carry.
      foreach (RankInfo _iter5 in rank_list_) {
        _iter5.Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("RankList(");
    __sb.Append("rank_type_: ");
    __sb.Append(rank_type_);
    __sb.Append(",rank_number_: ");
    __sb.Append(rank_number_);
    __sb.Append(",rank_list_: ");
    // List<T> does not override ToString, so this shows the list's type name rather than its
    // entries.
    __sb.Append((object)rank_list_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
