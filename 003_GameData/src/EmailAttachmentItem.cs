// Thrift-generated form, written from its callers: one item attached to an email
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Four fields: 32-bit class_id_ and count_ (IDs 1 and 4) and signed bytes attr_ and item_type_
/// (IDs 2 and 3).
/// </summary>
public class EmailAttachmentItem : TBase
{
  public int class_id_ = 0;
  /// <summary>
  /// sbyte limits attr_ and item_type_ to -128..127. They travel as Thrift Byte, which ReadByte
  /// returns as sbyte.
  /// </summary>
  public sbyte attr_ = 0;
  public sbyte item_type_ = 0;
  public int count_ = 0;

  public EmailAttachmentItem() {
  }

  public EmailAttachmentItem(EmailAttachmentItem src) {
    Clone(src);
  }

  /// <summary>
  /// All four fields are value types, so this flat copy is fully independent of src.
  /// </summary>
  public void Clone(EmailAttachmentItem src) {
    this.class_id_ = src.class_id_;
    this.attr_ = src.attr_;
    this.item_type_ = src.item_type_;
    this.count_ = src.count_;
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
      // The switch goes by ID, so field order on the wire does not matter. A field absent from the
      // stream keeps its current value, 0 for a new object.
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I32) {
            class_id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          // A byte field sent as any other type, such as I32, is skipped rather than converted,
          // leaving attr_ as it was.
          if (field.Type == TType.Byte) {
            attr_ = iprot.ReadByte();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Byte) {
            item_type_ = iprot.ReadByte();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            count_ = iprot.ReadI32();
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
  /// All four fields are always written in ID order 1 to 4. The one TField object is refilled
  /// before each field.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("EmailAttachmentItem");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "class_id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(class_id_);
    oprot.WriteFieldEnd();
    field.Name = "attr_";
    field.Type = TType.Byte;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(attr_);
    oprot.WriteFieldEnd();
    field.Name = "item_type_";
    field.Type = TType.Byte;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(item_type_);
    oprot.WriteFieldEnd();
    field.Name = "count_";
    field.Type = TType.I32;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(count_);
    oprot.WriteFieldEnd();
    // The stop marker ends the reader's loop; every Write must close with it.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// A new object with class_id_ 12 and count_ 3 prints EmailAttachmentItem(class_id_: 12,attr_:
  /// 0,item_type_: 0,count_: 3).
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("EmailAttachmentItem(");
    __sb.Append("class_id_: ");
    __sb.Append(class_id_);
    __sb.Append(",attr_: ");
    __sb.Append(attr_);
    __sb.Append(",item_type_: ");
    __sb.Append(item_type_);
    __sb.Append(",count_: ");
    __sb.Append(count_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
