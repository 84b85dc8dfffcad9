// Thrift-generated form, written from its callers: progress of one task count (held by TaskStateInfo.count_infos_)
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class TaskCountInfo : TBase
{
  /// <summary>
  /// curr_ and dest_ are stored independently. Any pair of ints, including curr_ above dest_ or
  /// negative values, is kept and written as is.
  /// </summary>
  public int curr_ = 0;
  public int dest_ = 0;

  public TaskCountInfo() {
  }

  public TaskCountInfo(TaskCountInfo src) {
    Clone(src);
  }

  public void Clone(TaskCountInfo src) {
    this.curr_ = src.curr_;
    this.dest_ = src.dest_;
  }

  /// <summary>
  /// Loops until the Stop marker. A field that is absent, or present with a non-I32 type, keeps
  /// whatever value the object already had, so reusing one instance for several reads can carry old
  /// values over.
  /// </summary>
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
          if (field.Type == TType.I32) {
            curr_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            dest_ = iprot.ReadI32();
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
  /// Both fields are always written, curr_ as id 1 and dest_ as id 2. With curr_ 3 and dest_ 10, a
  /// round trip through Read restores exactly 3 and 10.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("TaskCountInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "curr_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(curr_);
    oprot.WriteFieldEnd();
    field.Name = "dest_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(dest_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// With curr_ 3 and dest_ 10 this yields TaskCountInfo(curr_: 3,dest_: 10), with no space after
  /// the comma.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("TaskCountInfo(");
    __sb.Append("curr_: ");
    __sb.Append(curr_);
    __sb.Append(",dest_: ");
    __sb.Append(dest_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
