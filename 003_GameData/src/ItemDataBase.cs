/*
 * Describes one item: an id, class id, count, owner id, and four lists of attribute-change
 * records, two of ItemAttrChangeInfo and two of ItemExtraAttrChangeInfo. Clone rebuilds each list
 * with new element objects copied through the element type's Clone, so a copy shares no elements
 * with its source. Read fills fields by IDs 2 to 9 and rebuilds any list that appears in the
 * stream; Write emits the four scalars every time and each list only when it is non-null.
 * BagBlockData stores instances of this type as its map values and calls these same methods.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public class ItemDataBase : TBase
{
  /// <summary>
  /// Wire field 2, I64; IDs for this type start at 2, and an incoming ID 1 falls to the default
  /// skip in Read.
  /// </summary>
  public long guid_ = 0L;

  public int class_id_ = 0;

  /// <summary>
  /// Wire field 4, I32.
  /// </summary>
  public int count_ = 0;

  /// <summary>
  /// Wire field 5, I64, written right after the count.
  /// </summary>
  public long owner_guid_ = 0L;

  /// <summary>
  /// Wire field 6, a list of ItemAttrChangeInfo structs; starts empty, not null, so Write emits an
  /// empty list for a new instance.
  /// </summary>
  public List<ItemAttrChangeInfo> attrs_ = new List<ItemAttrChangeInfo>();

  public List<ItemAttrChangeInfo> enhanced_attrs_ = new List<ItemAttrChangeInfo>();

  /// <summary>
  /// Wire field 8; together with extra_attrs_ (field 9) it holds ItemExtraAttrChangeInfo records.
  /// </summary>
  public List<ItemExtraAttrChangeInfo> rate_attrs_ = new List<ItemExtraAttrChangeInfo>();

  public List<ItemExtraAttrChangeInfo> extra_attrs_ = new List<ItemExtraAttrChangeInfo>();

  public ItemDataBase()
  {
  }

  /// <summary>
  /// Copy constructor; it goes through Clone, so the source and its four lists must be non-null.
  /// </summary>
  public ItemDataBase(ItemDataBase src)
  {
    Clone(src);
  }

  /// <summary>
  /// The scalars are copied directly. Each list is cleared, its Capacity set to the source count,
  /// and then filled with newly created, cloned elements. With 3 source attrs: Clear, Capacity = 3,
  /// three Adds, and no reallocation during the loop.
  /// </summary>
  public void Clone(ItemDataBase src)
  {
    guid_ = src.guid_;
    class_id_ = src.class_id_;
    count_ = src.count_;
    owner_guid_ = src.owner_guid_;
    attrs_.Clear();
    // Setting Capacity right after Clear is allowed because Count is then 0 and Capacity may not
    // go below Count.
    attrs_.Capacity = src.attrs_.Count;
    for (int _iter0 = 0; _iter0 < src.attrs_.Count; ++_iter0)
    {
      ItemAttrChangeInfo _elem1 = new ItemAttrChangeInfo();
      _elem1.Clone(src.attrs_[_iter0]);
      attrs_.Add(_elem1);
    }
    // Same Clear, size and clone steps for the second ItemAttrChangeInfo list.
    enhanced_attrs_.Clear();
    enhanced_attrs_.Capacity = src.enhanced_attrs_.Count;
    for (int _iter2 = 0; _iter2 < src.enhanced_attrs_.Count; ++_iter2)
    {
      ItemAttrChangeInfo _elem3 = new ItemAttrChangeInfo();
      _elem3.Clone(src.enhanced_attrs_[_iter2]);
      enhanced_attrs_.Add(_elem3);
    }
    // The two ItemExtraAttrChangeInfo lists follow the same pattern with their own element type.
    rate_attrs_.Clear();
    rate_attrs_.Capacity = src.rate_attrs_.Count;
    for (int _iter4 = 0; _iter4 < src.rate_attrs_.Count; ++_iter4)
    {
      ItemExtraAttrChangeInfo _elem5 = new ItemExtraAttrChangeInfo();
      _elem5.Clone(src.rate_attrs_[_iter4]);
      rate_attrs_.Add(_elem5);
    }
    extra_attrs_.Clear();
    extra_attrs_.Capacity = src.extra_attrs_.Count;
    for (int _iter6 = 0; _iter6 < src.extra_attrs_.Count; ++_iter6)
    {
      ItemExtraAttrChangeInfo _elem7 = new ItemExtraAttrChangeInfo();
      _elem7.Clone(src.extra_attrs_[_iter6]);
      extra_attrs_.Add(_elem7);
    }
  }

  /// <summary>
  /// Reads until a Stop field. A scalar missing from the stream keeps its current value; a list is
  /// only cleared and rebuilt when its field is present with list type.
  /// </summary>
  public virtual void Read(TProtocol iprot)
  {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop)
        break;
      switch (field.ID)
      {
        case 2:
          if (field.Type == TType.I64)
          {
            guid_ = iprot.ReadI64();
          }
          else
          {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32)
          {
            class_id_ = iprot.ReadI32();
          }
          else
          {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32)
          {
            count_ = iprot.ReadI32();
          }
          else
          {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I64)
          {
            owner_guid_ = iprot.ReadI64();
          }
          else
          {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.List)
          {
            {
              // Cleared first so the list ends up with only this message's elements, in wire
              // order.
              attrs_.Clear();
              TList _list8 = iprot.ReadListBegin();
              // Capacity is taken from the count in the list header; a header count of 4 reserves
              // four slots before the four element structs are read.
              attrs_.Capacity = _list8.Count;
              for (int _i9 = 0; _i9 < _list8.Count; ++_i9)
              {
                ItemAttrChangeInfo _elem10 = new ItemAttrChangeInfo();
                // Each element consumes its whole struct from the stream through its own Read
                // before the next one starts.
                _elem10.Read(iprot);
                attrs_.Add(_elem10);
              }
              iprot.ReadListEnd();
            }
          }
          else
          {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.List)
          {
            {
              enhanced_attrs_.Clear();
              TList _list11 = iprot.ReadListBegin();
              enhanced_attrs_.Capacity = _list11.Count;
              for (int _i12 = 0; _i12 < _list11.Count; ++_i12)
              {
                ItemAttrChangeInfo _elem13 = new ItemAttrChangeInfo();
                _elem13.Read(iprot);
                enhanced_attrs_.Add(_elem13);
              }
              iprot.ReadListEnd();
            }
          }
          else
          {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.List)
          {
            {
              // The two ItemExtraAttrChangeInfo lists, fields 8 and 9, are read the same way with
              // their own element type.
              rate_attrs_.Clear();
              TList _list14 = iprot.ReadListBegin();
              rate_attrs_.Capacity = _list14.Count;
              for (int _i15 = 0; _i15 < _list14.Count; ++_i15)
              {
                ItemExtraAttrChangeInfo _elem16 = new ItemExtraAttrChangeInfo();
                _elem16.Read(iprot);
                rate_attrs_.Add(_elem16);
              }
              iprot.ReadListEnd();
            }
          }
          else
          {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.List)
          {
            {
              extra_attrs_.Clear();
              TList _list17 = iprot.ReadListBegin();
              extra_attrs_.Capacity = _list17.Count;
              for (int _i18 = 0; _i18 < _list17.Count; ++_i18)
              {
                ItemExtraAttrChangeInfo _elem19 = new ItemExtraAttrChangeInfo();
                _elem19.Read(iprot);
                extra_attrs_.Add(_elem19);
              }
              iprot.ReadListEnd();
            }
          }
          else
          {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown IDs, including ID 1, are consumed by Skip so parsing continues at the next
        // field.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Writes the four scalars first, then each non-null list as a list of structs, in ID order 2 to
  /// 9. The one TField is reused, with Name, Type and ID set again for each field.
  /// </summary>
  public virtual void Write(TProtocol oprot)
  {
    TStruct struc = new TStruct("ItemDataBase");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "guid_";
    field.Type = TType.I64;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(guid_);
    oprot.WriteFieldEnd();
    field.Name = "class_id_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(class_id_);
    oprot.WriteFieldEnd();
    field.Name = "count_";
    field.Type = TType.I32;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(count_);
    oprot.WriteFieldEnd();
    field.Name = "owner_guid_";
    field.Type = TType.I64;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(owner_guid_);
    oprot.WriteFieldEnd();
    if (attrs_ != null)
    {
      field.Name = "attrs_";
      field.Type = TType.List;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      {
        // The list header carries the element type and count; two attrs give TList(Struct, 2)
        // followed by each element's own struct encoding.
        oprot.WriteListBegin(new TList(TType.Struct, attrs_.Count));
        {
          foreach (ItemAttrChangeInfo _iter20 in attrs_)
          {
            _iter20.Write(oprot);
          }
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (enhanced_attrs_ != null)
    {
      field.Name = "enhanced_attrs_";
      field.Type = TType.List;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, enhanced_attrs_.Count));
        {
          foreach (ItemAttrChangeInfo _iter21 in enhanced_attrs_)
          {
            _iter21.Write(oprot);
          }
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (rate_attrs_ != null)
    {
      field.Name = "rate_attrs_";
      field.Type = TType.List;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, rate_attrs_.Count));
        {
          foreach (ItemExtraAttrChangeInfo _iter22 in rate_attrs_)
          {
            _iter22.Write(oprot);
          }
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (extra_attrs_ != null)
    {
      field.Name = "extra_attrs_";
      field.Type = TType.List;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, extra_attrs_.Count));
        {
          foreach (ItemExtraAttrChangeInfo _iter23 in extra_attrs_)
          {
            _iter23.Write(oprot);
          }
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    // The Stop field closes the struct so the reader's loop ends here and not in the next value.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Appends the scalars and the four lists in ID order; each list is appended through its own
  /// ToString.
  /// </summary>
  public override string ToString()
  {
    StringBuilder __sb = new StringBuilder("ItemDataBase(");
    __sb.Append("guid_: ");
    __sb.Append(guid_);
    __sb.Append(",class_id_: ");
    __sb.Append(class_id_);
    __sb.Append(",count_: ");
    __sb.Append(count_);
    __sb.Append(",owner_guid_: ");
    __sb.Append(owner_guid_);
    __sb.Append(",attrs_: ");
    __sb.Append(attrs_);
    __sb.Append(",enhanced_attrs_: ");
    __sb.Append(enhanced_attrs_);
    __sb.Append(",rate_attrs_: ");
    __sb.Append(rate_attrs_);
    __sb.Append(",extra_attrs_: ");
    __sb.Append(extra_attrs_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
