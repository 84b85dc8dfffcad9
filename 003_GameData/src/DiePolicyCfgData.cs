// Thrift-generated form, written from its callers: death events by rate
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Holds one list of DieEventInfo under wire field 1, and every method works on that list.
/// </summary>
public class DiePolicyCfgData : TBase
{
  public List<DieEventInfo> rate_events_ = new List<DieEventInfo>();

  public DiePolicyCfgData() {
  }

  public DiePolicyCfgData(DiePolicyCfgData src) {
    Clone(src);
  }

  /// <summary>
  /// Makes a new list and, through the copy constructor, a new DieEventInfo for each entry, so no
  /// list or element is shared with src. Null entries and a null list are carried over as null.
  /// </summary>
  public void Clone(DiePolicyCfgData src) {
    if (src.rate_events_ != null) {
      this.rate_events_ = new List<DieEventInfo>();
      foreach (DieEventInfo _e1 in src.rate_events_) {
        this.rate_events_.Add(_e1 == null ? null : new DieEventInfo(_e1));
      }
    } else {
      this.rate_events_ = null;
    }
  }

  /// <summary>
  /// A List-typed field 1 replaces rate_events_ with a new list whose length comes from the
  /// header's Count. Each element is read as a nested DieEventInfo in stream order, so the list
  /// order matches the sender's.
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
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.List) {
            rate_events_ = new List<DieEventInfo>();
            TList _list2 = iprot.ReadListBegin();
            for (int _i3 = 0; _i3 < _list2.Count; ++_i3) {
              DieEventInfo _elem4;
              _elem4 = new DieEventInfo();
              _elem4.Read(iprot);
              rate_events_.Add(_elem4);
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

  /// <summary>
  /// Field 1 is written only when the list is non-null. It carries element type Struct and the
  /// current Count, followed by each element in list order.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("DiePolicyCfgData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (rate_events_ != null) {
      field.Name = "rate_events_";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteListBegin(new TList(TType.Struct, rate_events_.Count));
      foreach (DieEventInfo _iter5 in rate_events_) {
        _iter5.Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("DiePolicyCfgData(");
    __sb.Append("rate_events_: ");
    __sb.Append((object)rate_events_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
