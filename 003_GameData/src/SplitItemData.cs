// Thrift-generated form, written from its callers: the double split items
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class SplitItemData : TBase
{
  /// <summary>
  /// The four ids are plain ints that start at 0, so a new object reads as all zeros until Read or
  /// Clone fills it.
  /// </summary>
  public int equip_id1_ = 0;
  public int equip_id2_ = 0;
  public int servant_id1_ = 0;
  public int servant_id2_ = 0;

  public SplitItemData() {
  }

  /// <summary>
  /// Delegates to Clone, so src must not be null or the first field access throws
  /// NullReferenceException.
  /// </summary>
  public SplitItemData(SplitItemData src) {
    Clone(src);
  }

  /// <summary>
  /// Copies the four ints by value and overwrites every field, so later changes to src do not reach
  /// this object and none of this object's old values survive.
  /// </summary>
  public void Clone(SplitItemData src) {
    this.equip_id1_ = src.equip_id1_;
    this.equip_id2_ = src.equip_id2_;
    this.servant_id1_ = src.servant_id1_;
    this.servant_id2_ = src.servant_id2_;
  }

  /// <summary>
  /// Reads fields until the Stop marker and resets nothing first, so a field missing from the
  /// stream keeps the value the object already had.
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
        // Each case assigns only when the wire type matches. For example, if field 3 arrives as a
        // string, Skip consumes its bytes, servant_id1_ keeps its old value, and the stream is
        // left at the next field.
        case 1:
          if (field.Type == TType.I32) {
            equip_id1_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            equip_id2_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            servant_id1_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            servant_id2_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown field ids are skipped rather than rejected, so data carrying extra fields still
        // loads.
        default:
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// All four ints are written unconditionally as ids 1 to 4, so a reader always sees every field.
  /// WriteFieldStop must come last, because Read's loop ends only when it meets the Stop marker.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("SplitItemData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "equip_id1_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(equip_id1_);
    oprot.WriteFieldEnd();
    field.Name = "equip_id2_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(equip_id2_);
    oprot.WriteFieldEnd();
    field.Name = "servant_id1_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(servant_id1_);
    oprot.WriteFieldEnd();
    field.Name = "servant_id2_";
    field.Type = TType.I32;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(servant_id2_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("SplitItemData(");
    __sb.Append("equip_id1_: ");
    __sb.Append(equip_id1_);
    __sb.Append(",equip_id2_: ");
    __sb.Append(equip_id2_);
    __sb.Append(",servant_id1_: ");
    __sb.Append(servant_id1_);
    __sb.Append(",servant_id2_: ");
    __sb.Append(servant_id2_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
