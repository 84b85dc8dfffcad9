// Thrift-generated form, written from its callers: message text per error id
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class MessageCfg : TBase
{
  /// <summary>
  /// Maps a 32-bit id to a string; Write leaves the field out when this is null.
  /// </summary>
  public Map<int, string> messages_data_ = new Map<int, string>(0);

  public MessageCfg() {
  }

  /// <summary>
  /// Only field 1 typed as Map is read. Other fields, or field 1 with another type, are consumed by
  /// Skip and messages_data_ is left untouched.
  /// </summary>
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
            // The map is rebuilt from scratch, so no entry from before this Read survives.
            messages_data_ = new Map<int, string>(0);
            TMap _map1 = iprot.ReadMapBegin();
            for (int _i2 = 0; _i2 < _map1.Count; ++_i2)
            {
              int _key3;
              string _val4;
              _key3 = iprot.ReadI32();
              _val4 = iprot.ReadString();
              messages_data_[_key3] = _val4;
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
    TStruct struc = new TStruct("MessageCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (messages_data_ != null) {
      field.Name = "messages_data_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // The header declares I32 keys, String values and the count; Read loops that many times,
      // reading a key and then a string each time.
      oprot.WriteMapBegin(new TMap(TType.I32, TType.String, messages_data_.Count));
      foreach (KeyValuePair<int, string> _iter5 in messages_data_)
      {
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
