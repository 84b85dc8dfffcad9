/*
 * Holds a player id, a count, a gift id, an expiry value and a ws_link_id_ as one Thrift struct.
 * Write emits every field in ID order 1, 2, 3, 4, 12 and then a stop marker. Read walks fields
 * until that marker, storing each one whose ID and wire type both match. Clone and the copy
 * constructor copy all five values, so a copy shares no state with its source.
 */
using System;

public class MiscCDKeyGenerateMsg : Thrift.Protocol.TBase
{
  /// <summary>
  /// Fields start at 0, but Read only assigns fields present in the stream, so on a reused instance
  /// an omitted field keeps its earlier value.
  /// </summary>
  public long player_id_ = 0;
  public int count_ = 0;
  public int gift_id_ = 0;
  public long expire_time_ = 0;
  public long ws_link_id_ = 0;

  public MiscCDKeyGenerateMsg()
  {
  }

  public MiscCDKeyGenerateMsg(MiscCDKeyGenerateMsg src)
  {
    Clone(src);
  }

  /// <summary>
  /// Copies every field from src, which must not be null; all five are value types, so the copy is
  /// independent.
  /// </summary>
  public void Clone(MiscCDKeyGenerateMsg src)
  {
    this.player_id_ = src.player_id_;
    this.count_ = src.count_;
    this.gift_id_ = src.gift_id_;
    this.expire_time_ = src.expire_time_;
    this.ws_link_id_ = src.ws_link_id_;
  }

  public virtual void Read(Thrift.Protocol.TProtocol iprot)
  {
    Thrift.Protocol.TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      // Each pass consumes one field header, and the loop ends only at the Stop marker that Write
      // emits after the last field.
      field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          // A matching ID with a different wire type is skipped, not converted; e.g. ID 1 sent as
          // I32 leaves player_id_ unchanged.
          if (field.Type == Thrift.Protocol.TType.I64) {
            this.player_id_ = iprot.ReadI64();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.I32) {
            this.count_ = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == Thrift.Protocol.TType.I32) {
            this.gift_id_ = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == Thrift.Protocol.TType.I64) {
            this.expire_time_ = iprot.ReadI64();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // ws_link_id_ uses ID 12, not 5, in both Read and Write; if the two IDs differed, the
        // value would be skipped as unknown.
        case 12:
          if (field.Type == Thrift.Protocol.TType.I64) {
            this.ws_link_id_ = iprot.ReadI64();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown IDs are skipped whole, so a sender with extra fields can still be read.
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MiscCDKeyGenerateMsg");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "player_id_";
    field.Type = Thrift.Protocol.TType.I64;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(player_id_);
    oprot.WriteFieldEnd();
    field.Name = "count_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(count_);
    oprot.WriteFieldEnd();
    field.Name = "gift_id_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(gift_id_);
    oprot.WriteFieldEnd();
    field.Name = "expire_time_";
    field.Type = Thrift.Protocol.TType.I64;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(expire_time_);
    oprot.WriteFieldEnd();
    field.Name = "ws_link_id_";
    field.Type = Thrift.Protocol.TType.I64;
    field.ID = 12;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(ws_link_id_);
    oprot.WriteFieldEnd();
    // This marker is what ends Read's loop; without it Read would go on consuming whatever
    // follows.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("MiscCDKeyGenerateMsg(");
    __sb.Append("player_id_: ");
    __sb.Append(player_id_);
    __sb.Append(",count_: ");
    __sb.Append(count_);
    __sb.Append(",gift_id_: ");
    __sb.Append(gift_id_);
    __sb.Append(",expire_time_: ");
    __sb.Append(expire_time_);
    __sb.Append(",ws_link_id_: ");
    __sb.Append(ws_link_id_);
    __sb.Append(")");
    return __sb.ToString();
  }
}
