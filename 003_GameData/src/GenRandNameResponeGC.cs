/*
 * Holds a random name as a Thrift struct with one string field, id 1. Write sends the name and
 * Read fills it back from a protocol stream, stopping at the field Stop marker. Clone and the copy
 * constructor copy the name reference, which is enough because strings cannot change.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using CoreSystem.Basis;

public class GenRandNameResponeGC : TBase
{
  public string rand_name = "";

  public GenRandNameResponeGC() {
  }

  public GenRandNameResponeGC(GenRandNameResponeGC src) {
    Clone(src);
  }

  public void Clone(GenRandNameResponeGC src) {
    this.rand_name = src.rand_name;
  }

  public virtual void Read(TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      // A field 1 that is not a String is skipped, and so is any unknown id; in both cases
      // rand_name keeps its initial value on a new instance.
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.String) {
            rand_name = iprot.ReadString();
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
    TStruct struc = new TStruct("GenRandNameResponeGC");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null name is left out entirely. The reader then keeps its own initial value rather than
    // getting null.
    if (rand_name != null) {
      field.Name = "rand_name";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(rand_name);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("GenRandNameResponeGC(");
    __sb.Append("rand_name: ");
    __sb.Append(rand_name);
    __sb.Append(")");
    return __sb.ToString();
  }

}
