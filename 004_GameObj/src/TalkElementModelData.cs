// Thrift-generated form, written from its callers: talk model
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Talk element carrying a path_ string after the base data. The base class reads and writes its
/// part first, then this class handles its own struct.
/// </summary>
public class TalkElementModelData : TalkElementBaseData
{
  public string path_ = "";

  public TalkElementModelData() {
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
          // If field 1 has another type, it is skipped and path_ keeps its value ("" on a new
          // object).
          if (field.Type == TType.String) {
            path_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown IDs are skipped so that data with extra fields still reads.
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
    TStruct struc = new TStruct("TalkElementModelData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null path_ leaves out field 1 entirely. A reader keeps its own path_, so null does not
    // survive a round trip.
    if (path_ != null) {
      field.Name = "path_";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(path_);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
