// Thrift-generated form, written from its callers: back to role select
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Carries a scene id and a player id as Thrift fields 1 and 2. Read and Write must keep those ids
/// and types in step with the peer that decodes them.
/// </summary>
public class ScenePlayerBackToRoleSelectRequest : TBase
{
  /// <summary>
  /// Field 1, sent as i32; it stays 0 unless it is set or read.
  /// </summary>
  public int scene_id_ = 0;
  public long player_id_ = 0;

  public ScenePlayerBackToRoleSelectRequest() {
  }

  public ScenePlayerBackToRoleSelectRequest(ScenePlayerBackToRoleSelectRequest src) {
    Clone(src);
  }

  /// <summary>
  /// Copies both value fields. With only primitives, the copy shares no state with src.
  /// </summary>
  public void Clone(ScenePlayerBackToRoleSelectRequest src) {
    this.scene_id_ = src.scene_id_;
    this.player_id_ = src.player_id_;
  }

  public virtual void Read(TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      // Fields arrive in any order until a Stop marker. An unknown id, or a known id whose type
      // doesn't match, is skipped. A field absent from the input keeps the value it had before
      // Read, not 0.
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I32) {
            scene_id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I64) {
            player_id_ = iprot.ReadI64();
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
    TStruct struc = new TStruct("ScenePlayerBackToRoleSelectRequest");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "scene_id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(scene_id_);
    oprot.WriteFieldEnd();
    field.Name = "player_id_";
    field.Type = TType.I64;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(player_id_);
    oprot.WriteFieldEnd();
    // The Stop marker ends the struct for the reader's loop. Both fields are always written, even
    // when 0.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("ScenePlayerBackToRoleSelectRequest(");
    __sb.Append("scene_id_: ");
    __sb.Append(scene_id_);
    __sb.Append(",player_id_: ");
    __sb.Append(player_id_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
