// Thrift-generated form, written from its callers: one kind of power transfer
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Two wire fields: ID 1 is the I32 item_id and ID 2 is a list of I32 values, which is written only
/// when per is non-null.
/// </summary>
public class ServantTranspowerData : TBase
{
  public int item_id = 0;
  public List<int> per = new List<int>();

  public ServantTranspowerData() {
  }

  public ServantTranspowerData(ServantTranspowerData src) {
    Clone(src);
  }

  /// <summary>
  /// per is copied into a new list element by element, so the clone and src can be changed
  /// independently; a null list stays null.
  /// </summary>
  public void Clone(ServantTranspowerData src) {
    this.item_id = src.item_id;
    if (src.per != null) {
      this.per = new List<int>();
      foreach (int _e1 in src.per) {
        this.per.Add(_e1);
      }
    } else {
      this.per = null;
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
          if (field.Type == TType.I32) {
            item_id = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.List) {
            // Field 2 replaces any existing list. Elements are appended in stream order and
            // duplicates are kept, so [5, 5, 10] reads back as three entries in that order.
            per = new List<int>();
            TList _list2 = iprot.ReadListBegin();
            for (int _i3 = 0; _i3 < _list2.Count; ++_i3) {
              int _elem4;
              _elem4 = iprot.ReadI32();
              per.Add(_elem4);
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
    TStruct struc = new TStruct("ServantTranspowerData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "item_id";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(item_id);
    oprot.WriteFieldEnd();
    // A null per is omitted, and the reader then keeps its own initial empty list.
    if (per != null) {
      field.Name = "per";
      field.Type = TType.List;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // The list header carries the element type and count before the values, and Read loops
      // exactly that count, so exactly per.Count I32 values must follow.
      oprot.WriteListBegin(new TList(TType.I32, per.Count));
      foreach (int _iter5 in per) {
        oprot.WriteI32(_iter5);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("ServantTranspowerData(");
    __sb.Append("item_id: ");
    __sb.Append(item_id);
    __sb.Append(",per: ");
    __sb.Append((object)per);
    __sb.Append(")");
    return __sb.ToString();
  }

}
