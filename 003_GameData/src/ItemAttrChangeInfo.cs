// Thrift-generated form, written from its callers: one attribute of an item
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Pairs a signed-byte attribute type with an int value as Thrift fields 1 (Byte) and 2 (I32).
/// ItemExtraAttrChangeInfo has the same shape with a short value.
/// </summary>
public class ItemAttrChangeInfo : TBase
{
  /// <summary>
  /// As a sbyte, the attribute type ranges from -128 to 127.
  /// </summary>
  public sbyte attr_type_ = 0;
  public int val_ = 0;

  public ItemAttrChangeInfo() {
  }

  public ItemAttrChangeInfo(ItemAttrChangeInfo src) {
    Clone(src);
  }

  public void Clone(ItemAttrChangeInfo src) {
    this.attr_type_ = src.attr_type_;
    this.val_ = src.val_;
  }

  public virtual void Read(TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      // Reads until Stop. Each field is taken only with its expected type, so a value sent as I16
      // is skipped and val_ keeps its current value.
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.Byte) {
            attr_type_ = iprot.ReadByte();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            val_ = iprot.ReadI32();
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

  /// <summary>
  /// Both fields are value types and are always written, so the output is always field 1, then
  /// field 2, then Stop.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("ItemAttrChangeInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "attr_type_";
    field.Type = TType.Byte;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(attr_type_);
    oprot.WriteFieldEnd();
    field.Name = "val_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(val_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("ItemAttrChangeInfo(");
    __sb.Append("attr_type_: ");
    __sb.Append(attr_type_);
    __sb.Append(",val_: ");
    // For type 3 and value -20, the result reads ItemAttrChangeInfo(attr_type_: 3,val_: -20).
    __sb.Append(val_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
