// Thrift-generated form, written from its callers: one notice
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class NoticeInfo : TBase
{
  /// <summary>
  /// Both tag strings default to empty and are sent unless set to null.
  /// </summary>
  public string tag_name_ = "";
  public string tag_icon_ = "";
  /// <summary>
  /// The nested structs also start as empty instances, so a new NoticeInfo always writes all four
  /// fields.
  /// </summary>
  public NoticeContent content_ = new NoticeContent();
  public NoticeShowTime show_time_ = new NoticeShowTime();

  public NoticeInfo() {
  }

  /// <summary>
  /// Fields 1 and 2 are strings and fields 3 and 4 are nested structs. Each is accepted only with
  /// the matching wire type, and unknown IDs are skipped whole, nested data included.
  /// </summary>
  public virtual void Read(TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true) {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      switch (field.ID) {
        case 1:
          if (field.Type == TType.String) {
            tag_name_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            tag_icon_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Struct) {
            // A new NoticeContent is created before Read, so the old content, including its
            // contents_ list, is discarded.
            content_ = new NoticeContent();
            content_.Read(iprot);
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Struct) {
            // show_time_ is handled the same way: both times come from a fresh object, so a time
            // missing from the nested struct reads as an empty string.
            show_time_ = new NoticeShowTime();
            show_time_.Read(iprot);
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
    TStruct struc = new TStruct("NoticeInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // Fields are written in ID order 1 to 4, each left out when null; Read does not depend on this
    // order.
    if (tag_name_ != null) {
      field.Name = "tag_name_";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(tag_name_);
      oprot.WriteFieldEnd();
    }
    if (tag_icon_ != null) {
      field.Name = "tag_icon_";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(tag_icon_);
      oprot.WriteFieldEnd();
    }
    if (content_ != null) {
      field.Name = "content_";
      field.Type = TType.Struct;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      content_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    // This is the last field. WriteFieldStop after it marks the struct's end, which ends Read's
    // loop on the other side.
    if (show_time_ != null) {
      field.Name = "show_time_";
      field.Type = TType.Struct;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      show_time_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
