/*
 * Holds a single list of integers as a Thrift struct under field ID 1. Read replaces the list's
 * contents with the I32 values from the input, and Write emits the list with its count in the
 * header. Clone copies another instance's entries into this object's own list, so the two
 * instances do not share a List.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public class ServantFirstSelectCfg : TBase
{
  public List<int> skill_list = new List<int>();

  public ServantFirstSelectCfg()
  {
  }

  public ServantFirstSelectCfg(ServantFirstSelectCfg src)
  {
    Clone(src);
  }

  public void Clone(ServantFirstSelectCfg src)
  {
    // Clear must come before the Capacity assignment, because List<T> rejects a Capacity below the
    // current Count. For example, 4 source entries give capacity 4 and no regrowth while adding.
    this.skill_list.Clear();
    this.skill_list.Capacity = src.skill_list.Count;
    for (int i = 0; i < src.skill_list.Count; ++i)
    {
      int t = (int)(int)(0);
      t = (int)(src.skill_list[i]);
      this.skill_list.Add(t);
    }
  }

  public virtual void Read(TProtocol iprot)
  {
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
          if (field.Type == TType.List) {
            {
              skill_list.Clear();
              // The header count drives the loop: a count of 0 leaves the list empty, and a count
              // of 2 reads two I32 values.
              TList _list192 = iprot.ReadListBegin();
              skill_list.Capacity = _list192.Count;
              int _i193;
              for (_i193 = 0; _i193 < _list192.Count; ++_i193)
              {
                int _elem194 = (int)0;
                _elem194 = iprot.ReadI32();
                skill_list.Add(_elem194);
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
    TStruct struc = new TStruct("ServantFirstSelectCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // When the list is null, the field is omitted and only the Stop marker is written, so a reader
    // keeps its existing list.
    if (skill_list != null) {
      field.Name = "skill_list";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.I32, skill_list.Count));
        foreach(int _195_iter196 in skill_list)
        {
          oprot.WriteI32(_195_iter196);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("ServantFirstSelectCfg(");
    __sb.Append("skill_list: ");
    __sb.Append(skill_list);
    __sb.Append(")");
    return __sb.ToString();
  }

}
