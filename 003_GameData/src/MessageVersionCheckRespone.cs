// Thrift-generated form, written from its callers: message version check result
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Holds a single 32-bit result code. Clone, Read and Write each handle just that one scalar, so
/// copies never share state.
/// </summary>
public class MessageVersionCheckRespone : TBase
{
  public int result_ = 0;

  public MessageVersionCheckRespone() {
  }

  public MessageVersionCheckRespone(MessageVersionCheckRespone src) {
    Clone(src);
  }

  public void Clone(MessageVersionCheckRespone src) {
    this.result_ = src.result_;
  }

  /// <summary>
  /// Consumes fields until Stop, and result_ is replaced only by an i32 under id 1. A reply that
  /// carries extra fields still reads, because those fields are skipped.
  /// </summary>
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
          if (field.Type == TType.I32) {
            result_ = iprot.ReadI32();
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
    TStruct struc = new TStruct("MessageVersionCheckRespone");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "result_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    // Written unconditionally: a result of 3 yields a field header (i32, id 1), the value 3, then
    // Stop.
    oprot.WriteI32(result_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MessageVersionCheckRespone(");
    __sb.Append("result_: ");
    __sb.Append(result_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
