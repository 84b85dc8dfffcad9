// Thrift-generated form, written from its callers: a ranked player's servants
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Servants of one target, keyed by a 64-bit ID. target_id_ is always written as field 1, and the
/// map is written as field 2 only when it is not null.
/// </summary>
public class RankServantsData : TBase
{
  public long target_id_ = 0;
  /// <summary>
  /// Initialized empty, so a read missing field 2 leaves an empty map, not null.
  /// </summary>
  public Map<long, ServantItemData> servants_ = new Map<long, ServantItemData>(0);

  public RankServantsData() {
  }

  public RankServantsData(RankServantsData src) {
    Clone(src);
  }

  /// <summary>
  /// Deep copy: keys are copied, and each ServantItemData value is rebuilt through its copy
  /// constructor, with null values kept. A null source map gives a null map here.
  /// </summary>
  public void Clone(RankServantsData src) {
    this.target_id_ = src.target_id_;
    if (src.servants_ != null) {
      this.servants_ = new Map<long, ServantItemData>(src.servants_.Count);
      foreach (KeyValuePair<long, ServantItemData> _kv1 in src.servants_) {
        this.servants_[_kv1.Key] = _kv1.Value == null ? null : new ServantItemData(_kv1.Value);
      }
    } else {
      this.servants_ = null;
    }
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
          if (field.Type == TType.I64) {
            target_id_ = iprot.ReadI64();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Map) {
            // Starts from an empty map, so entries from an earlier read into this object are
            // dropped.
            servants_ = new Map<long, ServantItemData>(0);
            TMap _map2 = iprot.ReadMapBegin();
            for (int _i3 = 0; _i3 < _map2.Count; ++_i3) {
              long _key4;
              ServantItemData _val5;
              // Each entry is read as key then value, in the order Write emits them: WriteI64 of
              // the key, then the value's struct.
              _key4 = iprot.ReadI64();
              _val5 = new ServantItemData();
              _val5.Read(iprot);
              servants_[_key4] = _val5;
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
    TStruct struc = new TStruct("RankServantsData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "target_id_";
    field.Type = TType.I64;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(target_id_);
    oprot.WriteFieldEnd();
    if (servants_ != null) {
      field.Name = "servants_";
      field.Type = TType.Map;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // The header records I64 keys, struct values and the count. For example, 4 servants give a
      // count of 4 and four key-struct pairs after it.
      oprot.WriteMapBegin(new TMap(TType.I64, TType.Struct, servants_.Count));
      foreach (KeyValuePair<long, ServantItemData> _iter6 in servants_) {
        oprot.WriteI64(_iter6.Key);
        _iter6.Value.Write(oprot);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("RankServantsData(");
    __sb.Append("target_id_: ");
    __sb.Append(target_id_);
    __sb.Append(",servants_: ");
    __sb.Append((object)servants_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
