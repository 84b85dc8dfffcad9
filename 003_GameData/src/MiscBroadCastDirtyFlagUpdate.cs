// Thrift-generated form, written from its callers: a dirty flag update
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Carries one signed-byte flag type, which Clone, Read and Write all treat as a plain scalar.
/// </summary>
public class MiscBroadCastDirtyFlagUpdate : TBase
{
  public sbyte dirty_flag_type_ = 0;

  public MiscBroadCastDirtyFlagUpdate() {
  }

  public MiscBroadCastDirtyFlagUpdate(MiscBroadCastDirtyFlagUpdate src) {
    Clone(src);
  }

  public void Clone(MiscBroadCastDirtyFlagUpdate src) {
    this.dirty_flag_type_ = src.dirty_flag_type_;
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
          if (field.Type == TType.Byte) {
            // Accepted only as a Thrift byte under id 1; anything else is skipped, and the
            // previous value stays.
            dirty_flag_type_ = iprot.ReadByte();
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
    TStruct struc = new TStruct("MiscBroadCastDirtyFlagUpdate");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "dirty_flag_type_";
    field.Type = TType.Byte;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    // Always written: flag 3 becomes byte field id 1 with value 3, then Stop.
    oprot.WriteByte(dirty_flag_type_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MiscBroadCastDirtyFlagUpdate(");
    __sb.Append("dirty_flag_type_: ");
    // Appended as a number.
    __sb.Append(dirty_flag_type_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
