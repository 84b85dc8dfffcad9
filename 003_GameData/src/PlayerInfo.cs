// Thrift-generated form, written from its callers: a player
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Extends CreatureInfo. The inherited fields go through base.Clone, base.Read and base.Write, and
/// this class adds five scalar fields in a struct of its own that follows the base struct on the
/// wire.
/// </summary>
public class PlayerInfo : CreatureInfo, TBase
{
  public long account_id_ = 0;
  public sbyte job_ = 0;
  public short vip_level_ = 0;
  public sbyte game_stage_ = 0;
  public int fight_point_ = 0;

  public PlayerInfo() {
  }

  public PlayerInfo(PlayerInfo src) {
    Clone(src);
  }

  /// <summary>
  /// Copies the inherited part first through base.Clone, then the five fields here, which are plain
  /// values, so none of them is shared with src.
  /// </summary>
  public void Clone(PlayerInfo src) {
    base.Clone(src);
    this.account_id_ = src.account_id_;
    this.job_ = src.job_;
    this.vip_level_ = src.vip_level_;
    this.game_stage_ = src.game_stage_;
    this.fight_point_ = src.fight_point_;
  }

  public override void Read(TProtocol iprot) {
    // The base struct is read in full before this class opens its own struct, so the stream must
    // hold two structs in this order, each ended by its own Stop. Write keeps the same order.
    base.Read(iprot);
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      // IDs 1 to 5 are scoped to this class's own struct, read in this separate loop, so they do
      // not clash with the field IDs that base.Read consumes.
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I64) {
            account_id_ = iprot.ReadI64();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          // job_ and game_stage_ are signed bytes, so their values range from -128 to 127.
          if (field.Type == TType.Byte) {
            job_ = iprot.ReadByte();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I16) {
            vip_level_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Byte) {
            game_stage_ = iprot.ReadByte();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I32) {
            fight_point_ = iprot.ReadI32();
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

  public override void Write(TProtocol oprot) {
    // Mirrors Read: the base fields go first as a complete struct, then this struct. All five
    // fields here are always written, since none of them can be null.
    base.Write(oprot);
    TStruct struc = new TStruct("PlayerInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "account_id_";
    field.Type = TType.I64;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(account_id_);
    oprot.WriteFieldEnd();
    field.Name = "job_";
    field.Type = TType.Byte;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(job_);
    oprot.WriteFieldEnd();
    field.Name = "vip_level_";
    field.Type = TType.I16;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(vip_level_);
    oprot.WriteFieldEnd();
    field.Name = "game_stage_";
    field.Type = TType.Byte;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(game_stage_);
    oprot.WriteFieldEnd();
    field.Name = "fight_point_";
    field.Type = TType.I32;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(fight_point_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("PlayerInfo(");
    // The base text is nested inside, e.g. PlayerInfo(<base text>,account_id_: 7,job_: 2,...).
    __sb.Append(base.ToString());
    __sb.Append(",account_id_: ");
    __sb.Append(account_id_);
    __sb.Append(",job_: ");
    __sb.Append(job_);
    __sb.Append(",vip_level_: ");
    __sb.Append(vip_level_);
    __sb.Append(",game_stage_: ");
    __sb.Append(game_stage_);
    __sb.Append(",fight_point_: ");
    __sb.Append(fight_point_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
