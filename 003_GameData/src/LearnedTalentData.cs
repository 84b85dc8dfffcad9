// Thrift-generated form, written from its callers: the talents a servant learned and their positions
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Holds two maps, both keyed by sbyte, whose values are nested structs: ItemDataBase under field 1
/// and TalentPosData under field 2.
/// </summary>
public class LearnedTalentData : TBase
{
  public Map<sbyte, ItemDataBase> learned_talents_ = new Map<sbyte, ItemDataBase>(0);
  public Map<sbyte, TalentPosData> learned_talents_pos_ = new Map<sbyte, TalentPosData>(0);

  public LearnedTalentData() {
  }

  public LearnedTalentData(LearnedTalentData src) {
    Clone(src);
  }

  /// <summary>
  /// Deep copies both maps. Each value is rebuilt through its copy constructor, a null value stays
  /// null, and a null source map makes this map null too, so the copy shares neither map nor value
  /// objects with src.
  /// </summary>
  public void Clone(LearnedTalentData src) {
    if (src.learned_talents_ != null) {
      this.learned_talents_ = new Map<sbyte, ItemDataBase>(src.learned_talents_.Count);
      foreach (KeyValuePair<sbyte, ItemDataBase> _kv1 in src.learned_talents_) {
        this.learned_talents_[_kv1.Key] = _kv1.Value == null ? null : new ItemDataBase(_kv1.Value);
      }
    } else {
      this.learned_talents_ = null;
    }
    if (src.learned_talents_pos_ != null) {
      this.learned_talents_pos_ = new Map<sbyte, TalentPosData>(src.learned_talents_pos_.Count);
      foreach (KeyValuePair<sbyte, TalentPosData> _kv2 in src.learned_talents_pos_) {
        this.learned_talents_pos_[_kv2.Key] = _kv2.Value == null ? null : new TalentPosData(_kv2.Value);
      }
    } else {
      this.learned_talents_pos_ = null;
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
          if (field.Type == TType.Map) {
            // A fresh map replaces the old one as soon as field 1 arrives, so entries held before
            // this Read are dropped, not merged.
            learned_talents_ = new Map<sbyte, ItemDataBase>(0);
            TMap _map3 = iprot.ReadMapBegin();
            // The count in the map header sets how many key and value pairs follow; each value is
            // read as a nested struct into its own new ItemDataBase.
            for (int _i4 = 0; _i4 < _map3.Count; ++_i4) {
              sbyte _key5;
              ItemDataBase _val6;
              _key5 = iprot.ReadByte();
              _val6 = new ItemDataBase();
              _val6.Read(iprot);
              learned_talents_[_key5] = _val6;
            }
            iprot.ReadMapEnd();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Map) {
            learned_talents_pos_ = new Map<sbyte, TalentPosData>(0);
            TMap _map7 = iprot.ReadMapBegin();
            for (int _i8 = 0; _i8 < _map7.Count; ++_i8) {
              sbyte _key9;
              TalentPosData _val10;
              _key9 = iprot.ReadByte();
              _val10 = new TalentPosData();
              _val10.Read(iprot);
              learned_talents_pos_[_key9] = _val10;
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
    TStruct struc = new TStruct("LearnedTalentData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null map is left out of the stream entirely, so a reader keeps its own current map for
    // field 1 instead of receiving an empty one.
    if (learned_talents_ != null) {
      field.Name = "learned_talents_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // The header records key type Byte, value type Struct and the entry count. Read loops
      // exactly that many times, so the count must match the number of pairs written below.
      oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, learned_talents_.Count));
      foreach (KeyValuePair<sbyte, ItemDataBase> _iter11 in learned_talents_) {
        oprot.WriteByte(_iter11.Key);
        // Each value writes itself as a nested struct, which requires every value in the map to be
        // non-null at this point.
        _iter11.Value.Write(oprot);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    if (learned_talents_pos_ != null) {
      field.Name = "learned_talents_pos_";
      field.Type = TType.Map;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, learned_talents_pos_.Count));
      foreach (KeyValuePair<sbyte, TalentPosData> _iter12 in learned_talents_pos_) {
        oprot.WriteByte(_iter12.Key);
        _iter12.Value.Write(oprot);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("LearnedTalentData(");
    __sb.Append("learned_talents_: ");
    // The cast to object sends the map through Append(object), so the text is whatever the map's
    // own ToString yields.
    __sb.Append((object)learned_talents_);
    __sb.Append(",learned_talents_pos_: ");
    __sb.Append((object)learned_talents_pos_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
