// Thrift-generated form, written from its callers: what a notice shows
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class NoticeContent : TBase
{
  /// <summary>
  /// An empty string by default, so Write sends it unless it is set to null.
  /// </summary>
  public string title_icon_ = "";
  /// <summary>
  /// An ordered list of Content structs, written in list order and read back in the same order.
  /// </summary>
  public List<Content> contents_ = new List<Content>();
  public NoticeJumpEvent jump_event_ = new NoticeJumpEvent();

  public NoticeContent() {
  }

  /// <summary>
  /// Handles three fields: a string, a list of structs and a nested struct. Each is matched on ID
  /// and wire type; a mismatch is skipped and leaves the field as it was.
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
            title_icon_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.List) {
            // The list is replaced, not appended to, so reading twice does not duplicate entries.
            // Each element is a new Content filled by its own Read.
            contents_ = new List<Content>();
            TList _list1 = iprot.ReadListBegin();
            for (int _i2 = 0; _i2 < _list1.Count; ++_i2)
            {
              Content _elem3;
              _elem3 = new Content();
              _elem3.Read(iprot);
              contents_.Add(_elem3);
            }
            iprot.ReadListEnd();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Struct) {
            jump_event_ = new NoticeJumpEvent();
            jump_event_.Read(iprot);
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
    TStruct struc = new TStruct("NoticeContent");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // Every field here is a reference guarded by a null check. Setting one to null removes it from
    // the output, and the reader keeps its default, such as an empty string for title_icon_.
    if (title_icon_ != null) {
      field.Name = "title_icon_";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(title_icon_);
      oprot.WriteFieldEnd();
    }
    if (contents_ != null) {
      field.Name = "contents_";
      field.Type = TType.List;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // The header count comes from contents_.Count and must match the number of elements written
      // after it.
      oprot.WriteListBegin(new TList(TType.Struct, contents_.Count));
      foreach (Content _iter4 in contents_)
      {
        _iter4.Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    if (jump_event_ != null) {
      field.Name = "jump_event_";
      field.Type = TType.Struct;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      jump_event_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
