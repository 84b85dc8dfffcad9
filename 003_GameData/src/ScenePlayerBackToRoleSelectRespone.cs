// Thrift-generated form, written from its callers: back to role select
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Holds a result code and a scene id as i32 Thrift fields 1 and 2.
/// </summary>
public class ScenePlayerBackToRoleSelectRespone : TBase
{
  public int result_ = 0;
  public int scene_id_ = 0;

  public ScenePlayerBackToRoleSelectRespone() {
  }

  public ScenePlayerBackToRoleSelectRespone(ScenePlayerBackToRoleSelectRespone src) {
    Clone(src);
  }

  /// <summary>
  /// Copies both value fields, so the copy is complete.
  /// </summary>
  public void Clone(ScenePlayerBackToRoleSelectRespone src) {
    this.result_ = src.result_;
    this.scene_id_ = src.scene_id_;
  }

  /// <summary>
  /// Read does not reset fields first. Reusing an instance for a second message leaves old values
  /// in any field the new message omits.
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
      // Matching is by id and then by type. A field 2 that arrives as, say, an i64 is skipped
      // whole by TProtocolUtil.Skip, and scene_id_ keeps its prior value. This keeps the stream
      // aligned for the next field.
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I32) {
            result_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            scene_id_ = iprot.ReadI32();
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
  /// Writes fields 1 and 2 in id order, then Stop. A reader built like Read accepts them in any
  /// order, but ids and types must not change.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("ScenePlayerBackToRoleSelectRespone");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "result_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(result_);
    oprot.WriteFieldEnd();
    field.Name = "scene_id_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(scene_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Produces, e.g., "ScenePlayerBackToRoleSelectRespone(result_: 0,scene_id_: 12)" for logging.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("ScenePlayerBackToRoleSelectRespone(");
    __sb.Append("result_: ");
    __sb.Append(result_);
    __sb.Append(",scene_id_: ");
    __sb.Append(scene_id_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
