// Thrift-generated form, written from its callers: bag changes
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Bag change record: a map from signed 8-bit keys to block records, plus a 32-bit reason code that
/// is always written.
/// </summary>
public class MiscBagDataChange : TBase
{
  public Map<sbyte, BagBlockData> changes_ = new Map<sbyte, BagBlockData>(0);
  public int reason_ = 0;

  public MiscBagDataChange() {
  }

  public MiscBagDataChange(MiscBagDataChange src) {
    Clone(src);
  }

  /// <summary>
  /// Each block value is copied through its copy constructor, null values stay null, and a null
  /// source map makes this map null. reason_ is copied as is.
  /// </summary>
  public void Clone(MiscBagDataChange src) {
    if (src.changes_ != null) {
      this.changes_ = new Map<sbyte, BagBlockData>(src.changes_.Count);
      foreach (KeyValuePair<sbyte, BagBlockData> _kv1 in src.changes_) {
        this.changes_[_kv1.Key] = _kv1.Value == null ? null : new BagBlockData(_kv1.Value);
      }
    } else {
      this.changes_ = null;
    }
    this.reason_ = src.reason_;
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
          if (field.Type == TType.Map) {
            // A fresh map is created for each field 1, so entries from a previous read are not
            // kept.
            changes_ = new Map<sbyte, BagBlockData>(0);
            TMap _map2 = iprot.ReadMapBegin();
            for (int _i3 = 0; _i3 < _map2.Count; ++_i3) {
              sbyte _key4;
              BagBlockData _val5;
              // Keys travel as the Thrift byte type and are held as sbyte, so they range from -128
              // to 127.
              _key4 = iprot.ReadByte();
              _val5 = new BagBlockData();
              _val5.Read(iprot);
              changes_[_key4] = _val5;
            }
            iprot.ReadMapEnd();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            reason_ = iprot.ReadI32();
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
    TStruct struc = new TStruct("MiscBagDataChange");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (changes_ != null) {
      field.Name = "changes_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // Byte keys with struct values: one changed block at key 2 writes count 1, byte 2, then that
      // block's struct body.
      oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, changes_.Count));
      foreach (KeyValuePair<sbyte, BagBlockData> _iter6 in changes_) {
        oprot.WriteByte(_iter6.Key);
        _iter6.Value.Write(oprot);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    // Written outside any null check, so reason_ goes out even when changes_ is null and omitted.
    field.Name = "reason_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(reason_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MiscBagDataChange(");
    __sb.Append("changes_: ");
    __sb.Append((object)changes_);
    __sb.Append(",reason_: ");
    __sb.Append(reason_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
