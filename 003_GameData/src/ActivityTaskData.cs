/*
 * Extends ACTVBase with one embedded TaskList and moves it through Thrift, with TaskList at field
 * ID 1. Read and Write handle the base portion before this class's own struct. Clone copies the
 * base part, then clones src.task_list into the existing task_list, so both must be non-null.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
public class ActivityTaskData : ACTVBase, TBase
{
  public TaskList task_list = new TaskList();
  public ActivityTaskData() {
  }

  public ActivityTaskData( ActivityTaskData src)  {
    this.Clone(src);
  }

  public void Clone(ActivityTaskData src)
  {
  	  base.Clone( src);
    this.task_list.Clone(src.task_list);
  }

  public override void Read(TProtocol iprot)
  {
    base.Read(iprot);
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.Struct) {
            // Reads into the existing TaskList rather than a new one. If field 1 is missing or has
            // the wrong type, the previous task list stays in place.
            this.task_list.Read(iprot);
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
         base.Write( oprot);
    TStruct struc = new TStruct("ActivityTaskData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (this.task_list != null) {
      field.Name = "task_list";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      this.task_list.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder( "ActivityTaskData(");
    __sb.Append( base.ToString());
    __sb.Append("task_list: ");
    __sb.Append(this.task_list== null ? "<null>" : this.task_list.ToString());
    __sb.Append(")");
    return __sb.ToString();
  }

}
