// Thrift-generated form, written from its callers: one guide step
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// One step of a guide: a signed-byte index, condition and event strings for execute, trigger and
/// complete, and a list of GuideEffectData, as Thrift fields 1 to 8.
/// </summary>
public class GuideStepData : TBase
{
  /// <summary>
  /// Because index_ is a sbyte, it holds -128 to 127 and travels as one Thrift byte.
  /// </summary>
  public sbyte index_ = 0;
  public string execute_condition_str_ = "";
  public string execute_event_str_ = "";
  public string trigger_condition_str_ = "";
  public string trigger_event_str_ = "";
  public string complete_condition_str_ = "";
  public string complete_event_str_ = "";
  /// <summary>
  /// Starts empty rather than null, so a fresh step writes field 8 as an empty list.
  /// </summary>
  public List<GuideEffectData> effect_list_ = new List<GuideEffectData>();

  public GuideStepData() {
  }

  public GuideStepData(GuideStepData src) {
    Clone(src);
  }

  /// <summary>
  /// Strings are copied by reference because they cannot change. The effect list is rebuilt with
  /// each effect copied through its copy constructor, so the copy owns its effects; a null entry
  /// stays null, and a null list stays null.
  /// </summary>
  public void Clone(GuideStepData src) {
    this.index_ = src.index_;
    this.execute_condition_str_ = src.execute_condition_str_;
    this.execute_event_str_ = src.execute_event_str_;
    this.trigger_condition_str_ = src.trigger_condition_str_;
    this.trigger_event_str_ = src.trigger_event_str_;
    this.complete_condition_str_ = src.complete_condition_str_;
    this.complete_event_str_ = src.complete_event_str_;
    if (src.effect_list_ != null) {
      this.effect_list_ = new List<GuideEffectData>();
      foreach (GuideEffectData _e1 in src.effect_list_) {
        this.effect_list_.Add(_e1 == null ? null : new GuideEffectData(_e1));
      }
    } else {
      this.effect_list_ = null;
    }
  }

  public virtual void Read(TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      // Fields are read until Stop in whatever order they arrive. Absent fields keep their current
      // values, so Read on a reused step does not clear old strings.
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.Byte) {
            index_ = iprot.ReadByte();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Fields 2 to 7 are all strings. A field whose id matches but whose type is not String is
        // skipped rather than converted.
        case 2:
          if (field.Type == TType.String) {
            execute_condition_str_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.String) {
            execute_event_str_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.String) {
            trigger_condition_str_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.String) {
            trigger_event_str_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.String) {
            complete_condition_str_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.String) {
            complete_event_str_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.List) {
            // The old effect list is dropped, and a new one is filled with exactly the count from
            // the list header, each effect reading itself up to its Stop marker. For example, a
            // header count of 2 gives two effects in wire order, and a count of 0 gives an empty
            // list, not null.
            effect_list_ = new List<GuideEffectData>();
            TList _list2 = iprot.ReadListBegin();
            for (int _i3 = 0; _i3 < _list2.Count; ++_i3) {
              GuideEffectData _elem4;
              _elem4 = new GuideEffectData();
              _elem4.Read(iprot);
              effect_list_.Add(_elem4);
            }
            iprot.ReadListEnd();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default:
          // Unknown ids are skipped, so a peer with extra fields can still be read.
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("GuideStepData");
    oprot.WriteStructBegin(struc);
    // One TField instance is reused. Every field sets name, type and id before WriteFieldBegin, so
    // nothing from the previous field carries over.
    TField field = new TField();
    field.Name = "index_";
    field.Type = TType.Byte;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(index_);
    oprot.WriteFieldEnd();
    // Each of the six strings is written only when non-null; if all six were null, only fields 1
    // and 8 would be written.
    if (execute_condition_str_ != null) {
      field.Name = "execute_condition_str_";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(execute_condition_str_);
      oprot.WriteFieldEnd();
    }
    if (execute_event_str_ != null) {
      field.Name = "execute_event_str_";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(execute_event_str_);
      oprot.WriteFieldEnd();
    }
    if (trigger_condition_str_ != null) {
      field.Name = "trigger_condition_str_";
      field.Type = TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(trigger_condition_str_);
      oprot.WriteFieldEnd();
    }
    if (trigger_event_str_ != null) {
      field.Name = "trigger_event_str_";
      field.Type = TType.String;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(trigger_event_str_);
      oprot.WriteFieldEnd();
    }
    if (complete_condition_str_ != null) {
      field.Name = "complete_condition_str_";
      field.Type = TType.String;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(complete_condition_str_);
      oprot.WriteFieldEnd();
    }
    if (complete_event_str_ != null) {
      field.Name = "complete_event_str_";
      field.Type = TType.String;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(complete_event_str_);
      oprot.WriteFieldEnd();
    }
    if (effect_list_ != null) {
      field.Name = "effect_list_";
      field.Type = TType.List;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      // The list header carries Struct as the element type and the current count, which is what
      // Read expects. Effects are then written in list order.
      oprot.WriteListBegin(new TList(TType.Struct, effect_list_.Count));
      foreach (GuideEffectData _iter5 in effect_list_) {
        _iter5.Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    // The Stop marker closes this step. GuideData.Read reads steps back to back and relies on this
    // marker to find where each one ends.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("GuideStepData(");
    __sb.Append("index_: ");
    __sb.Append(index_);
    __sb.Append(",execute_condition_str_: ");
    __sb.Append(execute_condition_str_);
    __sb.Append(",execute_event_str_: ");
    __sb.Append(execute_event_str_);
    __sb.Append(",trigger_condition_str_: ");
    __sb.Append(trigger_condition_str_);
    __sb.Append(",trigger_event_str_: ");
    __sb.Append(trigger_event_str_);
    __sb.Append(",complete_condition_str_: ");
    __sb.Append(complete_condition_str_);
    __sb.Append(",complete_event_str_: ");
    __sb.Append(complete_event_str_);
    __sb.Append(",effect_list_: ");
    // Appending a List prints its type name, not the effects inside it.
    __sb.Append((object)effect_list_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
