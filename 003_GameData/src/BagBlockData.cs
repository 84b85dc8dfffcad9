/*
 * Holds one bag block's type, capacity, maximum capacity and a map of items keyed by a long, and
 * moves that state through a Thrift protocol. Clone copies the scalars and builds a fresh
 * ItemDataBase for each item through ItemDataBase.Clone, so the copy shares no item objects with
 * its source. Read parses fields by ID until a Stop field, and Write emits the same IDs 1 to 4
 * with matching wire types, so Write output fed back to Read restores the same values. Read only
 * overwrites fields that appear in the stream; an absent field keeps whatever the instance already
 * held.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public class BagBlockData : TBase
{
  /// <summary>
  /// Wire field 1, sent as a single Thrift byte; as an sbyte it only holds -128..127, and the same
  /// range applies to the two capacity fields below.
  /// </summary>
  public sbyte block_type_ = 0;

  public sbyte capacity_ = 0;

  public sbyte max_capacity_ = 0;

  /// <summary>
  /// Values are owned by this block: Clone and Read both put newly built ItemDataBase objects into
  /// the map instead of storing the source's references.
  /// </summary>
  public CoreSystem.Basis.Map<long, ItemDataBase> items_ = new CoreSystem.Basis.Map<long, ItemDataBase>(0);

  public BagBlockData()
  {
  }

  public BagBlockData(BagBlockData src)
  {
    Clone(src);
  }

  /// <summary>
  /// Callers of the copy constructor and of Clone must pass a non-null source, because every step
  /// reads from it. The map is sized with Reset from the source count before the loop; a source
  /// holding 3 items gives Reset(3), then three fresh clones stored under their original keys.
  /// </summary>
  public void Clone(BagBlockData src)
  {
    block_type_ = src.block_type_;
    capacity_ = src.capacity_;
    max_capacity_ = src.max_capacity_;
    items_.Reset(src.items_.Count);
    for (CoreSystem.Basis.Map<long, ItemDataBase>.Enumerator _iter77 = src.items_.GetEnumerator(); _iter77.MoveNext(); )
    {
      long _key78 = (long)0;
      ItemDataBase _val79 = new ItemDataBase();
      _key78 = _iter77.Current.Key;
      _val79.Clone(_iter77.Current.Value);
      items_[_key78] = _val79;
    }
  }

  /// <summary>
  /// Each known ID whose wire type matches is read into its field. A wrong type or an unknown ID
  /// goes to TProtocolUtil.Skip, which consumes that value so the next ReadFieldBegin starts at a
  /// field boundary.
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
        case 1:
          if (field.Type == TType.Byte)
          {
            block_type_ = iprot.ReadByte();
          }
          else
          {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Byte)
          {
            capacity_ = iprot.ReadByte();
          }
          else
          {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Byte)
          {
            max_capacity_ = iprot.ReadByte();
          }
          else
          {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Map)
          {
            {
              // Cleared before the entries are read, so after this field the map holds only the
              // entries of this message instead of a merge with earlier contents.
              items_.Clear();
              TMap _map80 = iprot.ReadMapBegin();
              items_.Reset(_map80.Count);
              for (int _i81 = 0; _i81 < _map80.Count; ++_i81)
              {
                long _key82 = (long)0;
                ItemDataBase _val83 = new ItemDataBase();
                // The key is read before the value struct, matching the I64-then-struct order that
                // Write uses for each entry.
                _key82 = iprot.ReadI64();
                _val83.Read(iprot);
                items_[_key82] = _val83;
              }
              iprot.ReadMapEnd();
            }
          }
          else
          {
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
  /// The three byte fields are written every time, and the map only when it is non-null. A single
  /// TField object is reused; this works because Name, Type and ID are all reassigned before each
  /// WriteFieldBegin.
  /// </summary>
  public virtual void Write(TProtocol oprot)
  {
    TStruct struc = new TStruct("BagBlockData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "block_type_";
    field.Type = TType.Byte;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(block_type_);
    oprot.WriteFieldEnd();
    field.Name = "capacity_";
    field.Type = TType.Byte;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(capacity_);
    oprot.WriteFieldEnd();
    field.Name = "max_capacity_";
    field.Type = TType.Byte;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(max_capacity_);
    oprot.WriteFieldEnd();
    if (items_ != null)
    {
      field.Name = "items_";
      field.Type = TType.Map;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      {
        // The header gives the key type, the value type and the entry count. With two items it is
        // TMap(I64, Struct, 2), followed by two key and struct pairs.
        oprot.WriteMapBegin(new TMap(TType.I64, TType.Struct, items_.Count));
        {
          foreach (KeyValuePair<long, ItemDataBase> _iter84 in items_)
          {
            oprot.WriteI64((long)(_iter84.Key));
            _iter84.Value.Write(oprot);
          }
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // The Stop field is what ends the while loop in Read; without it a reader would keep taking
    // bytes from the next value as fields.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Builds a one-line dump in ID order; the map is appended through its own ToString.
  /// </summary>
  public override string ToString()
  {
    StringBuilder __sb = new StringBuilder("BagBlockData(");
    __sb.Append("block_type_: ");
    __sb.Append(block_type_);
    __sb.Append(",capacity_: ");
    __sb.Append(capacity_);
    __sb.Append(",max_capacity_: ");
    __sb.Append(max_capacity_);
    __sb.Append(",items_: ");
    __sb.Append(items_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
