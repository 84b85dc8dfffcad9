// Thrift-generated form, written from its callers: talk npc
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Talk element carrying a 16-bit class_id_ after the base data. Its field layout matches
/// TalkElementItemData; only the struct name passed to WriteStructBegin differs.
/// </summary>
public class TalkElementNpcData : TalkElementBaseData
{
  public short class_id_ = 0;

  public TalkElementNpcData() {
  }

  public override void Read(TProtocol iprot) {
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
          // If field 1 has a type other than I16, it is skipped and class_id_ stays at its current
          // value (0 on a new object).
          if (field.Type == TType.I16) {
            class_id_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown field IDs are skipped so that extra fields do not break loading.
        default:
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public override void Write(TProtocol oprot) {
    base.Write(oprot);
    TStruct struc = new TStruct("TalkElementNpcData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // Field 1 is always written because a short has no null state.
    field.Name = "class_id_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(class_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
