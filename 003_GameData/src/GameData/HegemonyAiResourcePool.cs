/*
 * Holds a short identifier and a two-level map, from a signed-byte outer key to inner maps of
 * signed-byte keys and double values, and moves them across a Thrift protocol. Write emits field 1
 * as I16 and field 20 as a map whose values are themselves maps. Read parses that nesting in the
 * same order. Clone and the copy constructor build a fresh inner map for every outer key, so the
 * copy shares no inner map with its source.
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

  public class HegemonyAiResourcePool : TBase
  {
    public short id_;
    /// <summary>
    /// Each outer key owns its own inner map instance. Clone and Read both create new inner maps
    /// rather than reusing the source's, which keeps this guarantee.
    /// </summary>
    public Map<sbyte, Map<sbyte, double>> resources_warehouse_;

    public HegemonyAiResourcePool() {
      this.id_ = 0;
      this.resources_warehouse_ = new Map<sbyte, Map<sbyte, double>>(0);
    }

    public HegemonyAiResourcePool(HegemonyAiResourcePool src):this() {
      Clone(src);
    }

    /// <summary>
    /// Performs a deep copy. For each outer key a new inner map is filled value by value and then
    /// stored, so editing src.resources_warehouse_[k] later does not change this copy. src must not
    /// be null, and none of its inner maps may be null.
    /// </summary>
    public void Clone(HegemonyAiResourcePool src) {
      id_ = src.id_;
      resources_warehouse_.Reset(src.resources_warehouse_.Count);
      foreach (KeyValuePair<sbyte, Map<sbyte, double>> _iter8 in src.resources_warehouse_ ) {
        // A new map per outer key is what makes the copy independent of src.
        Map<sbyte, double> copy9 = new Map<sbyte, double>(0);
        copy9.Reset(_iter8.Value.Count);
        foreach(KeyValuePair<sbyte, double> _item10 in src.resources_warehouse_[_iter8.Key])
        {
          sbyte ByteCopy = 0;
          double DoubleCopy = 0;
          ByteCopy = _item10.Key;
          DoubleCopy = src.resources_warehouse_[_iter8.Key][_item10.Key];
          copy9[ByteCopy] = DoubleCopy;
        }
        resources_warehouse_[_iter8.Key] = copy9;
      }
    }

    /// <summary>
    /// Unknown field IDs, and known IDs with a mismatched wire type, are skipped and leave the
    /// field unchanged. For example, field 20 sent as a list is skipped and the current warehouse
    /// map stays as it was.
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
                // Clears before filling so that entries from an earlier Read or Clone do not
                // survive.
                resources_warehouse_.Clear();
                TMap _map11 = iprot.ReadMapBegin();
                resources_warehouse_.Reset(_map11.Count);
                for( int _i12 = 0; _i12 < _map11.Count; ++_i12) {
                  sbyte _key13;
                  // Allocated fresh per outer entry, so no two outer keys end up sharing one inner
                  // map.
                  Map<sbyte, double> _val14 = new Map<sbyte, double>(0);
                  _key13 = iprot.ReadByte();
                  {
                    _val14.Clear();
                    TMap _map15 = iprot.ReadMapBegin();
                    _val14.Reset(_map15.Count);
                    for( int _i16 = 0; _i16 < _map15.Count; ++_i16) {
                      sbyte _key17;
                      double _val18 = 0;
                      _key17 = iprot.ReadByte();
                      _val18 = iprot.ReadDouble();
                      _val14[_key17] = _val18;
                    }
                  }
                  // Closes the inner map before the outer loop moves to the next key. Without it,
                  // the nested headers would fall out of step on protocols that frame maps.
                  iprot.ReadMapEnd();
                  resources_warehouse_[_key13] = _val14;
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
      TStruct struc = new TStruct("HegemonyAiResourcePool");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "id_";
      field.Type = TType.I16;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(id_);
      oprot.WriteFieldEnd();
      // Only a null outer map causes field 20 to be dropped. The inner maps are dereferenced
      // without a check, so none may be null when writing.
      if (resources_warehouse_ != null) {
        field.Name = "resources_warehouse_";
        field.Type = TType.Map;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        {
          // Example: {1: {2: 0.5}} writes an outer header of Byte, Map, count 1, then byte 1, then
          // an inner header of Byte, Double, count 1, then byte 2 and the double 0.5.
          oprot.WriteMapBegin(new TMap(TType.Byte, TType.Map, resources_warehouse_.Count));
          foreach (KeyValuePair<sbyte, Map<sbyte, double>> _iter19 in resources_warehouse_)
          {
            oprot.WriteByte(_iter19.Key);
            {
              oprot.WriteMapBegin(new TMap(TType.Byte, TType.Double, resources_warehouse_[_iter19.Key].Count));
              foreach (KeyValuePair<sbyte, double> _iter20 in resources_warehouse_[_iter19.Key])
              {
                oprot.WriteByte(_iter20.Key);
                oprot.WriteDouble(_iter20.Value);
              }
              oprot.WriteMapEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("HegemonyAiResourcePool(");
      __sb.Append("id_: ");
      __sb.Append(id_);
      __sb.Append(",resources_warehouse_: ");
      __sb.Append(resources_warehouse_);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
