// Thrift-generated form, written from its callers: how many were bought
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Holds one 16-bit count under field ID 1, written every time.
/// </summary>
public class PurchaseLimitData : TBase
{
  /// <summary>
  /// A short, so the count spans -32768 to 32767; a larger value cannot be stored here.
  /// </summary>
  public short num_ = 0;

  public PurchaseLimitData() {
  }

  public PurchaseLimitData(PurchaseLimitData src) {
    Clone(src);
  }

  public void Clone(PurchaseLimitData src) {
    this.num_ = src.num_;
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
        case 1:
          // Any other wire type for field 1 is skipped, leaving num_ as it was, e.g. 0 on a new
          // object.
          if (field.Type == TType.I16) {
            num_ = iprot.ReadI16();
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
    TStruct struc = new TStruct("PurchaseLimitData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "num_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(num_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("PurchaseLimitData(");
    __sb.Append("num_: ");
    __sb.Append(num_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
