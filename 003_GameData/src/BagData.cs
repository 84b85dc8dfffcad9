/*
 * Holds a bag as a map of BagBlockData keyed by sbyte, plus a map from int keys to short counts,
 * and copies, reads and writes it through Thrift. Clone and Read create a new BagBlockData for
 * each block and hand off to BagBlockData.Clone or Read, which descend into ItemDataBase in turn.
 * One call here therefore copies or parses the whole nested tree of blocks and their items. Write
 * mirrors Read, using field IDs 1 and 2 and the same key and value wire types.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public class BagData : TBase
{
  /// <summary>
  /// Keys are sbyte, so at most 256 distinct block keys in the range -128..127; Clone and Read
  /// store new BagBlockData values rather than shared references.
  /// </summary>
  public CoreSystem.Basis.Map<sbyte, BagBlockData> blocks_ = new CoreSystem.Basis.Map<sbyte, BagBlockData>(0);

  /// <summary>
  /// Maps an int key to a short count; counts range over -32768..32767 and are plain values, so
  /// copying an entry copies the number itself.
  /// </summary>
  public CoreSystem.Basis.Map<int, short> items_use_count_ = new CoreSystem.Basis.Map<int, short>(0);

  public BagData()
  {
  }

  public BagData(BagData src)
  {
    Clone(src);
  }

  /// <summary>
  /// Blocks are deep-copied through a new BagBlockData and its Clone; use counts are copied entry
  /// by entry. Each map is sized with Reset from the matching source count before its loop.
  /// </summary>
  public void Clone(BagData src)
  {
    blocks_.Reset(src.blocks_.Count);
    for (CoreSystem.Basis.Map<sbyte, BagBlockData>.Enumerator _iter110 = src.blocks_.GetEnumerator(); _iter110.MoveNext(); )
    {
      sbyte _key111 = (sbyte)0;
      BagBlockData _val112 = new BagBlockData();
      _key111 = _iter110.Current.Key;
      _val112.Clone(_iter110.Current.Value);
      blocks_[_key111] = _val112;
    }
    items_use_count_.Reset(src.items_use_count_.Count);
    for (CoreSystem.Basis.Map<int, short>.Enumerator _iter113 = src.items_use_count_.GetEnumerator(); _iter113.MoveNext(); )
    {
      int _key114 = (int)0;
      short _val115 = (short)0;
      _key114 = _iter113.Current.Key;
      _val115 = _iter113.Current.Value;
      items_use_count_[_key114] = _val115;
    }
  }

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
          if (field.Type == TType.Map)
          {
            {
              // Cleared first so the map ends up with only this message's blocks and not a mix
              // with older entries.
              blocks_.Clear();
              TMap _map116 = iprot.ReadMapBegin();
              blocks_.Reset(_map116.Count);
              for (int _i117 = 0; _i117 < _map116.Count; ++_i117)
              {
                sbyte _key118 = (sbyte)0;
                BagBlockData _val119 = new BagBlockData();
                // The block key is a single byte, matching the Byte key type Write declares;
                // BagBlockData.Read then reads the whole nested struct through its own Stop field
                // before the next key is read.
                _key118 = iprot.ReadByte();
                _val119.Read(iprot);
                blocks_[_key118] = _val119;
              }
              iprot.ReadMapEnd();
            }
          }
          else
          {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Map)
          {
            {
              // Cleared for the same reason as the block map: stale counts would otherwise survive
              // a re-read.
              items_use_count_.Clear();
              TMap _map120 = iprot.ReadMapBegin();
              items_use_count_.Reset(_map120.Count);
              for (int _i121 = 0; _i121 < _map120.Count; ++_i121)
              {
                int _key122 = (int)0;
                short _val123 = (short)0;
                // Reads an I32 key and then an I16 value, in the same order Write emits them;
                // reading them in the wrong order or at other widths would misalign every later
                // byte.
                _key122 = iprot.ReadI32();
                _val123 = iprot.ReadI16();
                items_use_count_[_key122] = _val123;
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
  /// Each map is written only when it is non-null. The TField instance is reused between the two
  /// fields, with all three of its properties set again each time.
  /// </summary>
  public virtual void Write(TProtocol oprot)
  {
    TStruct struc = new TStruct("BagData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (blocks_ != null)
    {
      field.Name = "blocks_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // With blocks under keys 0 and 1, the output is the header TMap(Byte, Struct, 2), then
        // byte 0 and its block struct, then byte 1 and its block struct.
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, blocks_.Count));
        {
          foreach (KeyValuePair<sbyte, BagBlockData> _iter124 in blocks_)
          {
            oprot.WriteByte((sbyte)(_iter124.Key));
            _iter124.Value.Write(oprot);
          }
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (items_use_count_ != null)
    {
      field.Name = "items_use_count_";
      field.Type = TType.Map;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      {
        // A single entry {1001: 3} becomes the header TMap(I32, I16, 1) followed by 1001 as an I32
        // and 3 as an I16.
        oprot.WriteMapBegin(new TMap(TType.I32, TType.I16, items_use_count_.Count));
        {
          foreach (KeyValuePair<int, short> _iter125 in items_use_count_)
          {
            oprot.WriteI32((int)(_iter125.Key));
            oprot.WriteI16((short)(_iter125.Value));
          }
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Both maps are appended through their own ToString, so the shape of the output depends on the
  /// Map type.
  /// </summary>
  public override string ToString()
  {
    StringBuilder __sb = new StringBuilder("BagData(");
    __sb.Append("blocks_: ");
    __sb.Append(blocks_);
    __sb.Append(",items_use_count_: ");
    __sb.Append(items_use_count_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
