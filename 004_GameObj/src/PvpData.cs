// Thrift-generated form, written from its callers: one PvP mode's entry cost
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class PvpData : TBase
{
  /// <summary>
  /// Single int under ID 1; a message lacking it, or carrying a non-I32 value under that ID, leaves
  /// 0 on a fresh object.
  /// </summary>
  public int cost_ = 0;

  public PvpData() {
  }

  /// <summary>
  /// Reads field 1 when it is an I32 and skips everything else by type until Stop.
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
          if (field.Type == TType.I32) {
            cost_ = iprot.ReadI32();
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
    TStruct struc = new TStruct("PvpData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // cost_ is written even when 0, so every written PvpData carries field 1.
    field.Name = "cost_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(cost_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
