/*
 * Stores recruit state (a byte counter, a 64-bit time value, a byte specific_recruit_ and a
 * first-recruit bool) and serializes it with Thrift using field IDs 5 through 8. Read, Write and
 * Clone each handle the same four fields. is_first_recruit_ is the only field whose default is not
 * zero or false.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public class ServantRecruit : TBase, TAbstractBase
{
  public sbyte recruit_leftcount_ = 0;
  public long recruit_time_ = 0L;
  public sbyte specific_recruit_ = 0;
  /// <summary>
  /// Defaults to true, so a new object read from a stream without field 8 reports true.
  /// </summary>
  public bool is_first_recruit_ = true;

  public ServantRecruit() {
    this.is_first_recruit_ = true;
  }

  // Clone content from one to another
  public ServantRecruit(ServantRecruit src)
  {
    // Copies all four fields via Clone; a null src throws NullReferenceException.
    Clone(src);
  }

  // Clone content from one to another
  public void Clone(ServantRecruit src)
  {
    this.recruit_leftcount_ = src.recruit_leftcount_;
    this.recruit_time_ = src.recruit_time_;
    this.specific_recruit_ = src.specific_recruit_;
    this.is_first_recruit_ = src.is_first_recruit_;
  }

  public virtual void Read (TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      // Only IDs 5 to 8 are handled; IDs 1 to 4 and any others fall to the default case and are
      // skipped. Write's IDs must stay in this set for values to round-trip.
      switch (field.ID)
      {
        case 5:
          if (field.Type == TType.Byte) {
            // The byte is signed, so a count above 127 cannot be represented.
            recruit_leftcount_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.I64) {
            recruit_time_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.Byte) {
            specific_recruit_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.Bool) {
            // A matching ID with a non-bool wire type is skipped and leaves the current value,
            // which is true for a new object.
            is_first_recruit_ = iprot.ReadBool();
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
    TStruct struc = new TStruct("ServantRecruit");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
      field.Name = "recruit_leftcount_";
      field.Type = TType.Byte;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteByte(recruit_leftcount_);
      oprot.WriteFieldEnd();
      field.Name = "recruit_time_";
      field.Type = TType.I64;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(recruit_time_);
      oprot.WriteFieldEnd();
      field.Name = "specific_recruit_";
      field.Type = TType.Byte;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteByte(specific_recruit_);
      oprot.WriteFieldEnd();
      field.Name = "is_first_recruit_";
      field.Type = TType.Bool;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteBool(is_first_recruit_);
      oprot.WriteFieldEnd();
    // All four fields are written unconditionally, then Stop closes the struct so a reader's loop
    // ends here.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("ServantRecruit(");
    __sb.Append("recruit_leftcount_: ");
    __sb.Append(recruit_leftcount_);
    __sb.Append(",recruit_time_: ");
    __sb.Append(recruit_time_);
    __sb.Append(",specific_recruit_: ");
    __sb.Append(specific_recruit_);
    __sb.Append(",is_first_recruit_: ");
    __sb.Append(is_first_recruit_);
    __sb.Append(")");
    return __sb.ToString();
  }
}
