// Thrift-generated form, written from its callers: an rpc call to the server
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Carries a scene id, a player id, a function name string and a binary parameters buffer as Thrift
/// fields 1 to 4.
/// </summary>
public class SceneRpcCallCG : TBase
{
  public int scene_id_ = 0;
  public long player_id_ = 0;
  /// <summary>
  /// Empty by default, so Write sends an empty string. Only null leaves field 3 out.
  /// </summary>
  public string func_name_ = "";
  /// <summary>
  /// Binary data whose bytes are passed through here without interpretation.
  /// </summary>
  public TBinaryData parameters_data_ = new TBinaryData();

  public SceneRpcCallCG() {
  }

  public SceneRpcCallCG(SceneRpcCallCG src) {
    Clone(src);
  }

  public void Clone(SceneRpcCallCG src) {
    this.scene_id_ = src.scene_id_;
    this.player_id_ = src.player_id_;
    this.func_name_ = src.func_name_;
    // Calls Clone on the existing TBinaryData instead of replacing the reference. This object
    // keeps its own holder while the contents come from src through TBinaryData.Clone.
    this.parameters_data_.Clone(src.parameters_data_);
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
          // Binary and string share Thrift's String type id, which is why field 4 below is also
          // checked against TType.String.
          if (field.Type == TType.String) {
            func_name_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.String) {
            // ReadBinary returns a whole array, so Reset is given offset 0 and the array's full
            // length. Reset fills the existing holder rather than a new one.
            byte[] _buf1 = iprot.ReadBinary();
            parameters_data_.Reset(_buf1, 0, _buf1.Length);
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
    TStruct struc = new TStruct("SceneRpcCallCG");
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
    if (func_name_ != null) {
      field.Name = "func_name_";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(func_name_);
      oprot.WriteFieldEnd();
    }
    if (parameters_data_ != null) {
      field.Name = "parameters_data_";
      // Written under the String type id, matching the check in Read.
      field.Type = TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      // Passes the buffer from GetBuffer() with ReadPos and Size as offset and length. For
      // example, ReadPos 4 and Size 10 send buffer bytes 4 through 13 rather than the whole
      // backing array.
      oprot.WriteBinary(parameters_data_.GetBuffer(), parameters_data_.ReadPos, parameters_data_.Size);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("SceneRpcCallCG(");
    __sb.Append("scene_id_: ");
    __sb.Append(scene_id_);
    __sb.Append(",player_id_: ");
    __sb.Append(player_id_);
    __sb.Append(",func_name_: ");
    __sb.Append(func_name_);
    __sb.Append(",parameters_data_: ");
    __sb.Append((object)parameters_data_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
