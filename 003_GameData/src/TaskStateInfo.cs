// Thrift-generated form, written from its callers: a task's state
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class TaskStateInfo : TBase
{
  /// <summary>
  /// task_id_ travels as I16, so it ranges from -32768 to 32767.
  /// </summary>
  public short task_id_ = 0;
  public sbyte state_ = 0;
  /// <summary>
  /// Keyed by a long. Each value is a nested TaskCountInfo struct.
  /// </summary>
  public Map<long, TaskCountInfo> count_infos_ = new Map<long, TaskCountInfo>(0);

  public TaskStateInfo() {
  }

  public TaskStateInfo(TaskStateInfo src) {
    Clone(src);
  }

  /// <summary>
  /// Makes a deep copy of the map. It builds a new map sized to the source count and rebuilds each
  /// value with the TaskCountInfo copy constructor, so edits to the copy do not reach src. A null
  /// value stays null. A null source map makes this map null, and Write then leaves out field 3.
  /// </summary>
  public void Clone(TaskStateInfo src) {
    this.task_id_ = src.task_id_;
    this.state_ = src.state_;
    if (src.count_infos_ != null) {
      this.count_infos_ = new Map<long, TaskCountInfo>(src.count_infos_.Count);
      foreach (KeyValuePair<long, TaskCountInfo> _kv1 in src.count_infos_) {
        this.count_infos_[_kv1.Key] = _kv1.Value == null ? null : new TaskCountInfo(_kv1.Value);
      }
    } else {
      this.count_infos_ = null;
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
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I16) {
            task_id_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Byte) {
            state_ = iprot.ReadByte();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          // A fresh map replaces the current one before any entries are read, so entries from
          // earlier content are not merged in.
          if (field.Type == TType.Map) {
            count_infos_ = new Map<long, TaskCountInfo>(0);
            TMap _map2 = iprot.ReadMapBegin();
            // Reads exactly the number of pairs the header announces. Each pair is an I64 key
            // followed by a TaskCountInfo read in place from the same protocol.
            for (int _i3 = 0; _i3 < _map2.Count; ++_i3) {
              long _key4;
              TaskCountInfo _val5;
              _key4 = iprot.ReadI64();
              _val5 = new TaskCountInfo();
              _val5.Read(iprot);
              count_infos_[_key4] = _val5;
            }
            iprot.ReadMapEnd();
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
    TStruct struc = new TStruct("TaskStateInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "task_id_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(task_id_);
    oprot.WriteFieldEnd();
    field.Name = "state_";
    field.Type = TType.Byte;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(state_);
    oprot.WriteFieldEnd();
    if (count_infos_ != null) {
      field.Name = "count_infos_";
      field.Type = TType.Map;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      // The header declares I64 keys, struct values and the entry count. The reader loops exactly
      // that many times, so the entries written must match the count.
      oprot.WriteMapBegin(new TMap(TType.I64, TType.Struct, count_infos_.Count));
      foreach (KeyValuePair<long, TaskCountInfo> _iter6 in count_infos_) {
        oprot.WriteI64(_iter6.Key);
        _iter6.Value.Write(oprot);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("TaskStateInfo(");
    __sb.Append("task_id_: ");
    __sb.Append(task_id_);
    __sb.Append(",state_: ");
    __sb.Append(state_);
    __sb.Append(",count_infos_: ");
    // The cast selects Append(object). That overload appends the map's ToString text, or nothing
    // when the map is null.
    __sb.Append((object)count_infos_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
