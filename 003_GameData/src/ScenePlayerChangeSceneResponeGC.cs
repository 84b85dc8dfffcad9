// Thrift-generated form, written from its callers: scene change
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Carries a result code, the current scene id and scene type, and a nested SceneFullPlayerInfo as
/// Thrift fields 1 to 4.
/// </summary>
public class ScenePlayerChangeSceneResponeGC : TBase
{
  public int result_ = 0;
  public int now_scene_id_ = 0;
  /// <summary>
  /// An sbyte, written as a Thrift byte, so it holds -128 to 127.
  /// </summary>
  public sbyte now_scene_type_ = 0;
  /// <summary>
  /// Starts as an empty instance, so Write sends field 4 by default. Set it to null to leave field
  /// 4 off the wire.
  /// </summary>
  public SceneFullPlayerInfo scene_player_info_ = new SceneFullPlayerInfo();

  public ScenePlayerChangeSceneResponeGC() {
  }

  public ScenePlayerChangeSceneResponeGC(ScenePlayerChangeSceneResponeGC src) {
    Clone(src);
  }

  /// <summary>
  /// Overwrites all four fields of this instance from src.
  /// </summary>
  public void Clone(ScenePlayerChangeSceneResponeGC src) {
    this.result_ = src.result_;
    this.now_scene_id_ = src.now_scene_id_;
    this.now_scene_type_ = src.now_scene_type_;
    // Builds a new SceneFullPlayerInfo from the source's through its copying constructor rather
    // than sharing the reference. A null source stays null.
    this.scene_player_info_ = src.scene_player_info_ == null ? null : new SceneFullPlayerInfo(src.scene_player_info_);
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
          if (field.Type == TType.I32) {
            result_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            now_scene_id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          // Field 3 must arrive as a Thrift byte. ReadByte yields an sbyte that fits
          // now_scene_type_ directly.
          if (field.Type == TType.Byte) {
            now_scene_type_ = iprot.ReadByte();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Struct) {
            // A fresh instance is made before reading, so this Read does not change a previous
            // scene_player_info_ object held by other code.
            scene_player_info_ = new SceneFullPlayerInfo();
            scene_player_info_.Read(iprot);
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
    TStruct struc = new TStruct("ScenePlayerChangeSceneResponeGC");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "result_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(result_);
    oprot.WriteFieldEnd();
    field.Name = "now_scene_id_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(now_scene_id_);
    oprot.WriteFieldEnd();
    field.Name = "now_scene_type_";
    field.Type = TType.Byte;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(now_scene_type_);
    oprot.WriteFieldEnd();
    // Only the nested struct is optional here. Fields 1 to 3 are always written, even as 0.
    if (scene_player_info_ != null) {
      field.Name = "scene_player_info_";
      field.Type = TType.Struct;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      scene_player_info_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("ScenePlayerChangeSceneResponeGC(");
    __sb.Append("result_: ");
    __sb.Append(result_);
    __sb.Append(",now_scene_id_: ");
    __sb.Append(now_scene_id_);
    __sb.Append(",now_scene_type_: ");
    __sb.Append(now_scene_type_);
    __sb.Append(",scene_player_info_: ");
    // The cast routes to Append(object), which calls the nested struct's ToString and appends
    // nothing when it is null.
    __sb.Append((object)scene_player_info_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
