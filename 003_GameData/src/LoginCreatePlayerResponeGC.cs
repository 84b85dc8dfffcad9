/*
 * Carries a short result code and a FullPlayerInfo through Thrift. Write emits result_ as field 1,
 * and player_info_ as field 2 when it is non-null; Read fills both back in from a stream, and
 * Clone copies another instance into this one. player_info_ is a single object created with the
 * instance and then reused, because Clone and Read both write into it in place rather than
 * replacing it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using CoreSystem.Basis;

public class LoginCreatePlayerResponeGC : TBase
{
  public short result_ = (short)0;
  public FullPlayerInfo player_info_ = new FullPlayerInfo();

  public LoginCreatePlayerResponeGC() {
  }

  public LoginCreatePlayerResponeGC(LoginCreatePlayerResponeGC src) {
    Clone(src);
  }

  /// <summary>
  /// Copies into this instance's existing player_info_ through FullPlayerInfo.Clone, so that field
  /// must be non-null here.
  /// </summary>
  public void Clone(LoginCreatePlayerResponeGC src) {
    this.result_ = src.result_;
    this.player_info_.Clone(src.player_info_);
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
          if (field.Type == TType.I16) {
            result_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Struct) {
            // Reads into the existing player_info_ instead of a new object, so player_info_ must
            // not be null when field 2 arrives.
            player_info_.Read(iprot);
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
    TStruct struc = new TStruct("LoginCreatePlayerResponeGC");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "result_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(result_);
    oprot.WriteFieldEnd();
    if (player_info_ != null) {
      field.Name = "player_info_";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      player_info_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("LoginCreatePlayerResponeGC(");
    __sb.Append("result_: ");
    __sb.Append(result_);
    __sb.Append(",player_info_: ");
    __sb.Append(player_info_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
