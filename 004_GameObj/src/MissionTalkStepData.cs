// Thrift-generated form, written from its callers: one step of a mission talk
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class MissionTalkStepData : TBase
{
  /// <summary>
  /// An int cannot be null, so this is always written; a message without it reads back as 0 on a
  /// fresh object.
  /// </summary>
  public int head_id_ = 0;
  public string name_ = "";
  public string text_ = "";

  public MissionTalkStepData() {
  }

  /// <summary>
  /// Fields may arrive in any order on the wire; the switch matches by ID, so a writer that sends
  /// text_ before name_ still reads correctly.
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
          // A mismatched type, such as a string under ID 1, is skipped and head_id_ keeps its
          // previous value.
          if (field.Type == TType.I32) {
            head_id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            // An empty string on the wire is read as "", which Write sends back out, unlike null,
            // which Write omits.
            name_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.String) {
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

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("MissionTalkStepData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // head_id_ goes out unconditionally, while name_ and text_ below are guarded against null.
    field.Name = "head_id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(head_id_);
    oprot.WriteFieldEnd();
    // The same TField instance is reused; each block sets Name, Type and ID again before
    // WriteFieldBegin, so no value from the previous field carries over.
    if (name_ != null) {
      field.Name = "name_";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(name_);
      oprot.WriteFieldEnd();
    }
    if (text_ != null) {
      field.Name = "text_";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(text_);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
