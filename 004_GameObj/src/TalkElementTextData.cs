// Thrift-generated form, written from its callers: talk text
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Talk element with text_ (field 1) and a map from int keys to strings (field 2), both stored
/// after the base data.
/// </summary>
public class TalkElementTextData : TalkElementBaseData
{
  public string text_ = "";
  public Map<int, string> link_event_strs_ = new Map<int, string>(0);

  public TalkElementTextData() {
  }

  public override void Read(TProtocol iprot) {
    base.Read(iprot);
    TField field;
    iprot.ReadStructBegin();
    while (true) {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      switch (field.ID) {
        case 1:
          if (field.Type == TType.String) {
            text_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Map) {
            // The map is replaced rather than merged: earlier entries are lost once field 2 is
            // read. If field 2 is absent, the old map stays.
            link_event_strs_ = new Map<int, string>(0);
            TMap _map1 = iprot.ReadMapBegin();
            // The entry count comes from the map header. Each entry is read as an I32 key followed
            // by a string. A repeated key keeps the last value: the entries (3,"a") and (3,"b")
            // leave 3 mapped to "b".
            for (int _i2 = 0; _i2 < _map1.Count; ++_i2)
            {
              int _key3;
              string _val4;
              _key3 = iprot.ReadI32();
              _val4 = iprot.ReadString();
              link_event_strs_[_key3] = _val4;
            }
            iprot.ReadMapEnd();
          } else {
            // A field 2 of another type is skipped whole and the map is left untouched.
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

  public override void Write(TProtocol oprot) {
    base.Write(oprot);
    TStruct struc = new TStruct("TalkElementTextData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (text_ != null) {
      field.Name = "text_";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(text_);
      oprot.WriteFieldEnd();
    }
    // A null map writes no field 2, and a reader then keeps its own map.
    if (link_event_strs_ != null) {
      field.Name = "link_event_strs_";
      field.Type = TType.Map;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // The header records the key and value types and link_event_strs_.Count. The loop below must
      // write exactly that many pairs, or a reader would lose its place.
      oprot.WriteMapBegin(new TMap(TType.I32, TType.String, link_event_strs_.Count));
      foreach (KeyValuePair<int, string> _iter5 in link_event_strs_)
      {
        // The key goes before its value, matching the order Read expects.
        oprot.WriteI32(_iter5.Key);
        oprot.WriteString(_iter5.Value);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
