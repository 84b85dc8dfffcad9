// Thrift-generated form, written from its callers: secret shop item pool
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Holds the pool as an ordered list of SecretItemData entries under field ID 1; each entry is read
/// and written through its own Read and Write.
/// </summary>
public class SecretItemPoolCfg : TBase
{
  public List<SecretItemData> item_pool_list_ = new List<SecretItemData>();

  public SecretItemPoolCfg() {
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
            // A fresh list replaces the old one before filling, so entries from an earlier Read
            // are dropped, not merged; if the field is absent, the old list stays.
            item_pool_list_ = new List<SecretItemData>();
            TList _list1 = iprot.ReadListBegin();
            // The loop runs the count given in the list header; for example, a header of 3 reads
            // three nested structs and appends them in stream order.
            for (int _i2 = 0; _i2 < _list1.Count; ++_i2)
            {
              SecretItemData _elem3;
              _elem3 = new SecretItemData();
              _elem3.Read(iprot);
              item_pool_list_.Add(_elem3);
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
    TStruct struc = new TStruct("SecretItemPoolCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null list writes no field at all, so a reader keeps its own list instead of receiving an
    // empty one.
    if (item_pool_list_ != null) {
      field.Name = "item_pool_list_";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // The header count comes from item_pool_list_.Count and is written before the elements, so
      // the list must not change while it is being written.
      oprot.WriteListBegin(new TList(TType.Struct, item_pool_list_.Count));
      foreach (SecretItemData _iter4 in item_pool_list_)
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
