// Thrift-generated form, written from its callers: a servant's texts
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Three wire fields keyed by ID: 1 is the I16 class_id_, and 2 and 3 are strings. Field IDs, not
/// names or order, tie Read to Write, so changing an ID breaks data already written.
/// </summary>
public class ServantExtraDetail : TBase
{
  public short class_id_ = 0;
  public string description_ = "";
  public string feature_ = "";

  public ServantExtraDetail() {
  }

  public ServantExtraDetail(ServantExtraDetail src) {
    Clone(src);
  }

  /// <summary>
  /// Copies all three fields; sharing the string references is harmless because strings are
  /// immutable. The src argument must not be null.
  /// </summary>
  public void Clone(ServantExtraDetail src) {
    this.class_id_ = src.class_id_;
    this.description_ = src.description_;
    this.feature_ = src.feature_;
  }

  /// <summary>
  /// Fields absent from the stream keep their current values, so on a fresh instance a missing
  /// description_ stays empty rather than null; a field whose ID matches but whose wire type
  /// differs is skipped the same way as an unknown ID.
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
          if (field.Type == TType.I16) {
            class_id_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            description_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.String) {
            feature_ = iprot.ReadString();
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
    TStruct struc = new TStruct("ServantExtraDetail");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "class_id_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(class_id_);
    oprot.WriteFieldEnd();
    // A null string is left out entirely, so after a round trip it comes back as the initial empty
    // string, not null; class_id_ is a value type and is always written.
    if (description_ != null) {
      field.Name = "description_";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(description_);
      oprot.WriteFieldEnd();
    }
    if (feature_ != null) {
      field.Name = "feature_";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(feature_);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("ServantExtraDetail(");
    __sb.Append("class_id_: ");
    __sb.Append(class_id_);
    __sb.Append(",description_: ");
    __sb.Append(description_);
    __sb.Append(",feature_: ");
    __sb.Append(feature_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
