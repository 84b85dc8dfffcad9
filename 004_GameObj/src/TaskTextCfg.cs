// Thrift-generated form, written from its callers: task texts
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Table of TaskText entries keyed by a 16-bit id, stored as one map in field 1. It has the same
/// shape as TaskCfg, but with TaskText values.
/// </summary>
public class TaskTextCfg : TBase
{
  public Map<short, TaskText> task_texts_ = new Map<short, TaskText>(0);

  public TaskTextCfg() {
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
        case 1:
          if (field.Type == TType.Map) {
            // A new map replaces the old one when field 1 is present. If field 1 is absent, the
            // previous entries stay.
            task_texts_ = new Map<short, TaskText>(0);
            TMap _map1 = iprot.ReadMapBegin();
            for (int _i2 = 0; _i2 < _map1.Count; ++_i2)
            {
              short _key3;
              TaskText _val4;
              // Each entry is an I16 key followed by a whole TaskText struct. The TaskText reads
              // that struct from the same protocol, so the next key starts right after it.
              _key3 = iprot.ReadI16();
              _val4 = new TaskText();
              _val4.Read(iprot);
              // A repeated key keeps the TaskText read last.
              task_texts_[_key3] = _val4;
            }
            iprot.ReadMapEnd();
          } else {
            // A field 1 that is not a Map is skipped, and the table is left as it was.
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
    TStruct struc = new TStruct("TaskTextCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null table writes no field 1, and a reader keeps its own map.
    if (task_texts_ != null) {
      field.Name = "task_texts_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // The header declares key type I16, value type Struct and task_texts_.Count. Exactly that
      // many key/struct pairs must follow.
      oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, task_texts_.Count));
      foreach (KeyValuePair<short, TaskText> _iter5 in task_texts_)
      {
        oprot.WriteI16(_iter5.Key);
        // Each TaskText writes its struct directly after its key, the order Read depends on.
        _iter5.Value.Write(oprot);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
