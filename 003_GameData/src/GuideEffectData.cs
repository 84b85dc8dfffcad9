// Thrift-generated form, written from its callers: one guide effect (held by GuideStepData.effect_list_)
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// One effect of a guide step: a signed-byte type and four strings, as Thrift fields 1 to 5.
/// </summary>
public class GuideEffectData : TBase
{
  public sbyte type_ = 0;
  public string param_ = "";
  public string position_ = "";
  public string rotation_ = "";
  public string scale_ = "";

  public GuideEffectData() {
  }

  public GuideEffectData(GuideEffectData src) {
    Clone(src);
  }

  /// <summary>
  /// All fields are values or strings, so a field-by-field copy gives an independent object.
  /// </summary>
  public void Clone(GuideEffectData src) {
    this.type_ = src.type_;
    this.param_ = src.param_;
    this.position_ = src.position_;
    this.rotation_ = src.rotation_;
    this.scale_ = src.scale_;
  }

  public virtual void Read(TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      // Stops at the Stop marker. Each known id is taken only with its expected type and is
      // otherwise skipped, leaving the field unchanged; for example, a field 1 sent as I32 is
      // skipped and type_ stays 0 on a new instance.
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.Byte) {
            type_ = iprot.ReadByte();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            param_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.String) {
            position_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.String) {
            rotation_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.String) {
            scale_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown ids are skipped, so extra fields from the peer do not break reading.
        default:
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("GuideEffectData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "type_";
    field.Type = TType.Byte;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    // type_ is always written, and a sbyte goes out as one Thrift byte.
    oprot.WriteByte(type_);
    oprot.WriteFieldEnd();
    // Each string is written only when non-null. With position_ null, fields 1, 2, 4 and 5 go out
    // and the reader keeps its own position_.
    if (param_ != null) {
      field.Name = "param_";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(param_);
      oprot.WriteFieldEnd();
    }
    if (position_ != null) {
      field.Name = "position_";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(position_);
      oprot.WriteFieldEnd();
    }
    if (rotation_ != null) {
      field.Name = "rotation_";
      field.Type = TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(rotation_);
      oprot.WriteFieldEnd();
    }
    if (scale_ != null) {
      field.Name = "scale_";
      field.Type = TType.String;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(scale_);
      oprot.WriteFieldEnd();
    }
    // The Stop marker ends this effect. GuideStepData.Read reads effects back to back, so each one
    // must end with this marker for the next to be found.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("GuideEffectData(");
    __sb.Append("type_: ");
    // A null string appends nothing, so null and empty strings print the same.
    __sb.Append(type_);
    __sb.Append(",param_: ");
    __sb.Append(param_);
    __sb.Append(",position_: ");
    __sb.Append(position_);
    __sb.Append(",rotation_: ");
    __sb.Append(rotation_);
    __sb.Append(",scale_: ");
    __sb.Append(scale_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
