// Thrift-generated form, written from its callers: an email's attachment
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Two 32-bit values and a list of EmailAttachmentItem, as Thrift fields 1, 2 and 3.
/// </summary>
public class EmailAttachment : TBase
{
  public int gold_val_ = 0;
  public int sliver_val_ = 0;
  /// <summary>
  /// Non-null by default, so a new object that reads a stream lacking field 3 ends with an empty
  /// list rather than null.
  /// </summary>
  public List<EmailAttachmentItem> attachment_list_ = new List<EmailAttachmentItem>();

  public EmailAttachment() {
  }

  public EmailAttachment(EmailAttachment src) {
    Clone(src);
  }

  /// <summary>
  /// Scalars are copied directly, while the list is deep copied item by item. Null entries stay
  /// null and a null list stays null, so changing the copy's items never reaches src.
  /// </summary>
  public void Clone(EmailAttachment src) {
    this.gold_val_ = src.gold_val_;
    this.sliver_val_ = src.sliver_val_;
    if (src.attachment_list_ != null) {
      this.attachment_list_ = new List<EmailAttachmentItem>();
      foreach (EmailAttachmentItem _e1 in src.attachment_list_) {
        this.attachment_list_.Add(_e1 == null ? null : new EmailAttachmentItem(_e1));
      }
    } else {
      this.attachment_list_ = null;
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
      // Each field is matched by ID and checked for its expected type. A mismatch or unknown ID is
      // skipped so the remaining bytes stay aligned, and fields absent from the stream keep their
      // current values.
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I32) {
            gold_val_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            sliver_val_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.List) {
            // A fresh list replaces earlier contents, so reading into a reused object does not
            // append. If field 3 is absent, the old list survives.
            attachment_list_ = new List<EmailAttachmentItem>();
            TList _list2 = iprot.ReadListBegin();
            // The loop runs exactly the count from the list header. Each element reads its own
            // nested struct, up to and including that struct's stop marker.
            for (int _i3 = 0; _i3 < _list2.Count; ++_i3) {
              EmailAttachmentItem _elem4;
              _elem4 = new EmailAttachmentItem();
              _elem4.Read(iprot);
              attachment_list_.Add(_elem4);
            }
            iprot.ReadListEnd();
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
  /// gold_val_ and sliver_val_ are always written, even at 0; the list is written only when
  /// non-null.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("EmailAttachment");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "gold_val_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(gold_val_);
    oprot.WriteFieldEnd();
    field.Name = "sliver_val_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(sliver_val_);
    oprot.WriteFieldEnd();
    // A null list omits field 3 entirely, and a freshly built reader then keeps its default empty
    // list.
    if (attachment_list_ != null) {
      field.Name = "attachment_list_";
      field.Type = TType.List;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      // For three items the header is Struct with count 3. Write is called on every element, so
      // the list must hold no null entries here.
      oprot.WriteListBegin(new TList(TType.Struct, attachment_list_.Count));
      foreach (EmailAttachmentItem _iter5 in attachment_list_) {
        _iter5.Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("EmailAttachment(");
    __sb.Append("gold_val_: ");
    __sb.Append(gold_val_);
    __sb.Append(",sliver_val_: ");
    __sb.Append(sliver_val_);
    __sb.Append(",attachment_list_: ");
    // Prints the list's type name, not its items, since List<T> does not override ToString.
    __sb.Append((object)attachment_list_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
