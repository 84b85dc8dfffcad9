/*
 * An empty message. Read consumes a struct and skips every field in it, Write sends a struct
 * holding only the stop marker, and Clone copies nothing, so two instances never differ.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using CoreSystem.Basis;

public class MiscLearnedTalentChange : TBase
{
  public MiscLearnedTalentChange() {
  }

  public MiscLearnedTalentChange(MiscLearnedTalentChange src) {
    Clone(src);
  }

  public void Clone(MiscLearnedTalentChange src) {
  }

  public virtual void Read(TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      switch (field.ID)
      {
        // Every field ID lands here. The Begin and End calls around this loop must still pair up,
        // because protocols such as the compact one keep per-struct state between them.
        default:
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("MiscLearnedTalentChange");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MiscLearnedTalentChange(");
    __sb.Append(")");
    return __sb.ToString();
  }

}
