// Thrift-generated form, written from its callers: a bonus tier: its value, given for this many purchases
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class RechargeLimitReward : TBase
{
  /// <summary>
  /// time_ and vaule_ are 16-bit signed values, -32768 to 32767, both defaulting to 0.
  /// </summary>
  public short time_ = 0;
  public short vaule_ = 0;

  public RechargeLimitReward() {
  }

  /// <summary>
  /// Reads ID 1 into time_ and ID 2 into vaule_, each only when its wire type is I16; any other
  /// field is skipped by type.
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
          if (field.Type == TType.I16) {
            time_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I16) {
            // A missing field 2 leaves vaule_ at its earlier value, 0 on a fresh object.
            vaule_ = iprot.ReadI16();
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
  /// Both shorts are always written, time_ under ID 1 and then vaule_ under ID 2, so the written
  /// struct always holds both fields.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("RechargeLimitReward");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "time_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(time_);
    oprot.WriteFieldEnd();
    field.Name = "vaule_";
    field.Type = TType.I16;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(vaule_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
