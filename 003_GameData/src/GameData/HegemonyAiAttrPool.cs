/*
 * Holds a short identifier and a map from signed-byte keys to int values, and moves them across a
 * Thrift protocol. Read and Write mirror each other: field 1 carries id_ as I16, field 20 carries
 * attr_ as a Byte-to-I32 map, and a stop marker ends the struct. Clone and the copy constructor
 * copy both fields from another instance into this one's existing map.
 */
namespace GameData {
  using System;
  using System.Text;
  using System.Collections.Generic;
  using UnityEngine;
  using Thrift;
  using Thrift.Collections;
  using Thrift.Protocol;
  using Thrift.Transport;
  using CoreSystem.Basis;

  public class HegemonyAiAttrPool : TBase
  {
    public short id_;
    /// <summary>
    /// Starts empty from the constructor; Read replaces its contents only when field 20 arrives
    /// with the map type.
    /// </summary>
    public Map<sbyte, int> attr_;

    public HegemonyAiAttrPool() {
      this.id_ = 0;
      this.attr_ = new Map<sbyte, int>(0);
    }

    public HegemonyAiAttrPool(HegemonyAiAttrPool src):this() {
      Clone(src);
    }

    /// <summary>
    /// Copies each key and value into this instance's own map, so later edits to src's map do not
    /// reach this one; src and its map must not be null.
    /// </summary>
    public void Clone(HegemonyAiAttrPool src) {
      id_ = src.id_;
      attr_.Reset(src.attr_.Count);
      foreach (KeyValuePair<sbyte, int> _iter0 in src.attr_ ) {
        sbyte ByteCopy = 0;
        int IntCopy = 0;
        ByteCopy = _iter0.Key;
        IntCopy = src.attr_[_iter0.Key];
        attr_[ByteCopy] = IntCopy;
      }
    }

    /// <summary>
    /// Loops until the stop marker. An unknown field ID, or a known ID with the wrong wire type, is
    /// skipped so the stream stays aligned, and the field keeps its prior value. For example, id_
    /// sent as I32 leaves id_ at 0 after construction.
    /// </summary>
    public virtual void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I16) {
              id_ = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.Map) {
              {
                // Clearing first keeps a second Read from carrying over keys from the first. If
                // the stream repeats a key, the later value overwrites the earlier one.
                attr_.Clear();
                TMap _map1 = iprot.ReadMapBegin();
                attr_.Reset(_map1.Count);
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2) {
                  sbyte _key3;
                  int _val4 = 0;
                  _key3 = iprot.ReadByte();
                  _val4 = iprot.ReadI32();
                  attr_[_key3] = _val4;
                }
              }
              iprot.ReadMapEnd();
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
      TStruct struc = new TStruct("HegemonyAiAttrPool");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "id_";
      field.Type = TType.I16;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(id_);
      oprot.WriteFieldEnd();
      // id_ is always written, but a null attr_ is left out entirely, so a reader keeps whatever
      // attr_ it already had.
      if (attr_ != null) {
        field.Name = "attr_";
        field.Type = TType.Map;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        {
          // For attr_ {3: 100}, this writes a map header of Byte, I32 and count 1, then the byte 3
          // and the int 100.
          oprot.WriteMapBegin(new TMap(TType.Byte, TType.I32, attr_.Count));
          foreach (KeyValuePair<sbyte, int> _iter5 in attr_)
          {
            oprot.WriteByte(_iter5.Key);
            oprot.WriteI32(_iter5.Value);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("HegemonyAiAttrPool(");
      __sb.Append("id_: ");
      __sb.Append(id_);
      __sb.Append(",attr_: ");
      __sb.Append(attr_);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
