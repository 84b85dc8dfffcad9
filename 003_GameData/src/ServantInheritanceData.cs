// Thrift-generated form, written from its callers: inheritance of one grade and quality
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Four wire fields: IDs 1 and 2 are I32, 3 is I16 and 4 is a byte-to-byte map. The three numbers
/// are always written, while enable_talent_ is written only when non-null.
/// </summary>
public class ServantInheritanceData : TBase
{
  public int expr_ = 0;
  public int cost_ = 0;
  public short hp_rate_ = 0;
  /// <summary>
  /// Both keys and values travel as Thrift bytes, so each is limited to -128 through 127.
  /// </summary>
  public Map<sbyte, sbyte> enable_talent_ = new Map<sbyte, sbyte>(0);

  public ServantInheritanceData() {
  }

  public ServantInheritanceData(ServantInheritanceData src) {
    Clone(src);
  }

  /// <summary>
  /// Scalars are copied directly; enable_talent_ gets a fresh map with the same entries, so later
  /// changes to either map stay separate. A null map in src stays null in the copy.
  /// </summary>
  public void Clone(ServantInheritanceData src) {
    this.expr_ = src.expr_;
    this.cost_ = src.cost_;
    this.hp_rate_ = src.hp_rate_;
    if (src.enable_talent_ != null) {
      this.enable_talent_ = new Map<sbyte, sbyte>(src.enable_talent_.Count);
      foreach (KeyValuePair<sbyte, sbyte> _kv1 in src.enable_talent_) {
        this.enable_talent_[_kv1.Key] = _kv1.Value;
      }
    } else {
      this.enable_talent_ = null;
    }
  }

  /// <summary>
  /// Reads until the stop marker, in whatever order fields arrive. A field that is missing or has
  /// an unexpected wire type leaves its member unchanged: for example, an I16 sent under ID 1 is
  /// skipped and expr_ keeps 0 on a new instance.
  /// </summary>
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
          if (field.Type == TType.I32) {
            expr_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            cost_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I16) {
            hp_rate_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Map) {
            // The map is rebuilt from scratch whenever field 4 is present, discarding any previous
            // entries; a declared count of 0 leaves it empty, not null.
            enable_talent_ = new Map<sbyte, sbyte>(0);
            TMap _map2 = iprot.ReadMapBegin();
            for (int _i3 = 0; _i3 < _map2.Count; ++_i3) {
              sbyte _key4;
              sbyte _val5;
              // Key, then value, is read for each entry, matching the order Write emits them.
              _key4 = iprot.ReadByte();
              _val5 = iprot.ReadByte();
              enable_talent_[_key4] = _val5;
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
    TStruct struc = new TStruct("ServantInheritanceData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "expr_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(expr_);
    oprot.WriteFieldEnd();
    field.Name = "cost_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(cost_);
    oprot.WriteFieldEnd();
    field.Name = "hp_rate_";
    field.Type = TType.I16;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(hp_rate_);
    oprot.WriteFieldEnd();
    // Skipping the field when null means a reader keeps its own default empty map, so null does
    // not survive a round trip.
    if (enable_talent_ != null) {
      field.Name = "enable_talent_";
      field.Type = TType.Map;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteMapBegin(new TMap(TType.Byte, TType.Byte, enable_talent_.Count));
      foreach (KeyValuePair<sbyte, sbyte> _iter6 in enable_talent_) {
        oprot.WriteByte(_iter6.Key);
        oprot.WriteByte(_iter6.Value);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("ServantInheritanceData(");
    __sb.Append("expr_: ");
    __sb.Append(expr_);
    __sb.Append(",cost_: ");
    __sb.Append(cost_);
    __sb.Append(",hp_rate_: ");
    __sb.Append(hp_rate_);
    __sb.Append(",enable_talent_: ");
    __sb.Append((object)enable_talent_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
