// Thrift-generated form, written from its callers: attributes of one job
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class JobAttrCfgData : TBase
{
  /// <summary>
  /// Defaults to 0, which is also what Read leaves when field 1 is missing or is not a Double.
  /// </summary>
  public double floating_atk_ = 0;

  public JobAttrCfgData() {
  }

  /// <summary>
  /// Reads only field 1, as a double; every other field is skipped, so extra fields in the input
  /// are dropped and not written back by Write.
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
            floating_atk_ = iprot.ReadDouble();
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
    TStruct struc = new TStruct("JobAttrCfgData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "floating_atk_";
    field.Type = TType.Double;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    // The value is always written, even at 0, and is followed by the Stop marker that ends the
    // reader's loop.
    oprot.WriteDouble(floating_atk_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
