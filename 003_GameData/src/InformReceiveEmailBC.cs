// Thrift-generated form, written from its callers: tells that a common email arrived
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Carries a single common email id as Thrift field 1, type I64, and peers match it by that id and
/// type.
/// </summary>
public class InformReceiveEmailBC : TBase
{
  public long common_email_id_ = 0;

  public InformReceiveEmailBC() {
  }

  public InformReceiveEmailBC(InformReceiveEmailBC src) {
    Clone(src);
  }

  /// <summary>
  /// Copying the one long field makes a full copy.
  /// </summary>
  public void Clone(InformReceiveEmailBC src) {
    this.common_email_id_ = src.common_email_id_;
  }

  public virtual void Read(TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      // Reads until Stop. A field 1 of another type, or any other id, is skipped, so
      // common_email_id_ keeps its current value, which is 0 on a new instance.
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I64) {
            common_email_id_ = iprot.ReadI64();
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
    TStruct struc = new TStruct("InformReceiveEmailBC");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "common_email_id_";
    field.Type = TType.I64;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    // Always written, since a long cannot be null; an id of 0 goes out like any other.
    oprot.WriteI64(common_email_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("InformReceiveEmailBC(");
    __sb.Append("common_email_id_: ");
    // For an id of 5, the result reads InformReceiveEmailBC(common_email_id_: 5).
    __sb.Append(common_email_id_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
