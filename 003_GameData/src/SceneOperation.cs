// Thrift-generated form, written from its callers: one operation in a scene
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class SceneOperation : TBase
{
  /// <summary>
  /// Field 1, I32. This scene ID is 32-bit, while SceneInfoCfgData.scene_id_ is 16-bit.
  /// </summary>
  public int scene_id_ = 0;
  /// <summary>
  /// Field 2, I64.
  /// </summary>
  public long player_id_ = 0;
  /// <summary>
  /// Field 3, a signed byte on the wire.
  /// </summary>
  public sbyte op_type_ = 0;
  /// <summary>
  /// Field 4, raw bytes sent as a Thrift String field. The object is created once, and Read resets
  /// its contents rather than replacing it.
  /// </summary>
  public TBinaryData op_data_ = new TBinaryData();

  public SceneOperation() {
  }

  public SceneOperation(SceneOperation src) {
    Clone(src);
  }

  /// <summary>
  /// Scalars are copied directly. op_data_ is filled through its own Clone from src.op_data_
  /// instead of being assigned, so this object keeps its own TBinaryData instance.
  /// </summary>
  public void Clone(SceneOperation src) {
    this.scene_id_ = src.scene_id_;
    this.player_id_ = src.player_id_;
    this.op_type_ = src.op_type_;
    this.op_data_.Clone(src.op_data_);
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
        case 3:
          if (field.Type == TType.Byte) {
            op_type_ = iprot.ReadByte();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.String) {
            // ReadBinary returns the field's payload as an array. Reset gets that array with
            // offset 0 and its full length, so an empty payload gives length 0.
            byte[] _buf1 = iprot.ReadBinary();
            op_data_.Reset(_buf1, 0, _buf1.Length);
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
  /// Fields 1 to 3 are always written. Field 4 is written only when op_data_ is non-null, which the
  /// constructor and Read keep true unless a caller assigns null.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("SceneOperation");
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
    field.Name = "op_type_";
    field.Type = TType.Byte;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(op_type_);
    oprot.WriteFieldEnd();
    if (op_data_ != null) {
      field.Name = "op_data_";
      field.Type = TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      // Passes the buffer together with ReadPos and Size rather than a plain array, so those two
      // values, not the array's length, govern what is written.
      oprot.WriteBinary(op_data_.GetBuffer(), op_data_.ReadPos, op_data_.Size);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("SceneOperation(");
    __sb.Append("scene_id_: ");
    __sb.Append(scene_id_);
    __sb.Append(",player_id_: ");
    __sb.Append(player_id_);
    __sb.Append(",op_type_: ");
    __sb.Append(op_type_);
    __sb.Append(",op_data_: ");
    // The cast selects Append(object), so TBinaryData's own ToString decides the text.
    __sb.Append((object)op_data_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
