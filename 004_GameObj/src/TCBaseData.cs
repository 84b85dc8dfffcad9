// Thrift-generated form, written from its callers: base of every task condition
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Shared first half of each condition type below. A subclass reads and writes this whole struct,
/// stop marker included, before its own struct. On the wire type_ therefore always travels as a
/// separate leading struct.
/// </summary>
public class TCBaseData : TBase
{
  /// <summary>
  /// Stays at 0 when field 1 is missing from the stream.
  /// </summary>
  public sbyte type_ = 0;

  public TCBaseData() {
  }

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
          // A wrong wire type is skipped, not converted. For example, field 1 sent as I32 is
          // passed over and type_ keeps its previous value.
          if (field.Type == TType.Byte) {
            type_ = iprot.ReadByte();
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
    TStruct struc = new TStruct("TCBaseData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "type_";
    field.Type = TType.Byte;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(type_);
    oprot.WriteFieldEnd();
    // The stop marker closes the base struct here, so a subclass has to open a second struct for
    // its own fields.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
