// Thrift-generated form, written from its callers: one item
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// One row of the item table: thirteen fields numbered 1 to 13, each read only when its wire type
/// matches the one Write uses for it.
/// </summary>
public class ItemCfgData : TBase
{
  /// <summary>
  /// Each initializer is also the value kept when Read does not find that field, so a missing
  /// class_id_ reads as 0 and a missing name_ as the empty string.
  /// </summary>
  public int class_id_ = 0;
  /// <summary>
  /// item_type_ and quality_ travel as Thrift Byte, which is read as sbyte, so each holds -128 to
  /// 127.
  /// </summary>
  public sbyte item_type_ = 0;
  public sbyte quality_ = 0;
  public string name_ = "";
  public string icon_id_ = "";
  public string tips_ = "";
  public string detail_tips = "";
  /// <summary>
  /// This is a 16-bit value on the wire, so the largest count is 32767.
  /// </summary>
  public short daily_max_use_count_ = 0;
  public string conditions_str_ = "";
  public string events_str_ = "";
  public int stuff_class = 0;
  public int fragment_type = 0;
  public int fragment_value = 0;

  public ItemCfgData() {
  }

  /// <summary>
  /// Read never resets fields first. Calling it on an object that already holds data overwrites
  /// only the fields present in the input with matching types.
  /// </summary>
  public virtual void Read(TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true) {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      // Matching is by ID and type together: a field with ID 4 but an I32 type is skipped and
      // name_ keeps its value. Skip consumes that field's bytes, so the next ReadFieldBegin starts
      // at the following field.
      switch (field.ID) {
        case 1:
          if (field.Type == TType.I32) {
            class_id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Byte) {
            item_type_ = iprot.ReadByte();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Byte) {
            quality_ = iprot.ReadByte();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.String) {
            name_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.String) {
            icon_id_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.String) {
            tips_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.String) {
            detail_tips = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.I16) {
            daily_max_use_count_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.String) {
            conditions_str_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 10:
          if (field.Type == TType.String) {
            events_str_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 11:
          if (field.Type == TType.I32) {
            stuff_class = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 12:
          if (field.Type == TType.I32) {
            fragment_type = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 13:
          if (field.Type == TType.I32) {
            fragment_value = iprot.ReadI32();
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
  /// Numeric fields are written unconditionally, even at 0, while each string field is written only
  /// when non-null. A null string is therefore left out and reads back as the empty string.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("ItemCfgData");
    oprot.WriteStructBegin(struc);
    // One TField is reused for every field, so Name, Type and ID must all be set again before each
    // WriteFieldBegin.
    TField field = new TField();
    field.Name = "class_id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(class_id_);
    oprot.WriteFieldEnd();
    field.Name = "item_type_";
    field.Type = TType.Byte;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(item_type_);
    oprot.WriteFieldEnd();
    field.Name = "quality_";
    field.Type = TType.Byte;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(quality_);
    oprot.WriteFieldEnd();
    // This null check is the only thing that keeps field 4 out of the stream; the same pattern
    // guards IDs 5, 6, 7, 9 and 10.
    if (name_ != null) {
      field.Name = "name_";
      field.Type = TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(name_);
      oprot.WriteFieldEnd();
    }
    if (icon_id_ != null) {
      field.Name = "icon_id_";
      field.Type = TType.String;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(icon_id_);
      oprot.WriteFieldEnd();
    }
    if (tips_ != null) {
      field.Name = "tips_";
      field.Type = TType.String;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(tips_);
      oprot.WriteFieldEnd();
    }
    if (detail_tips != null) {
      field.Name = "detail_tips";
      field.Type = TType.String;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(detail_tips);
      oprot.WriteFieldEnd();
    }
    // daily_max_use_count_ sits between the string fields but, like the other numbers, has no null
    // case and is always emitted.
    field.Name = "daily_max_use_count_";
    field.Type = TType.I16;
    field.ID = 8;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(daily_max_use_count_);
    oprot.WriteFieldEnd();
    if (conditions_str_ != null) {
      field.Name = "conditions_str_";
      field.Type = TType.String;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(conditions_str_);
      oprot.WriteFieldEnd();
    }
    if (events_str_ != null) {
      field.Name = "events_str_";
      field.Type = TType.String;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(events_str_);
      oprot.WriteFieldEnd();
    }
    field.Name = "stuff_class";
    field.Type = TType.I32;
    field.ID = 11;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(stuff_class);
    oprot.WriteFieldEnd();
    field.Name = "fragment_type";
    field.Type = TType.I32;
    field.ID = 12;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(fragment_type);
    oprot.WriteFieldEnd();
    field.Name = "fragment_value";
    field.Type = TType.I32;
    field.ID = 13;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(fragment_value);
    oprot.WriteFieldEnd();
    // The Stop marker is what ends the reader's loop; without it Read would keep requesting fields
    // past this struct.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
