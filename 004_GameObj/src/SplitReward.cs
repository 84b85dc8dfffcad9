// Thrift-generated form, written from its callers: soul given for splitting one kind and quality
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// A three-field record: type_ and quality_ as Byte (IDs 1 and 2) and soul_ as I32 (ID 3). Read and
/// Write agree on these IDs and types.
/// </summary>
public class SplitReward : TBase
{
  public sbyte type_ = 0;
  public sbyte quality_ = 0;
  public int soul_ = 0;

  public SplitReward() {
  }

  /// <summary>
  /// Reads until Stop, matching each header by ID and type. For example, a stream holding only
  /// field 3 as I32 value 50 sets soul_ to 50 and leaves type_ and quality_ as they were.
  /// </summary>
  public virtual void Read(TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true) {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      // IDs 1 and 2 both go through ReadByte into sbyte, so values above 127 cannot be held.
      switch (field.ID) {
        case 1:
          if (field.Type == TType.Byte) {
            type_ = iprot.ReadByte();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Byte) {
            quality_ = iprot.ReadByte();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            soul_ = iprot.ReadI32();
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
  /// All three fields are written in ID order even when zero, then Stop, so a reader of this output
  /// always overwrites all three.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("SplitReward");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "type_";
    field.Type = TType.Byte;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(type_);
    oprot.WriteFieldEnd();
    field.Name = "quality_";
    field.Type = TType.Byte;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(quality_);
    oprot.WriteFieldEnd();
    field.Name = "soul_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(soul_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
