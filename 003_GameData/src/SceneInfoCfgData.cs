// Thrift-generated form, written from its callers: one level of a battle
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class SceneInfoCfgData : TBase
{
  /// <summary>
  /// Field 1, a 16-bit integer on the wire, so it holds -32768 to 32767.
  /// </summary>
  public short scene_id_ = 0;
  /// <summary>
  /// Field 2. It defaults to the empty string, so a reader missing this field gets "" rather than
  /// null.
  /// </summary>
  public string scene_name_ = "";
  public string scene_desc_ = "";
  /// <summary>
  /// Field 4, a signed byte on the wire.
  /// </summary>
  public sbyte scene_type_ = 0;
  /// <summary>
  /// Field 5, I32. It pairs with map_pos_y_, which is field 6.
  /// </summary>
  public int map_pos_x_ = 0;
  public int map_pos_y_ = 0;

  public SceneInfoCfgData() {
  }

  public SceneInfoCfgData(SceneInfoCfgData src) {
    Clone(src);
  }

  /// <summary>
  /// Strings are copied by reference, which is enough because .NET strings are immutable. A null
  /// string in src stays null here.
  /// </summary>
  public void Clone(SceneInfoCfgData src) {
    this.scene_id_ = src.scene_id_;
    this.scene_name_ = src.scene_name_;
    this.scene_desc_ = src.scene_desc_;
    this.scene_type_ = src.scene_type_;
    this.map_pos_x_ = src.map_pos_x_;
    this.map_pos_y_ = src.map_pos_y_;
  }

  /// <summary>
  /// Each field is taken only with its expected type: 1 as I16, 2 and 3 as String, 4 as Byte, 5 and
  /// 6 as I32. Mismatches and unknown IDs are skipped. A field absent from the input leaves its
  /// member at the current value, which is 0 or "" for a fresh object.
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
          if (field.Type == TType.I16) {
            scene_id_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            scene_name_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.String) {
            scene_desc_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Byte) {
            scene_type_ = iprot.ReadByte();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I32) {
            map_pos_x_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.I32) {
            map_pos_y_ = iprot.ReadI32();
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
    TStruct struc = new TStruct("SceneInfoCfgData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "scene_id_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(scene_id_);
    oprot.WriteFieldEnd();
    // A null name is left out rather than written, so a fresh reader of the result ends up with ""
    // for field 2.
    if (scene_name_ != null) {
      field.Name = "scene_name_";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(scene_name_);
      oprot.WriteFieldEnd();
    }
    // The description works the same way: null is omitted and comes back as "" on a fresh reader.
    if (scene_desc_ != null) {
      field.Name = "scene_desc_";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(scene_desc_);
      oprot.WriteFieldEnd();
    }
    // The numeric fields 1, 4, 5 and 6 are always written, with no null check.
    field.Name = "scene_type_";
    field.Type = TType.Byte;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(scene_type_);
    oprot.WriteFieldEnd();
    field.Name = "map_pos_x_";
    field.Type = TType.I32;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(map_pos_x_);
    oprot.WriteFieldEnd();
    field.Name = "map_pos_y_";
    field.Type = TType.I32;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(map_pos_y_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Append with a null string adds nothing, so a null name or description prints the same as "",
  /// giving for example "scene_name_: ,scene_desc_: ".
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("SceneInfoCfgData(");
    __sb.Append("scene_id_: ");
    __sb.Append(scene_id_);
    __sb.Append(",scene_name_: ");
    __sb.Append(scene_name_);
    __sb.Append(",scene_desc_: ");
    __sb.Append(scene_desc_);
    __sb.Append(",scene_type_: ");
    __sb.Append(scene_type_);
    __sb.Append(",map_pos_x_: ");
    __sb.Append(map_pos_x_);
    __sb.Append(",map_pos_y_: ");
    __sb.Append(map_pos_y_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
