/*
 * Holds a response with a player id, a short result, a scene id and a ws_link_id_, and moves it
 * through a Thrift protocol. Write emits fields 1 to 4 in order and a stop marker. Read loops over
 * incoming fields until that marker and stores those whose ID and type both match. Clone copies
 * all four values into an existing instance, and the copy constructor relies on it.
 */
using System;

public class MiscCDKeyGenerateRspMsg : Thrift.Protocol.TBase
{
  public long player_id_ = 0;
  /// <summary>
  /// result_ is 16-bit, so Read accepts ID 2 only as TType.I16 and Write sends it with WriteI16;
  /// any other wire type for ID 2 is skipped.
  /// </summary>
  public short result_ = 0;
  public int scene_id_ = 0;
  public long ws_link_id_ = 0;

  public MiscCDKeyGenerateRspMsg()
  {
  }

  public MiscCDKeyGenerateRspMsg(MiscCDKeyGenerateRspMsg src)
  {
    Clone(src);
  }

  /// <summary>
  /// Overwrites every field of this instance with the values from src, so src must be non-null.
  /// </summary>
  public void Clone(MiscCDKeyGenerateRspMsg src)
  {
    this.player_id_ = src.player_id_;
    this.result_ = src.result_;
    this.scene_id_ = src.scene_id_;
    this.ws_link_id_ = src.ws_link_id_;
  }

  public virtual void Read(Thrift.Protocol.TProtocol iprot)
  {
    Thrift.Protocol.TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == Thrift.Protocol.TType.I64) {
            this.player_id_ = iprot.ReadI64();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.I16) {
            this.result_ = iprot.ReadI16();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == Thrift.Protocol.TType.I32) {
            this.scene_id_ = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Here ws_link_id_ has ID 4, whereas MiscCDKeyGenerateMsg gives its ws_link_id_ ID 12;
        // only this class's Read and Write need to agree.
        case 4:
          if (field.Type == Thrift.Protocol.TType.I64) {
            this.ws_link_id_ = iprot.ReadI64();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Skipping unknown IDs keeps Read in step with the stream; any field not read keeps its
        // prior value.
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      // Every field is closed here, whether it was read, skipped or unknown.
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MiscCDKeyGenerateRspMsg");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "player_id_";
    field.Type = Thrift.Protocol.TType.I64;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(player_id_);
    oprot.WriteFieldEnd();
    field.Name = "result_";
    field.Type = Thrift.Protocol.TType.I16;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(result_);
    oprot.WriteFieldEnd();
    field.Name = "scene_id_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(scene_id_);
    oprot.WriteFieldEnd();
    field.Name = "ws_link_id_";
    field.Type = Thrift.Protocol.TType.I64;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(ws_link_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Builds one line for logs, e.g. MiscCDKeyGenerateRspMsg(player_id_: 7,result_: 0,scene_id_:
  /// 3,ws_link_id_: 9).
  /// </summary>
  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("MiscCDKeyGenerateRspMsg(");
    __sb.Append("player_id_: ");
    __sb.Append(player_id_);
    __sb.Append(",result_: ");
    __sb.Append(result_);
    __sb.Append(",scene_id_: ");
    __sb.Append(scene_id_);
    __sb.Append(",ws_link_id_: ");
    __sb.Append(ws_link_id_);
    __sb.Append(")");
    return __sb.ToString();
  }
}
