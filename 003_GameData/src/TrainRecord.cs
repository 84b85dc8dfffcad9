/*
 * Holds two short point counts and converts them to and from Thrift as field 1 (ordinary_point_)
 * and field 2 (strengthen_point_), both i16. ServantItemData stores these as values of its
 * train_record_ map keyed by a byte, creating one per entry and filling it through Read or Clone.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public class TrainRecord : TBase, TAbstractBase
{
  public short ordinary_point_ = 0;
  public short strengthen_point_ = 0;

  public TrainRecord() {
  }

  // Clone content from one to another
  public TrainRecord(TrainRecord src)
  {
    // Delegates to Clone, which copies both shorts; src must not be null.
    Clone(src);
  }

  // Clone content from one to another
  public void Clone(TrainRecord src)
  {
    this.ordinary_point_ = src.ordinary_point_;
    this.strengthen_point_ = src.strengthen_point_;
  }

  public virtual void Read (TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      // A missing field keeps its current value, which is 0 for a new record. For example, a
      // stream holding only field 2 yields ordinary_point_ 0.
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I16) {
            ordinary_point_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I16) {
            strengthen_point_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          // Unknown IDs are skipped by type, so records with additional fields still read.
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("TrainRecord");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
      field.Name = "ordinary_point_";
      field.Type = TType.I16;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(ordinary_point_);
      oprot.WriteFieldEnd();
      field.Name = "strengthen_point_";
      field.Type = TType.I16;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(strengthen_point_);
      oprot.WriteFieldEnd();
    // Stop ends this nested struct, which lets the enclosing map loop in ServantItemData.Read move
    // on to the next key.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("TrainRecord(");
    __sb.Append("ordinary_point_: ");
    __sb.Append(ordinary_point_);
    __sb.Append(",strengthen_point_: ");
    __sb.Append(strengthen_point_);
    __sb.Append(")");
    return __sb.ToString();
  }
}
