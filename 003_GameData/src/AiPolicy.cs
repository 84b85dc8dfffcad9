// Thrift-generated form, written from its callers: an AI policy
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class AiPolicy : TBase
{
  /// <summary>
  /// Sent as a 32-bit field with ID 1. Zero is both the default and the value a reader keeps when
  /// field 1 is missing or has a type other than I32.
  /// </summary>
  public int entry_policy_item_id_ = 0;

  public AiPolicy() {
  }

  public AiPolicy(AiPolicy src) {
    Clone(src);
  }

  public void Clone(AiPolicy src) {
    this.entry_policy_item_id_ = src.entry_policy_item_id_;
  }

  /// <summary>
  /// Loops over fields until the stop marker. Unknown IDs are skipped, so input that carries extra
  /// fields still reads, and ReadFieldEnd closes each field whether it was used or skipped.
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
            entry_policy_item_id_ = iprot.ReadI32();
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

  /// <summary>
  /// Always writes field 1, even when it is 0, followed by the stop marker that ends Read's loop.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("AiPolicy");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "entry_policy_item_id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(entry_policy_item_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("AiPolicy(");
    __sb.Append("entry_policy_item_id_: ");
    __sb.Append(entry_policy_item_id_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
