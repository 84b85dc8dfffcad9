// Thrift-generated form, written from its callers: one effect
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Holds seven values under wire fields 1 to 7: three ints, two bools and two strings. Only the
/// strings are optional on the wire.
/// </summary>
public class EffectCfgData : TBase
{
  /// <summary>
  /// Field 1, which is left out of the output when null.
  /// </summary>
  public string name_ = "";
  public int classfied_id_ = 0;
  public string bind_pos_ = "";
  /// <summary>
  /// Bool fields travel as Thrift Bool and are read only when the incoming type is Bool.
  /// </summary>
  public bool use_bind_pos_dir_ = false;
  public int dir_offset_ = 0;
  public bool is_ground_ = false;
  public int next_sub_group_id_ = 0;

  public EffectCfgData() {
  }

  public EffectCfgData(EffectCfgData src) {
    Clone(src);
  }

  /// <summary>
  /// Copies all seven fields from src, which must not be null. Strings are shared by reference,
  /// which is harmless because they are immutable.
  /// </summary>
  public void Clone(EffectCfgData src) {
    this.name_ = src.name_;
    this.classfied_id_ = src.classfied_id_;
    this.bind_pos_ = src.bind_pos_;
    this.use_bind_pos_dir_ = src.use_bind_pos_dir_;
    this.dir_offset_ = src.dir_offset_;
    this.is_ground_ = src.is_ground_;
    this.next_sub_group_id_ = src.next_sub_group_id_;
  }

  /// <summary>
  /// Reads fields until Stop and keeps one only when its ID and type match. For example, on a new
  /// object, a stream holding only field 6 as Bool true sets is_ground_ to true. Every other member
  /// stays at its initializer: empty strings, 0 and false.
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
          if (field.Type == TType.String) {
            name_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            classfied_id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.String) {
            bind_pos_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Bool) {
            use_bind_pos_dir_ = iprot.ReadBool();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I32) {
            dir_offset_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.Bool) {
            is_ground_ = iprot.ReadBool();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.I32) {
            next_sub_group_id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // TProtocolUtil.Skip consumes an unknown field in full, so extra fields from a sender with
        // a longer layout do not throw the read off.
        default:
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Writes in ID order. name_ and bind_pos_ are skipped when null, while the ints and bools always
  /// go out.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("EffectCfgData");
    oprot.WriteStructBegin(struc);
    // The same TField serves every field. Each WriteFieldBegin takes the Name, Type and ID
    // assigned just before it, so those assignments must stay ahead of their call.
    TField field = new TField();
    if (name_ != null) {
      field.Name = "name_";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(name_);
      oprot.WriteFieldEnd();
    }
    field.Name = "classfied_id_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(classfied_id_);
    oprot.WriteFieldEnd();
    if (bind_pos_ != null) {
      field.Name = "bind_pos_";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(bind_pos_);
      oprot.WriteFieldEnd();
    }
    field.Name = "use_bind_pos_dir_";
    field.Type = TType.Bool;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteBool(use_bind_pos_dir_);
    oprot.WriteFieldEnd();
    field.Name = "dir_offset_";
    field.Type = TType.I32;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(dir_offset_);
    oprot.WriteFieldEnd();
    field.Name = "is_ground_";
    field.Type = TType.Bool;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteBool(is_ground_);
    oprot.WriteFieldEnd();
    field.Name = "next_sub_group_id_";
    field.Type = TType.I32;
    field.ID = 7;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(next_sub_group_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Bools append as True or False, following bool.ToString, and a null string appends nothing.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("EffectCfgData(");
    __sb.Append("name_: ");
    __sb.Append(name_);
    __sb.Append(",classfied_id_: ");
    __sb.Append(classfied_id_);
    __sb.Append(",bind_pos_: ");
    __sb.Append(bind_pos_);
    __sb.Append(",use_bind_pos_dir_: ");
    __sb.Append(use_bind_pos_dir_);
    __sb.Append(",dir_offset_: ");
    __sb.Append(dir_offset_);
    __sb.Append(",is_ground_: ");
    __sb.Append(is_ground_);
    __sb.Append(",next_sub_group_id_: ");
    __sb.Append(next_sub_group_id_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
