// Thrift-generated form, written from its callers: talk task
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Talk element with a 16-bit task_id_ (field 1) and a text_ string (field 2), stored after the
/// base data.
/// </summary>
public class TalkElementTaskData : TalkElementBaseData
{
  public short task_id_ = 0;
  public string text_ = "";

  public TalkElementTaskData() {
  }

  public override void Read(TProtocol iprot) {
    base.Read(iprot);
    TField field;
    iprot.ReadStructBegin();
    while (true) {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      // Each field is matched by its ID, so the order of fields on the wire does not matter. A
      // repeated ID overwrites the earlier value.
      switch (field.ID) {
        case 1:
          if (field.Type == TType.I16) {
            task_id_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            // A field 2 of another type is skipped and text_ stays as it was ("" on a new object).
            text_ = iprot.ReadString();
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

  public override void Write(TProtocol oprot) {
    base.Write(oprot);
    TStruct struc = new TStruct("TalkElementTaskData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // task_id_ is always written. text_ is only written when it is not null.
    field.Name = "task_id_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(task_id_);
    oprot.WriteFieldEnd();
    // When text_ is null only field 1 goes out, and a reader keeps its own text_.
    if (text_ != null) {
      field.Name = "text_";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(text_);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
