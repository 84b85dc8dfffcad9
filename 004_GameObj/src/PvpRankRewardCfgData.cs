// Thrift-generated form, written from its callers: pvp rewards per rank range
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class PvpRankRewardCfgData : TBase
{
  /// <summary>
  /// Rank entries in wire order; the list starts empty so the field is never null after
  /// construction.
  /// </summary>
  public List<PvpRankRewardData> data_ = new List<PvpRankRewardData>();

  public PvpRankRewardCfgData() {
  }

  /// <summary>
  /// Field 1 must be a list; under any other type, or any other ID, the value is skipped and data_
  /// is left as it was.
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
          if (field.Type == TType.List) {
            // A new list replaces the old one, so entries from an earlier Read are not appended
            // to.
            data_ = new List<PvpRankRewardData>();
            TList _list1 = iprot.ReadListBegin();
            for (int _i2 = 0; _i2 < _list1.Count; ++_i2)
            {
              PvpRankRewardData _elem3;
              _elem3 = new PvpRankRewardData();
              // Each element reads its own nested struct in turn, so the list keeps the order in
              // which entries were written.
              _elem3.Read(iprot);
              data_.Add(_elem3);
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
    TStruct struc = new TStruct("PvpRankRewardCfgData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null list is omitted; a reader then keeps an empty list.
    if (data_ != null) {
      field.Name = "data_";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // Declares Struct elements and the current count before the loop writes each entry.
      oprot.WriteListBegin(new TList(TType.Struct, data_.Count));
      foreach (PvpRankRewardData _iter4 in data_)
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
