// Thrift-generated form, written from its callers: activity changes
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Change record mapping 16-bit keys to activity status records, plus one defend-activity record.
/// Clone and Read here replace both members with new objects instead of filling the current ones.
/// </summary>
public class MiscActivityChange : TBase
{
  public Map<short, ActivityStatus> changes_ = new Map<short, ActivityStatus>(0);
  public DefendActivityData dragon_data_ = new DefendActivityData();

  public MiscActivityChange() {
  }

  public MiscActivityChange(MiscActivityChange src) {
    Clone(src);
  }

  /// <summary>
  /// Builds a new map with one copied ActivityStatus per entry. Null values stay null, and a null
  /// source map gives a null map, so nothing is shared with src.
  /// </summary>
  public void Clone(MiscActivityChange src) {
    if (src.changes_ != null) {
      this.changes_ = new Map<short, ActivityStatus>(src.changes_.Count);
      foreach (KeyValuePair<short, ActivityStatus> _kv1 in src.changes_) {
        this.changes_[_kv1.Key] = _kv1.Value == null ? null : new ActivityStatus(_kv1.Value);
      }
    } else {
      this.changes_ = null;
    }
    // Copied through the copy constructor, or left null when the source has none.
    this.dragon_data_ = src.dragon_data_ == null ? null : new DefendActivityData(src.dragon_data_);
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
            // A new map replaces the old one each time field 1 arrives, so entries from an earlier
            // Read or Clone don't carry over.
            changes_ = new Map<short, ActivityStatus>(0);
            TMap _map2 = iprot.ReadMapBegin();
            for (int _i3 = 0; _i3 < _map2.Count; ++_i3) {
              short _key4;
              ActivityStatus _val5;
              // Each entry is a key followed by its struct body, in the same order that Write
              // emits them.
              _key4 = iprot.ReadI16();
              _val5 = new ActivityStatus();
              _val5.Read(iprot);
              changes_[_key4] = _val5;
            }
            iprot.ReadMapEnd();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Struct) {
            dragon_data_ = new DefendActivityData();
            dragon_data_.Read(iprot);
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
    TStruct struc = new TStruct("MiscActivityChange");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (changes_ != null) {
      field.Name = "changes_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // The map header records key type i16, value type struct and the entry count; two entries
      // give a count of 2, followed by two key/value pairs.
      oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, changes_.Count));
      foreach (KeyValuePair<short, ActivityStatus> _iter6 in changes_) {
        oprot.WriteI16(_iter6.Key);
        _iter6.Value.Write(oprot);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    if (dragon_data_ != null) {
      field.Name = "dragon_data_";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      dragon_data_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MiscActivityChange(");
    __sb.Append("changes_: ");
    // Cast to object, so the map and the record are appended through their own ToString.
    __sb.Append((object)changes_);
    __sb.Append(",dragon_data_: ");
    __sb.Append((object)dragon_data_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
