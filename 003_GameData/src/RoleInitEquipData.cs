// Thrift-generated form, written from its callers: an equipment a role starts with
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class RoleInitEquipData : TBase
{
  /// <summary>
  /// Written as field 1 with type I32. A reader that finds no field 1 keeps this default of 0.
  /// </summary>
  public int class_id_ = 0;

  public RoleInitEquipData() {
  }

  /// <summary>
  /// Copy constructor. Clone copies the single int, so the copy shares nothing with src. A null src
  /// throws when Clone reads its field.
  /// </summary>
  public RoleInitEquipData(RoleInitEquipData src) {
    Clone(src);
  }

  public void Clone(RoleInitEquipData src) {
    this.class_id_ = src.class_id_;
  }

  /// <summary>
  /// Reads field headers until the Stop marker. Field 1 with type I32 fills class_id_. Field 1 with
  /// any other type, and every other ID, is skipped, so input carrying extra fields still reads.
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
            class_id_ = iprot.ReadI32();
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
  /// Always writes field 1 and then the Stop marker, which is the ID, type and terminator that Read
  /// expects.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("RoleInitEquipData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "class_id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(class_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("RoleInitEquipData(");
    __sb.Append("class_id_: ");
    __sb.Append(class_id_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
