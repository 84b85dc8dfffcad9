// Thrift-generated form, written from its callers: one mission talk
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class MissionTalkCfgData : TBase
{
  /// <summary>
  /// Defaults to an empty string, so a message without field 1 reads back as "" rather than null.
  /// </summary>
  public string sound_path_ = "";
  /// <summary>
  /// Steps keep wire order: Read appends them one by one and Write emits them in list order, so
  /// index 0 is always the first step read.
  /// </summary>
  public List<MissionTalkStepData> steps_data_ = new List<MissionTalkStepData>();

  public MissionTalkCfgData() {
  }

  /// <summary>
  /// ID 1 must arrive as a string and ID 2 as a list; a value of another type is skipped and the
  /// field keeps what it held.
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
            sound_path_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.List) {
            // The list is replaced rather than appended to, so reading twice into the same object
            // does not double the steps.
            steps_data_ = new List<MissionTalkStepData>();
            TList _list1 = iprot.ReadListBegin();
            for (int _i2 = 0; _i2 < _list1.Count; ++_i2)
            {
              MissionTalkStepData _elem3;
              _elem3 = new MissionTalkStepData();
              // Each step reads its own struct, ending at that step's stop marker, before the next
              // element begins.
              _elem3.Read(iprot);
              steps_data_.Add(_elem3);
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

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("MissionTalkCfgData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // Both fields are written only when non-null; a field set to null is simply absent, and the
    // reader falls back to its initializer.
    if (sound_path_ != null) {
      field.Name = "sound_path_";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(sound_path_);
      oprot.WriteFieldEnd();
    }
    if (steps_data_ != null) {
      field.Name = "steps_data_";
      field.Type = TType.List;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // Element type Struct and the count go into the header before any element, so the count must
      // match the number of Write calls in the loop.
      oprot.WriteListBegin(new TList(TType.Struct, steps_data_.Count));
      foreach (MissionTalkStepData _iter4 in steps_data_)
      {
        _iter4.Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
