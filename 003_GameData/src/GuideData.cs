// Thrift-generated form, written from its callers: one guide
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// One guide record holding an id (I32), a trigger type (signed byte, -128 to 127), a condition
/// string, two flags and an ordered list of GuideStepData, as Thrift fields 1 to 6.
/// </summary>
public class GuideData : TBase
{
  public int id_ = 0;
  public sbyte trigger_type_ = 0;
  public string condition_str_ = "";
  public bool close_all_window_ = false;
  public bool excute_next_ = false;
  /// <summary>
  /// Starts as an empty list, not null, so a new instance writes field 6 as an empty list.
  /// </summary>
  public List<GuideStepData> step_list_ = new List<GuideStepData>();

  public GuideData() {
  }

  public GuideData(GuideData src) {
    Clone(src);
  }

  /// <summary>
  /// Rebuilds the step list and copies each step through its copy constructor, so editing the
  /// copy's steps leaves the source alone. A null step stays null, and a null list stays null.
  /// </summary>
  public void Clone(GuideData src) {
    this.id_ = src.id_;
    this.trigger_type_ = src.trigger_type_;
    this.condition_str_ = src.condition_str_;
    this.close_all_window_ = src.close_all_window_;
    this.excute_next_ = src.excute_next_;
    if (src.step_list_ != null) {
      this.step_list_ = new List<GuideStepData>();
      foreach (GuideStepData _e1 in src.step_list_) {
        this.step_list_.Add(_e1 == null ? null : new GuideStepData(_e1));
      }
    } else {
      this.step_list_ = null;
    }
  }

  public virtual void Read(TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      // Reads field headers until Stop. Fields missing from the stream keep their current values,
      // so reading into a reused object can leave old flags or strings in place.
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I32) {
            id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Byte) {
            trigger_type_ = iprot.ReadByte();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.String) {
            condition_str_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Bool) {
            close_all_window_ = iprot.ReadBool();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.Bool) {
            excute_next_ = iprot.ReadBool();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.List) {
            // The step list is replaced, not appended to. The count comes from the list header,
            // and each element is read as a new GuideStepData; for example, a header count of 3
            // yields exactly three steps in wire order.
            step_list_ = new List<GuideStepData>();
            TList _list2 = iprot.ReadListBegin();
            for (int _i3 = 0; _i3 < _list2.Count; ++_i3) {
              GuideStepData _elem4;
              _elem4 = new GuideStepData();
              _elem4.Read(iprot);
              step_list_.Add(_elem4);
            }
            iprot.ReadListEnd();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default:
          // Unknown ids are skipped, so a stream with extra fields still reads.
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("GuideData");
    oprot.WriteStructBegin(struc);
    // One TField is reused for every field, and each field sets name, type and id before
    // WriteFieldBegin.
    TField field = new TField();
    field.Name = "id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(id_);
    oprot.WriteFieldEnd();
    field.Name = "trigger_type_";
    field.Type = TType.Byte;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(trigger_type_);
    oprot.WriteFieldEnd();
    // Only condition_str_ and step_list_ can be left out. With condition_str_ null, the fields
    // written are 1, 2, 4, 5 and 6.
    if (condition_str_ != null) {
      field.Name = "condition_str_";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(condition_str_);
      oprot.WriteFieldEnd();
    }
    field.Name = "close_all_window_";
    field.Type = TType.Bool;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteBool(close_all_window_);
    oprot.WriteFieldEnd();
    field.Name = "excute_next_";
    field.Type = TType.Bool;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteBool(excute_next_);
    oprot.WriteFieldEnd();
    if (step_list_ != null) {
      field.Name = "step_list_";
      field.Type = TType.List;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      // The header gives Struct as the element type along with the current count. Each step then
      // writes itself in list order.
      oprot.WriteListBegin(new TList(TType.Struct, step_list_.Count));
      foreach (GuideStepData _iter5 in step_list_) {
        _iter5.Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("GuideData(");
    __sb.Append("id_: ");
    __sb.Append(id_);
    __sb.Append(",trigger_type_: ");
    __sb.Append(trigger_type_);
    __sb.Append(",condition_str_: ");
    __sb.Append(condition_str_);
    __sb.Append(",close_all_window_: ");
    __sb.Append(close_all_window_);
    __sb.Append(",excute_next_: ");
    __sb.Append(excute_next_);
    __sb.Append(",step_list_: ");
    // A List has no ToString that prints its contents, so this shows the list's type name rather
    // than the steps.
    __sb.Append((object)step_list_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
