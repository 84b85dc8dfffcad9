/*
 * Holds a record of eight scalar fields: an id, a rate, an attribute pool id, a building level, a
 * player level, a resource pool id, and win and loss points. It moves them across a Thrift
 * protocol and copies them between instances. Write always emits all eight fields and Read accepts
 * them back. Field IDs run 1 to 3 and 5 to 9, and number 4 has no field in either method.
 * attr_pool_id_ and resource_pool_id_ hold short numbers under the same name pattern as the id_
 * fields in HegemonyAiAttrPool and HegemonyAiResourcePool, but nothing shown here resolves them.
 */
namespace GameData {
  using System;
  using System.Text;
  using UnityEngine;
  using Thrift;
  using Thrift.Collections;
  using Thrift.Protocol;
  using Thrift.Transport;

  public class HegemonyMatchAiData : TBase
  {
    public short id_;
    public short rand_rate_;
    public short attr_pool_id_;
    /// <summary>
    /// The only signed-byte field, so it travels as Byte rather than I16. Sending it as I16 would
    /// make Read skip it.
    /// </summary>
    public sbyte build_level_;
    public short player_level_;
    public short resource_pool_id_;
    public short win_point_;
    public short lost_point_;

    public HegemonyMatchAiData() {
      this.id_ = 0;
      this.rand_rate_ = 0;
      this.attr_pool_id_ = 0;
      this.build_level_ = 0;
      this.player_level_ = 0;
      this.resource_pool_id_ = 0;
      this.win_point_ = 0;
      this.lost_point_ = 0;
    }

    public HegemonyMatchAiData(HegemonyMatchAiData src):this() {
      Clone(src);
    }

    /// <summary>
    /// Every field is a value type, so plain assignment gives a full, independent copy. src must
    /// not be null.
    /// </summary>
    public void Clone(HegemonyMatchAiData src) {
      id_ = src.id_;
      rand_rate_ = src.rand_rate_;
      attr_pool_id_ = src.attr_pool_id_;
      build_level_ = src.build_level_;
      player_level_ = src.player_level_;
      resource_pool_id_ = src.resource_pool_id_;
      win_point_ = src.win_point_;
      lost_point_ = src.lost_point_;
    }

    /// <summary>
    /// Each case accepts only its declared wire type. A mismatch is skipped and the field keeps its
    /// old value, so a mistyped field is silently ignored instead of raising an error.
    /// </summary>
    public virtual void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I16) {
              id_ = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I16) {
              rand_rate_ = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I16) {
              attr_pool_id_ = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 4 is not handled here and falls to the default branch. A stream carrying field 4
          // has it skipped, and no member changes.
          case 5:
            // The value read here is signed, so it covers -128 to 127.
            if (field.Type == TType.Byte) {
              build_level_ = iprot.ReadByte();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I16) {
              player_level_ = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I16) {
              resource_pool_id_ = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I16) {
              win_point_ = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I16) {
              lost_point_ = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Also covers any field ID this record does not define. Skip consumes the value by its
          // wire type, so the fields that follow are still read correctly.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes all eight fields unconditionally, with no null checks, because none of them can be
    /// null.
    /// </summary>
    public virtual void Write(TProtocol oprot) {
      TStruct struc = new TStruct("HegemonyMatchAiData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "id_";
      field.Type = TType.I16;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(id_);
      oprot.WriteFieldEnd();
      field.Name = "rand_rate_";
      field.Type = TType.I16;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(rand_rate_);
      oprot.WriteFieldEnd();
      field.Name = "attr_pool_id_";
      field.Type = TType.I16;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(attr_pool_id_);
      oprot.WriteFieldEnd();
      // Uses ID 5 right after 3; ID 4 is never written, which matches Read.
      field.Name = "build_level_";
      field.Type = TType.Byte;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteByte(build_level_);
      oprot.WriteFieldEnd();
      field.Name = "player_level_";
      field.Type = TType.I16;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(player_level_);
      oprot.WriteFieldEnd();
      field.Name = "resource_pool_id_";
      field.Type = TType.I16;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(resource_pool_id_);
      oprot.WriteFieldEnd();
      field.Name = "win_point_";
      field.Type = TType.I16;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(win_point_);
      oprot.WriteFieldEnd();
      field.Name = "lost_point_";
      field.Type = TType.I16;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(lost_point_);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Lists the fields in declaration order with their plain numeric values.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("HegemonyMatchAiData(");
      __sb.Append("id_: ");
      __sb.Append(id_);
      __sb.Append(",rand_rate_: ");
      __sb.Append(rand_rate_);
      __sb.Append(",attr_pool_id_: ");
      __sb.Append(attr_pool_id_);
      __sb.Append(",build_level_: ");
      __sb.Append(build_level_);
      __sb.Append(",player_level_: ");
      __sb.Append(player_level_);
      __sb.Append(",resource_pool_id_: ");
      __sb.Append(resource_pool_id_);
      __sb.Append(",win_point_: ");
      __sb.Append(win_point_);
      __sb.Append(",lost_point_: ");
      __sb.Append(lost_point_);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
