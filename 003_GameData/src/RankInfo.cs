// Thrift-generated form, written from its callers: one rank entry
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// One ranking entry: the ranked player, a map of servants keyed by a signed byte, and a 32-bit int
/// written last. The player and the map are optional on the wire; the int is always present.
/// </summary>
public class RankInfo : TBase
{
  public PlayerInfo player_ = new PlayerInfo();
  /// <summary>
  /// Starts as an empty map, so a read without field 2 leaves it empty rather than null.
  /// </summary>
  public Map<sbyte, ServantItemData> fight_servants_ = new Map<sbyte, ServantItemData>(0);
  public int rank_keys_ = 0;

  public RankInfo() {
  }

  public RankInfo(RankInfo src) {
    Clone(src);
  }

  public void Clone(RankInfo src) {
    // Deep copy of the player through the PlayerInfo copy constructor, which also copies the part
    // it inherits.
    this.player_ = src.player_ == null ? null : new PlayerInfo(src.player_);
    if (src.fight_servants_ != null) {
      this.fight_servants_ = new Map<sbyte, ServantItemData>(src.fight_servants_.Count);
      // Keys are copied as they are, and each value is rebuilt by the ServantItemData copy
      // constructor; null values stay null.
      foreach (KeyValuePair<sbyte, ServantItemData> _kv1 in src.fight_servants_) {
        this.fight_servants_[_kv1.Key] = _kv1.Value == null ? null : new ServantItemData(_kv1.Value);
      }
    } else {
      this.fight_servants_ = null;
    }
    this.rank_keys_ = src.rank_keys_;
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
          if (field.Type == TType.Struct) {
            // Replaces player_ with a new object before reading, so nothing from the previous
            // player survives.
            player_ = new PlayerInfo();
            player_.Read(iprot);
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Map) {
            fight_servants_ = new Map<sbyte, ServantItemData>(0);
            TMap _map2 = iprot.ReadMapBegin();
            for (int _i3 = 0; _i3 < _map2.Count; ++_i3) {
              sbyte _key4;
              ServantItemData _val5;
              // Each entry is a byte key followed by a ServantItemData struct, repeated for the
              // header's count. For example, a count of 2 reads key, struct, key, struct.
              _key4 = iprot.ReadByte();
              _val5 = new ServantItemData();
              _val5.Read(iprot);
              fight_servants_[_key4] = _val5;
            }
            iprot.ReadMapEnd();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            rank_keys_ = iprot.ReadI32();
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
    TStruct struc = new TStruct("RankInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null player_ is left out. The reader then keeps the PlayerInfo from its field initializer,
    // not null.
    if (player_ != null) {
      field.Name = "player_";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      player_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (fight_servants_ != null) {
      field.Name = "fight_servants_";
      field.Type = TType.Map;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // The header declares byte keys, struct values and the entry count, which the reader uses to
      // know how many pairs follow.
      oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, fight_servants_.Count));
      foreach (KeyValuePair<sbyte, ServantItemData> _iter6 in fight_servants_) {
        oprot.WriteByte(_iter6.Key);
        _iter6.Value.Write(oprot);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    // rank_keys_ is a value type, so it is always written, after any optional fields.
    field.Name = "rank_keys_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(rank_keys_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("RankInfo(");
    __sb.Append("player_: ");
    __sb.Append((object)player_);
    __sb.Append(",fight_servants_: ");
    __sb.Append((object)fight_servants_);
    __sb.Append(",rank_keys_: ");
    __sb.Append(rank_keys_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
