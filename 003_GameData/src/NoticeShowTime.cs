// Thrift-generated form, written from its callers: when a notice shows
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class NoticeShowTime : TBase
{
  /// <summary>
  /// Start and end times are kept as raw strings; nothing here parses or compares them.
  /// </summary>
  public string start_time_ = "";
  public string end_time_ = "";

  public NoticeShowTime() {
  }

  /// <summary>
  /// Fields 1 and 2 are both strings and may arrive in either order. A missing one keeps its
  /// current value, which is empty on a fresh object.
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
            start_time_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            end_time_ = iprot.ReadString();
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
    TStruct struc = new TStruct("NoticeShowTime");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // Each time is written only when non-null, so when one time is missing the reader keeps the
    // default empty string for it.
    if (start_time_ != null) {
      field.Name = "start_time_";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(start_time_);
      oprot.WriteFieldEnd();
    }
    if (end_time_ != null) {
      field.Name = "end_time_";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(end_time_);
      oprot.WriteFieldEnd();
    }
    // The stop marker follows the last field and ends the reader's loop.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
