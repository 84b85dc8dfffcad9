// Thrift-generated form, written from its callers: name and description of one task
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Name (field 1) and description (field 2) of one task, as two optional strings. There is no base
/// class.
/// </summary>
public class TaskText : TBase
{
  public string name_ = "";
  public string desc_ = "";

  public TaskText() {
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
          // A field of the wrong type is skipped and the matching member keeps its value ("" on a
          // new object).
          if (field.Type == TType.String) {
            name_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // The two fields are matched by ID, so they may arrive in either order. A repeated ID
        // overwrites the earlier value.
        case 2:
          if (field.Type == TType.String) {
            desc_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown IDs are skipped so that data with extra fields still loads.
        default:
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("TaskText");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null name_ writes no field 1. A reader then keeps its own name_.
    if (name_ != null) {
      field.Name = "name_";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(name_);
      oprot.WriteFieldEnd();
    }
    // desc_ is handled separately from name_, so either one can be left out without affecting the
    // other.
    if (desc_ != null) {
      field.Name = "desc_";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(desc_);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
