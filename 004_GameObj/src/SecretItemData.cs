// Thrift-generated form, written from its callers: one secret shop item
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Carries one commodity_id_ value as field ID 1 of Thrift type I32; Read and Write use that same
/// ID and type.
/// </summary>
public class SecretItemData : TBase
{
  public int commodity_id_ = 0;

  public SecretItemData() {
  }

  /// <summary>
  /// Reads field headers until the Stop marker and takes a field only when its ID is 1 and its type
  /// is I32. Anything else is skipped, so a missing or mistyped field leaves commodity_id_ at its
  /// earlier value, which is 0 on a new instance.
  /// </summary>
  public virtual void Read(TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true) {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      switch (field.ID) {
        case 1:
          if (field.Type == TType.I32) {
            commodity_id_ = iprot.ReadI32();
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
    TStruct struc = new TStruct("SecretItemData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "commodity_id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(commodity_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
