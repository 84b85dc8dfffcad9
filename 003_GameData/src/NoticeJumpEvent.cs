// Thrift-generated form, written from its callers: the event a notice jumps to
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class NoticeJumpEvent : TBase
{
  /// <summary>
  /// The event is carried as a single string that nothing in this class parses or checks. It
  /// defaults to empty.
  /// </summary>
  public string jump_event_ = "";

  public NoticeJumpEvent() {
  }

  public virtual void Read(TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true) {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      switch (field.ID) {
        // Only a field 1 of type String fills it; anything else is skipped, leaving the previous
        // value.
        case 1:
          if (field.Type == TType.String) {
            jump_event_ = iprot.ReadString();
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
    TStruct struc = new TStruct("NoticeJumpEvent");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null string leaves the field out, so the struct is sent as just the stop marker and a
    // reader keeps its default empty string.
    if (jump_event_ != null) {
      field.Name = "jump_event_";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(jump_event_);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
