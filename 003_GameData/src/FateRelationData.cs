/*
 * Holds a two-field record, a signed byte type_ and a bool is_activating_, and moves it to and
 * from a Thrift protocol. Read and Write agree on field IDs 1 and 2 and their wire types, Clone
 * copies both values, and ServantItemData keeps these records in its fate_relation_ map keyed by a
 * short.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public class FateRelationData : TBase, TAbstractBase
{
  public sbyte type_ = 0;
  public bool is_activating_ = false;

  public FateRelationData() {
  }

  // Clone content from one to another
  public FateRelationData(FateRelationData src)
  {
    // Copies src field by field through Clone; a null src throws NullReferenceException there.
    Clone(src);
  }

  // Clone content from one to another
  public void Clone(FateRelationData src)
  {
    this.type_ = src.type_;
    this.is_activating_ = src.is_activating_;
  }

  public virtual void Read (TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      // Fields are read until the Stop marker that Write ends with; a field missing from the
      // stream keeps its current value, which is 0 or false for a new object.
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          // An ID that matches but arrives with the wrong wire type is skipped, not converted, so
          // the old value stays.
          if (field.Type == TType.Byte) {
            type_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Bool) {
            is_activating_ = iprot.ReadBool();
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
    TStruct struc = new TStruct("FateRelationData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
      field.Name = "type_";
      field.Type = TType.Byte;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteByte(type_);
      oprot.WriteFieldEnd();
      field.Name = "is_activating_";
      field.Type = TType.Bool;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(is_activating_);
      oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("FateRelationData(");
    __sb.Append("type_: ");
    __sb.Append(type_);
    __sb.Append(",is_activating_: ");
    __sb.Append(is_activating_);
    __sb.Append(")");
    return __sb.ToString();
  }
}
