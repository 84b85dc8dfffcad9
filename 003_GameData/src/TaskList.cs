/*
 * Wraps a list of TaskData records for transfer over a Thrift protocol as one list field with ID
 * 1. Read replaces the list contents element by element. Write sends the element count, then each
 * element's own struct encoding. Clone rebuilds the list with a fresh TaskData per entry, so the
 * two lists hold different instances.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;


public class TaskList : TBase
{
    public List<TaskData> task_list_ = new List<TaskData>();

    public TaskList()
    {
    }

    public TaskList(TaskList src)
    {
        Clone(src);
    }

    public void Clone(TaskList src)
    {
        task_list_.Clear();
        // Set to the source count so the adds that follow don't reallocate. Setting a capacity
        // below Count would throw, which the Clear just before rules out.
        task_list_.Capacity = src.task_list_.Count;
        for (int _i9 = 0; _i9 < src.task_list_.Count; ++_i9)
        {
            // Filled by TaskData's own Clone, so this list holds its own instances rather than
            // src's.
            TaskData _val10 = new TaskData();
            _val10.Clone(src.task_list_[_i9]);
            task_list_.Add(_val10);
        }
    }

    public virtual void Read (TProtocol iprot)
    {
        iprot.ReadStructBegin();
        while (true)
        {
            TField field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                case 1:
                    // Only the List wire type is accepted. Anything else under ID 1 is skipped and
                    // leaves the current list as it was.
                    if (field.Type == TType.List)
                    {
                        {
                            // Replaces any earlier contents; the list grows as elements are read,
                            // so a count beyond the data fails at the first missing element.
                            task_list_.Clear();
                            TList _list11 = iprot.ReadListBegin();
                            for( int _i12 = 0; _i12 < _list11.Count; ++_i12)
                            {
                                // Each element is read as a nested struct of its own.
                                TaskData _elem13 = new TaskData();
                                _elem13.Read(iprot);
                                task_list_.Add(_elem13);
                            }
                            iprot.ReadListEnd();
                        }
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
        TStruct struc = new TStruct("TaskList");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // Skipped only if the list is set to null. An empty list is still written, with count 0.
        if (task_list_ != null) {
            field.Name = "task_list_";
            field.Type = TType.List;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            {
                // The header declares Struct elements and the count that Read's loop will run to.
                oprot.WriteListBegin(new TList(TType.Struct, task_list_.Count));
                foreach (TaskData _iter14 in task_list_)
                {
                    _iter14.Write(oprot);
                }
                oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    public override string ToString() {
        StringBuilder __sb = new StringBuilder("TaskList(");
        __sb.Append("task_list_: ");
        // List<T> doesn't override ToString, so this prints the type name, not the elements.
        __sb.Append(task_list_);
        __sb.Append(")");
        return __sb.ToString();
    }

}
