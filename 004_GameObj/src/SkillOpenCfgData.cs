// Thrift-generated form, written from its callers: one skill operation
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Carries one short, train_scene_no_, as field ID 1 of Thrift type I16, and both Read and Write
/// use that type.
/// </summary>
public class SkillOpenCfgData : TBase
{
  public short train_scene_no_ = 0;

  public SkillOpenCfgData() {
  }

  /// <summary>
  /// Only an I16 header with ID 1 sets train_scene_no_; the same number sent as I32 is skipped,
  /// leaving 0 or the previous value.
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
          if (field.Type == TType.I16) {
            train_scene_no_ = iprot.ReadI16();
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
  /// The value is always written, zero included, so a reader never keeps a stale train_scene_no_.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("SkillOpenCfgData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "train_scene_no_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(train_scene_no_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
