// Thrift-generated form, written from its callers: reach a level
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// The base struct holding type_ comes first, then a second struct whose only member is level_ as
/// I16 field 1.
/// </summary>
public class TCLevelUpData : TCBaseData
{
  /// <summary>
  /// Stays 0 when the field is absent or arrives with a wire type other than I16.
  /// </summary>
  public short level_ = 0;

  public TCLevelUpData() {
  }

  public override void Read(TProtocol iprot) {
    // Reads the base struct to its stop marker first, so that the second struct starts exactly
    // where this loop begins.
    base.Read(iprot);
    TField field;
    iprot.ReadStructBegin();
    while (true) {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      switch (field.ID) {
        case 1:
          // An I32 arriving here is skipped, not narrowed to a short, and level_ keeps its old
          // value.
          if (field.Type == TType.I16) {
            level_ = iprot.ReadI16();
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

  public override void Write(TProtocol oprot) {
    // This order, base struct first, must match Read.
    base.Write(oprot);
    TStruct struc = new TStruct("TCLevelUpData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "level_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(level_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
