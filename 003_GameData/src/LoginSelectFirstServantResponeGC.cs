/*
 * Reply to the first-servant selection: a 16-bit result code plus one servant record, serialized
 * through Thrift. Clone and Read both fill the servant_item_ instance already held instead of
 * allocating a new one. Write skips that field when it is null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using CoreSystem.Basis;

public class LoginSelectFirstServantResponeGC : TBase
{
  public short result_ = (short)0;
  public ServantItemData servant_item_ = new ServantItemData();

  public LoginSelectFirstServantResponeGC() {
  }

  public LoginSelectFirstServantResponeGC(LoginSelectFirstServantResponeGC src) {
    Clone(src);
  }

  public void Clone(LoginSelectFirstServantResponeGC src) {
    this.result_ = src.result_;
    // Copies into the current servant_item_, so any outside reference to it sees the copied data.
    this.servant_item_.Clone(src.servant_item_);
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
            // Reads into the existing object; if the stream has no field 2, the previous servant
            // contents remain.
            servant_item_.Read(iprot);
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
    TStruct struc = new TStruct("LoginSelectFirstServantResponeGC");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "result_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(result_);
    oprot.WriteFieldEnd();
    if (servant_item_ != null) {
      field.Name = "servant_item_";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      servant_item_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    // The Stop marker closes the struct, which ends the reader's field loop.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("LoginSelectFirstServantResponeGC(");
    __sb.Append("result_: ");
    __sb.Append(result_);
    __sb.Append(",servant_item_: ");
    __sb.Append(servant_item_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
