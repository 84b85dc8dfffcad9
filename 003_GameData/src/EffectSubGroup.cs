// Thrift-generated form, written from its callers: a group of effects picked by rate
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Holds a list of EffectSubGroupItem entries as Thrift field 1. Read and Write must agree on that
/// ID and on the list-of-struct layout, or data will not round-trip.
/// </summary>
public class EffectSubGroup : TBase
{
  /// <summary>
  /// Starts as an empty list, not null. A freshly built object that reads a stream without field 1
  /// still holds a usable list.
  /// </summary>
  public List<EffectSubGroupItem> items_ = new List<EffectSubGroupItem>();

  public EffectSubGroup() {
  }

  public EffectSubGroup(EffectSubGroup src) {
    Clone(src);
  }

  /// <summary>
  /// Deep copy: each non-null item is copied through its copy constructor and null entries stay
  /// null. A null source list makes this list null too.
  /// </summary>
  public void Clone(EffectSubGroup src) {
    if (src.items_ != null) {
      this.items_ = new List<EffectSubGroupItem>();
      foreach (EffectSubGroupItem _e1 in src.items_) {
        this.items_.Add(_e1 == null ? null : new EffectSubGroupItem(_e1));
      }
    } else {
      this.items_ = null;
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
          if (field.Type == TType.List) {
            // A new list replaces any earlier contents, so reading into a reused object does not
            // append to old items. If field 1 is absent from the stream, the current list is kept
            // as it was.
            items_ = new List<EffectSubGroupItem>();
            TList _list2 = iprot.ReadListBegin();
            for (int _i3 = 0; _i3 < _list2.Count; ++_i3) {
              EffectSubGroupItem _elem4;
              _elem4 = new EffectSubGroupItem();
              _elem4.Read(iprot);
              items_.Add(_elem4);
            }
            iprot.ReadListEnd();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // An unknown ID, or ID 1 with a type other than List, is skipped whole so the following
        // bytes stay aligned.
        default:
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("EffectSubGroup");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (items_ != null) {
      field.Name = "items_";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // The header carries element type and count; two items give Struct with count 2, and the
      // reader's loop runs exactly that many times.
      oprot.WriteListBegin(new TList(TType.Struct, items_.Count));
      foreach (EffectSubGroupItem _iter5 in items_) {
        _iter5.Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("EffectSubGroup(");
    __sb.Append("items_: ");
    // List<T> does not override ToString, so this prints the list's type name, not its items.
    __sb.Append((object)items_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
