// Thrift-generated form, written from its callers: local (offline) player settings
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class LocalPlayerCfgData : TBase
{
  /// <summary>
  /// Set only from field 1 when it arrives as Bool; otherwise it stays false.
  /// </summary>
  public bool localMode = false;
  /// <summary>
  /// localModeSceneNo and intro_scene_no_ are 16-bit, holding -32768 to 32767, and default to 0
  /// when absent.
  /// </summary>
  public short localModeSceneNo = 0;
  public short intro_scene_no_ = 0;
  /// <summary>
  /// x, y and direction are doubles read from fields 4, 5 and 6; each keeps 0 if its field is
  /// missing.
  /// </summary>
  public double x = 0;
  public double y = 0;
  public double direction = 0;

  public LocalPlayerCfgData() {
  }

  /// <summary>
  /// Loops over fields until Stop. Each of IDs 1 to 6 is accepted only with its own wire type, and
  /// any other ID or mismatched type is skipped, so the object keeps its defaults for whatever was
  /// not supplied.
  /// </summary>
  public virtual void Read(TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true) {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      // Because Read assigns only what it finds, reading into an object that already holds values
      // keeps those values for absent fields.
      switch (field.ID) {
        case 1:
          if (field.Type == TType.Bool) {
            localMode = iprot.ReadBool();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I16) {
            localModeSceneNo = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I16) {
            intro_scene_no_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Double) {
            x = iprot.ReadDouble();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.Double) {
            y = iprot.ReadDouble();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.Double) {
            direction = iprot.ReadDouble();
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
  /// Writes all six fields unconditionally, since none is a reference type that could be null, then
  /// the Stop marker.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("LocalPlayerCfgData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "localMode";
    field.Type = TType.Bool;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    // A false localMode is still written, and a reader that gets false cannot tell it from the
    // default, since both give false.
    oprot.WriteBool(localMode);
    oprot.WriteFieldEnd();
    field.Name = "localModeSceneNo";
    field.Type = TType.I16;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(localModeSceneNo);
    oprot.WriteFieldEnd();
    field.Name = "intro_scene_no_";
    field.Type = TType.I16;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(intro_scene_no_);
    oprot.WriteFieldEnd();
    field.Name = "x";
    field.Type = TType.Double;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(x);
    oprot.WriteFieldEnd();
    field.Name = "y";
    field.Type = TType.Double;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(y);
    oprot.WriteFieldEnd();
    field.Name = "direction";
    field.Type = TType.Double;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(direction);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
