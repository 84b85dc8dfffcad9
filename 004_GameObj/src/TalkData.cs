// Thrift-generated form, written from its callers: one talk
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// One talk: int-keyed boxes plus two strings. Reading nests down through TalkBox to the raw
/// element bytes each box holds.
/// </summary>
public class TalkData : TBase
{
  public Map<int, TalkBox> boxes_ = new Map<int, TalkBox>(0);
  /// <summary>
  /// Defaults to an empty string, not null, so Write emits field 2 even when nothing was read.
  /// </summary>
  public string events_str_ = "";
  /// <summary>
  /// Like events_str_, this stays an empty string when field 3 is absent.
  /// </summary>
  public string sound_path_ = "";

  public TalkData() {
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
          if (field.Type == TType.Map) {
            // A new map replaces the old one before any entry is read. If a nested Read throws,
            // boxes_ keeps only the boxes read before the failure.
            boxes_ = new Map<int, TalkBox>(0);
            TMap _map1 = iprot.ReadMapBegin();
            for (int _i2 = 0; _i2 < _map1.Count; ++_i2)
            {
              int _key3;
              TalkBox _val4;
              _key3 = iprot.ReadI32();
              _val4 = new TalkBox();
              // Each TalkBox reads its full struct, including its element map, before the loop
              // reads the next key.
              _val4.Read(iprot);
              boxes_[_key3] = _val4;
            }
            iprot.ReadMapEnd();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            // A string field sent with any other wire type is skipped, and events_str_ keeps its
            // current value.
            events_str_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.String) {
            sound_path_ = iprot.ReadString();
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
    TStruct struc = new TStruct("TalkData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // Each of the three fields is checked for null on its own, so any of them can be left out
    // independently.
    if (boxes_ != null) {
      field.Name = "boxes_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, boxes_.Count));
      foreach (KeyValuePair<int, TalkBox> _iter5 in boxes_)
      {
        oprot.WriteI32(_iter5.Key);
        _iter5.Value.Write(oprot);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    // A null string is omitted entirely rather than written as empty. A reader then keeps its
    // empty-string default.
    if (events_str_ != null) {
      field.Name = "events_str_";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(events_str_);
      oprot.WriteFieldEnd();
    }
    if (sound_path_ != null) {
      field.Name = "sound_path_";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(sound_path_);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
