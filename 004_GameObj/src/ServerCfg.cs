// Thrift-generated form, written from its callers: server list table
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Has no fields of its own, so it round-trips as an empty struct: Read discards whatever fields
/// arrive and Write writes only the Stop marker.
/// </summary>
public class ServerCfg : TBase
{

  public ServerCfg() {
  }

  public virtual void Read(TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true) {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      // Skipping each field by its type moves the reader past the whole value, nested values
      // included, until the Stop marker ends the loop.
      switch (field.ID) {
        default:
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("ServerCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
