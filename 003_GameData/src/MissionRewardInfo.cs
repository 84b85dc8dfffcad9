/*
 * Describes a mission reward as a Thrift struct: a nested MissionRewardDepends, five numeric
 * amounts, and two int-keyed maps of MissionRewradItemInfo. Clone deep-copies the nested struct
 * and both maps entry by entry. Read fills fields by ID from a TProtocol and skips what it does
 * not recognise, and Write emits the fields in ID order with each map framed by its key and value
 * types. The nested types do their own Clone, Read, Write and ToString; this type only sequences
 * those calls.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Field IDs 1 to 8 follow the fields in declaration order.
/// </summary>
public class MissionRewardInfo : TBase
{
  public MissionRewardDepends depends_ = new MissionRewardDepends();
  public int silver_ = 0;
  public int gold_ = 0;
  public int exp_ = 0;
  public int servant_exp_ = 0;
  public sbyte level_ = 0;
  /// <summary>
  /// Both maps are created with an argument of 0 before any entries exist. Clone and Read pass the
  /// expected entry count to Reset before filling them.
  /// </summary>
  public CoreSystem.Basis.Map<int, MissionRewradItemInfo> reward_items_ = new CoreSystem.Basis.Map<int, MissionRewradItemInfo>(0);
  public CoreSystem.Basis.Map<int, MissionRewradItemInfo> gold_reward_items_ = new CoreSystem.Basis.Map<int, MissionRewradItemInfo>(0);

  public MissionRewardInfo()
  {
  }

  public MissionRewardInfo(MissionRewardInfo src)
  {
    this.Clone(src);
  }

  /// <summary>
  /// Copies into the existing depends_ object rather than replacing it, so depends_ must be
  /// non-null here, as must src and its maps. Each map entry gets a new MissionRewradItemInfo
  /// cloned from the source value, so the two records share no item instances.
  /// </summary>
  public void Clone(MissionRewardInfo src)
  {
    this.depends_.Clone(src.depends_);
    this.silver_ = src.silver_;
    this.gold_ = src.gold_;
    this.exp_ = src.exp_;
    this.servant_exp_ = src.servant_exp_;
    this.level_ = src.level_;
    // Reset receives the source count before any entries are copied in. The loop then assigns each
    // key through the indexer.
    this.reward_items_.Reset(src.reward_items_.Count);
    foreach (System.Collections.Generic.KeyValuePair<int, MissionRewradItemInfo> _kvInst0 in src.reward_items_)
    {
        int i = default(int);
        var v = new MissionRewradItemInfo();
        i = _kvInst0.Key;
        v.Clone(_kvInst0.Value);
        this.reward_items_[i] = v;
    }
    this.gold_reward_items_.Reset(src.gold_reward_items_.Count);
    foreach (System.Collections.Generic.KeyValuePair<int, MissionRewradItemInfo> _kvInst1 in src.gold_reward_items_)
    {
        int i = default(int);
        var v = new MissionRewradItemInfo();
        i = _kvInst1.Key;
        v.Clone(_kvInst1.Value);
        this.gold_reward_items_[i] = v;
    }
  }

  public virtual void Read (TProtocol iprot)
  {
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
          // depends_ is read in place into the existing instance, so fields the stream leaves out
          // keep the values it already held.
          if (field.Type == TType.Struct) {
            {
              this.depends_.Read(iprot);
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            {
              this.silver_ = iprot.ReadI32();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            {
              this.gold_ = iprot.ReadI32();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            {
              this.exp_ = iprot.ReadI32();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I32) {
            {
              this.servant_exp_ = iprot.ReadI32();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.Byte) {
            {
              this.level_ = iprot.ReadByte();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          // A map present in the stream is cleared, then refilled. For each of the header's count
          // entries, the key is read as I32 and then the value struct, matching the key-then-value
          // order Write uses. For example, a count of 2 reads key, struct, key, struct.
          if (field.Type == TType.Map) {
            {
              this.reward_items_.Clear();
              TMap _map7 = iprot.ReadMapBegin();
              this.reward_items_.Reset(_map7.Count);
              for( int _i8 = 0; _i8 <_map7.Count; ++_i8)
              {
                int _key9 = default(int);
                  MissionRewradItemInfo _val10 = new MissionRewradItemInfo();
                _key9 = iprot.ReadI32();
                  _val10.Read(iprot);
                this.reward_items_[_key9] = _val10;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.Map) {
            {
              // The gold map follows the same clear-then-refill rule. If field 8 is absent, its
              // old entries stay.
              this.gold_reward_items_.Clear();
              TMap _map11 = iprot.ReadMapBegin();
              this.gold_reward_items_.Reset(_map11.Count);
              for( int _i12 = 0; _i12 <_map11.Count; ++_i12)
              {
                int _key13 = default(int);
                  MissionRewradItemInfo _val14 = new MissionRewradItemInfo();
                _key13 = iprot.ReadI32();
                  _val14.Read(iprot);
                this.gold_reward_items_[_key13] = _val14;
              }
              iprot.ReadMapEnd();
            }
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
    TStruct struc = new TStruct("MissionRewardInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // depends_ is written as a nested struct only when non-null.
    if (this.depends_ != null) {
      field.Name = "depends_";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      this.depends_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    field.Name = "silver_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.silver_);
    oprot.WriteFieldEnd();
    field.Name = "gold_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.gold_);
    oprot.WriteFieldEnd();
    field.Name = "exp_";
    field.Type = TType.I32;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.exp_);
    oprot.WriteFieldEnd();
    field.Name = "servant_exp_";
    field.Type = TType.I32;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.servant_exp_);
    oprot.WriteFieldEnd();
    field.Name = "level_";
    field.Type = TType.Byte;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(this.level_);
    oprot.WriteFieldEnd();
    if (this.reward_items_ != null) {
      field.Name = "reward_items_";
      field.Type = TType.Map;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      // The map header records I32 keys, Struct values and the entry count. Each key and then its
      // value follow in the map's enumeration order.
      oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, this.reward_items_.Count));
      foreach (System.Collections.Generic.KeyValuePair<int, MissionRewradItemInfo> _iter15 in this.reward_items_)
      {
        oprot.WriteI32(_iter15.Key);
        _iter15.Value.Write(oprot);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    if (this.gold_reward_items_ != null) {
      field.Name = "gold_reward_items_";
      field.Type = TType.Map;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, this.gold_reward_items_.Count));
      foreach (System.Collections.Generic.KeyValuePair<int, MissionRewradItemInfo> _iter16 in this.gold_reward_items_)
      {
        oprot.WriteI32(_iter16.Key);
        _iter16.Value.Write(oprot);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MissionRewardInfo(");
    __sb.Append("depends_: ");
    // depends_ prints <null> when unset. The maps are appended through their own ToString.
    __sb.Append(this.depends_== null ? "<null>" : this.depends_.ToString());
    __sb.Append(",silver_: ");
    __sb.Append(this.silver_);
    __sb.Append(",gold_: ");
    __sb.Append(this.gold_);
    __sb.Append(",exp_: ");
    __sb.Append(this.exp_);
    __sb.Append(",servant_exp_: ");
    __sb.Append(this.servant_exp_);
    __sb.Append(",level_: ");
    __sb.Append(this.level_);
    __sb.Append(",reward_items_: ");
    __sb.Append(this.reward_items_);
    __sb.Append(",gold_reward_items_: ");
    __sb.Append(this.gold_reward_items_);
    __sb.Append(")");
    return __sb.ToString();
  }
}
