// Thrift-generated form, written from its callers: a counted task condition
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class TCCountCommonData : TCBaseData
{
  public int count_ = 0;

  public TCCountCommonData() {
  }

  public override void Read(TProtocol iprot) {
    // The base struct is consumed in full, up to its own stop marker, before this method opens a
    // second struct. The order must match Write.
    base.Read(iprot);
    TField field;
    iprot.ReadStructBegin();
    while (true) {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      switch (field.ID) {
        // Field IDs start again at 1 in this second struct, so this field 1 is count_ and does not
        // collide with type_.
        case 1:
          if (field.Type == TType.I32) {
            count_ = iprot.ReadI32();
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
    // The base struct must be written first. If Write and Read disagreed on the order, both fields
    // would be lost: Read would meet an I32 where it expects a Byte and skip it, then meet the
    // Byte where it expects an I32 and skip that too.
    base.Write(oprot);
    TStruct struc = new TStruct("TCCountCommonData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "count_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(count_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
