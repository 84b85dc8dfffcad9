// Thrift-generated form, written from its callers: one effect to preload, with its count
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Holds three fields: 1 is the name (string), 2 the count (i32), and 3 the type (i32 cast to
/// EffectType). Read overwrites only the fields that arrive with the expected type, so a missing
/// field keeps its current value.
/// </summary>
public class CountedEffectCacheInfo : TBase
{
  public string name_ = "";
  public int count_ = 0;
  public EffectType type_ = 0;

  public CountedEffectCacheInfo() {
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
          if (field.Type == TType.String) {
            name_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            count_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            // The cast accepts any i32, including numbers that EffectType has no member for.
            type_ = (EffectType)iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field IDs other than 1 to 3 are skipped with their content.
        default:
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("CountedEffectCacheInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null name is left out, while count and type are written every time.
    if (name_ != null) {
      field.Name = "name_";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(name_);
      oprot.WriteFieldEnd();
    }
    field.Name = "count_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(count_);
    oprot.WriteFieldEnd();
    field.Name = "type_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    // The type is written back as its int value, the inverse of the cast in Read.
    oprot.WriteI32((int)type_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
