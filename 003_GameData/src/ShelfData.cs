// Thrift-generated form, written from its callers: a shelf
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Holds one list field, ID 1, of CommodityCfgData structs, each serialized by its own Read and
/// Write.
/// </summary>
public class ShelfData : TBase
{
  public List<CommodityCfgData> commodity_list_ = new List<CommodityCfgData>();

  public ShelfData() {
  }

  public ShelfData(ShelfData src) {
    Clone(src);
  }

  /// <summary>
  /// Deep copy: each element is rebuilt through the CommodityCfgData copy constructor, so editing a
  /// cloned element never alters src. Null elements and a null list are kept as null.
  /// </summary>
  public void Clone(ShelfData src) {
    if (src.commodity_list_ != null) {
      this.commodity_list_ = new List<CommodityCfgData>();
      foreach (CommodityCfgData _e1 in src.commodity_list_) {
        this.commodity_list_.Add(_e1 == null ? null : new CommodityCfgData(_e1));
      }
    } else {
      this.commodity_list_ = null;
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
            // A present field replaces the list rather than appending to it; each element is a
            // fresh struct that reads its own fields up to its stop marker before the next one
            // starts.
            commodity_list_ = new List<CommodityCfgData>();
            TList _list2 = iprot.ReadListBegin();
            for (int _i3 = 0; _i3 < _list2.Count; ++_i3) {
              CommodityCfgData _elem4;
              _elem4 = new CommodityCfgData();
              _elem4.Read(iprot);
              commodity_list_.Add(_elem4);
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
    TStruct struc = new TStruct("ShelfData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // With a null list the field is left out, and a reader keeps an empty list.
    if (commodity_list_ != null) {
      field.Name = "commodity_list_";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // The header declares struct elements and the list count; Read relies on that count to know
      // how many structs follow.
      oprot.WriteListBegin(new TList(TType.Struct, commodity_list_.Count));
      foreach (CommodityCfgData _iter5 in commodity_list_) {
        _iter5.Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("ShelfData(");
    __sb.Append("commodity_list_: ");
    __sb.Append((object)commodity_list_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
