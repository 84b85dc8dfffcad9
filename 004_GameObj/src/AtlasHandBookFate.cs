// Thrift-generated form, written from its callers: one handbook fate
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class AtlasHandBookFate : TBase
{
  public int class_id_ = 0;
  /// <summary>
  /// The ints keep the order in which they were read.
  /// </summary>
  public List<int> related_ids_ = new List<int>();

  public AtlasHandBookFate() {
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
          if (field.Type == TType.I32) {
            class_id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.List) {
            // A fresh list replaces the current one. Exactly the number of I32 values announced by
            // the list header are then appended.
            related_ids_ = new List<int>();
            TList _list1 = iprot.ReadListBegin();
            for (int _i2 = 0; _i2 < _list1.Count; ++_i2)
            {
              int _elem3;
              _elem3 = iprot.ReadI32();
              related_ids_.Add(_elem3);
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
    TStruct struc = new TStruct("AtlasHandBookFate");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "class_id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(class_id_);
    oprot.WriteFieldEnd();
    // The list is left out only when it is null. An empty list is still written with count 0, so
    // the reader also ends up with an empty list.
    if (related_ids_ != null) {
      field.Name = "related_ids_";
      field.Type = TType.List;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // For example, related ids [3, 8] write a list header (I32, 2), then 3, then 8, then the
      // list end.
      oprot.WriteListBegin(new TList(TType.I32, related_ids_.Count));
      foreach (int _iter4 in related_ids_)
      {
        oprot.WriteI32(_iter4);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
