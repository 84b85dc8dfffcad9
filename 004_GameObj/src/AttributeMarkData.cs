// Thrift-generated form, written from its callers: fight point weight of one attribute
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class AttributeMarkData : TBase
{
  /// <summary>
  /// Both doubles default to 0 when their field is absent from the input.
  /// </summary>
  public double attr_value_ratio = 0;
  public double attr_value_discount = 0;

  public AttributeMarkData() {
  }

  /// <summary>
  /// Takes id 1 as the ratio and id 2 as the discount, each only when its wire type is Double.
  /// Anything else is skipped by its type.
  /// </summary>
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
          if (field.Type == TType.Double) {
            attr_value_ratio = iprot.ReadDouble();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Double) {
            attr_value_discount = iprot.ReadDouble();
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
    TStruct struc = new TStruct("AttributeMarkData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // Both values are always written, so a reader receives explicit numbers even when they are 0.
    field.Name = "attr_value_ratio";
    field.Type = TType.Double;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(attr_value_ratio);
    oprot.WriteFieldEnd();
    field.Name = "attr_value_discount";
    field.Type = TType.Double;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(attr_value_discount);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
