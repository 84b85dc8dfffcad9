// Thrift-generated form, written from its callers: one talk box; elements stay encoded until prepared
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// One talk box: a style number plus elements keyed by sbyte. Each element is held as raw bytes in
/// a TBinaryData rather than as a decoded object.
/// </summary>
public class TalkBox : TBase
{
  public int style_ = 0;
  /// <summary>
  /// Keys are signed bytes, so at most 256 distinct keys, from -128 to 127, can be present.
  /// </summary>
  public Map<sbyte, TBinaryData> elements_ = new Map<sbyte, TBinaryData>(0);

  public TalkBox() {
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
          if (field.Type == TType.I32) {
            style_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Map) {
            // Replaces any elements from an earlier Read instead of adding to them.
            elements_ = new Map<sbyte, TBinaryData>(0);
            TMap _map1 = iprot.ReadMapBegin();
            for (int _i2 = 0; _i2 < _map1.Count; ++_i2)
            {
              sbyte _key3;
              TBinaryData _val4;
              _key3 = iprot.ReadByte();
              _val4 = new TBinaryData();
              // Each value is a length-prefixed block of bytes. Reset receives that array with
              // offset 0 and its full length.
              byte[] _buf4 = iprot.ReadBinary();
              _val4.Reset(_buf4, 0, _buf4.Length);
              elements_[_key3] = _val4;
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
    TStruct struc = new TStruct("TalkBox");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "style_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(style_);
    oprot.WriteFieldEnd();
    if (elements_ != null) {
      field.Name = "elements_";
      field.Type = TType.Map;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // Values go out with WriteBinary here and come back with ReadBinary in Read, so the two
      // sides must change together.
      oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, elements_.Count));
      foreach (KeyValuePair<sbyte, TBinaryData> _iter5 in elements_)
      {
        oprot.WriteByte(_iter5.Key);
        // Writes Size bytes starting at ReadPos, not the whole backing array. For example, ReadPos
        // 4 and Size 10 sends bytes 4 through 13 of the buffer.
        oprot.WriteBinary(_iter5.Value.GetBuffer(), _iter5.Value.ReadPos, _iter5.Value.Size);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
