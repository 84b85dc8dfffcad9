// Thrift-generated form, written from its callers: a buff on a creature: its class id, who added it and its layer count
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class BuffData : TBase
{
  /// <summary>
  /// The buff class id travels as I16.
  /// </summary>
  public short class_id_ = 0;
  /// <summary>
  /// adder_ starts as an empty BaseObjectInfo, so it is not null even when field 2 never arrives.
  /// </summary>
  public BaseObjectInfo adder_ = new BaseObjectInfo();
  public int layer_count_ = 0;

  public BuffData() {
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
          if (field.Type == TType.I16) {
            class_id_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Struct) {
            // A new object is created before reading, so values from earlier content do not carry
            // over into this one.
            adder_ = new BaseObjectInfo();
            adder_.Read(iprot);
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            layer_count_ = iprot.ReadI32();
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
    TStruct struc = new TStruct("BuffData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "class_id_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(class_id_);
    oprot.WriteFieldEnd();
    // adder_ is left out when it is null. A reader then keeps its own default empty
    // BaseObjectInfo.
    if (adder_ != null) {
      field.Name = "adder_";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      adder_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    // layer_count_ is always written, even when it is 0.
    field.Name = "layer_count_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(layer_count_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
