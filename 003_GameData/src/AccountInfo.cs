/*
 * Adds an active scene id and an active player id to the base account record and moves the result
 * through Thrift protocols. Read and Write each handle the base part first. They then handle a
 * second, separate struct that holds only these two fields. The two methods must keep this same
 * order to stay compatible with each other.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Protocol;

public class AccountInfo : AccountInfoBase, TBase
{
  public int active_scene_id_ = (int)0;
  public long active_player_id_ = (long)0;

  public AccountInfo() {
  }

  public AccountInfo(AccountInfo src) {
    Clone(src);
  }

  /// <summary>
  /// Declared with new, so a call through an AccountInfoBase reference runs only the base Clone and
  /// copies no scene or player id.
  /// </summary>
  public new void Clone(AccountInfo src) {
    base.Clone(src);
    this.active_scene_id_ = src.active_scene_id_;
    this.active_player_id_ = src.active_player_id_;
  }

  /// <summary>
  /// An unknown field ID, or a known ID carrying an unexpected wire type, is skipped, and that
  /// field keeps its value from before the call.
  /// </summary>
  public override void Read(TProtocol iprot) {
    base.Read(iprot);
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
            active_scene_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I64) {
            active_player_id_ = iprot.ReadI64();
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
  /// Both fields are written without condition, so a reader always receives them, even when they
  /// are zero.
  /// </summary>
  public override void Write(TProtocol oprot) {
    base.Write(oprot);
    TStruct struc = new TStruct("AccountInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
      field.Name = "active_scene_id_";
      field.Type = TType.I32;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI32(active_scene_id_);
      oprot.WriteFieldEnd();
      field.Name = "active_player_id_";
      field.Type = TType.I64;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteI64(active_player_id_);
      oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("AccountInfo(");
    __sb.Append(base.ToString());
    __sb.Append("active_scene_id_: ");
    __sb.Append(active_scene_id_);
    __sb.Append(",active_player_id_: ");
    __sb.Append(active_player_id_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
