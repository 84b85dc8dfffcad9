// Thrift-generated form, written from its callers: move to a place
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// The base struct holding type_ comes first. A second struct then carries pos_no_ (Byte, field 1),
/// pos_ as a nested Coodinate2D struct (field 2) and distance_ (I32, field 3).
/// </summary>
public class TCMoveToPosData : TCBaseData
{
  /// <summary>
  /// A signed byte read with ReadByte, so its range is -128 to 127.
  /// </summary>
  public sbyte pos_no_ = 0;
  /// <summary>
  /// Starts as a fresh instance rather than null, so Write emits field 2 even if the stream never
  /// carried it.
  /// </summary>
  public Coodinate2D pos_ = new Coodinate2D();
  public int distance_ = 0;

  public TCMoveToPosData() {
  }

  public override void Read(TProtocol iprot) {
    // The base struct is consumed first; the three fields below belong to the second struct.
    base.Read(iprot);
    TField field;
    iprot.ReadStructBegin();
    while (true) {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      switch (field.ID) {
        case 1:
          if (field.Type == TType.Byte) {
            pos_no_ = iprot.ReadByte();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Struct) {
            // A new Coodinate2D replaces the old one before the nested read, so values from a
            // previous Read on this object do not carry over.
            pos_ = new Coodinate2D();
            pos_.Read(iprot);
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            distance_ = iprot.ReadI32();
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

  public override void Write(TProtocol oprot) {
    base.Write(oprot);
    TStruct struc = new TStruct("TCMoveToPosData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "pos_no_";
    field.Type = TType.Byte;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(pos_no_);
    oprot.WriteFieldEnd();
    // Only pos_ can be null here. If a caller sets it to null, field 2 is omitted, and a later
    // Read leaves the reader's own pos_ as it was.
    if (pos_ != null) {
      field.Name = "pos_";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      pos_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    // Written after pos_ whether or not pos_ was present. Read matches by ID, so a missing field 2
    // does not shift distance_.
    field.Name = "distance_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(distance_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
