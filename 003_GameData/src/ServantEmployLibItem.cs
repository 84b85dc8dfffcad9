/*
 * Holds one pair of a servant ID and an integer weight as a Thrift struct. Read accepts ID 1 only
 * as I16 and ID 2 only as I32 and skips anything else; fields missing from the input keep their
 * current values. Write emits the same IDs so the pair round-trips, and Clone copies both values
 * from another instance.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public class ServantEmployLibItem : TBase
{
  public short servant_id_ = 0;
  public int weight_ = 0;

  public ServantEmployLibItem()
  {
  }

  public ServantEmployLibItem(ServantEmployLibItem src)
  {
    Clone(src);
  }

  /// <summary>
  /// Both fields are value types, so this assignment is a full copy; src must be non-null.
  /// </summary>
  public void Clone(ServantEmployLibItem src)
  {
    this.servant_id_ = src.servant_id_;
    this.weight_ = src.weight_;
  }

  public virtual void Read(TProtocol iprot)
  {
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
        case 1:
          if (field.Type == TType.I16) {
            servant_id_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            weight_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Skip consumes unknown fields, so input with extra fields still parses.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("ServantEmployLibItem");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "servant_id_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(servant_id_);
    oprot.WriteFieldEnd();
    field.Name = "weight_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(weight_);
    oprot.WriteFieldEnd();
    // The Stop marker ends the reader's field loop.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("ServantEmployLibItem(");
    __sb.Append("servant_id_: ");
    __sb.Append(servant_id_);
    __sb.Append(",weight_: ");
    __sb.Append(weight_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
