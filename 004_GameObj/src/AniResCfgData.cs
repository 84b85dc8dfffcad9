// Thrift-generated form, written from its callers: one animation resource
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class AniResCfgData : TBase
{
  /// <summary>
  /// The path defaults to the empty string.
  /// </summary>
  public string ani_path_ = "";
  public int ani_type_ = 0;

  public AniResCfgData() {
  }

  /// <summary>
  /// Takes the path from id 1 only when it is a String, and the type from id 2 only when it is I32.
  /// Any other field is skipped by its type, so the defaults stay.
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
          if (field.Type == TType.String) {
            ani_path_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            ani_type_ = iprot.ReadI32();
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
    TStruct struc = new TStruct("AniResCfgData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // The path is left out when it is null, and a reader then keeps the empty string.
    if (ani_path_ != null) {
      field.Name = "ani_path_";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(ani_path_);
      oprot.WriteFieldEnd();
    }
    // ani_type_ is always written, even when it is 0.
    field.Name = "ani_type_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(ani_type_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
