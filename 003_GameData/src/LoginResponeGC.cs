/*
 * Login reply carried over Thrift: a 16-bit result code, one account record and a list of full
 * player records. Read fills the fields from a protocol stream, and Write emits them in id order
 * followed by a Stop marker. Clone copies another instance into the objects this one already
 * holds, so the nested instances are reused rather than replaced.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using CoreSystem.Basis;

public class LoginResponeGC : TBase
{
  public short result_ = (short)0;
  public AccountInfo account_info_ = new AccountInfo();
  public List<FullPlayerInfo> player_list_ = new List<FullPlayerInfo>();

  public LoginResponeGC() {
  }

  public LoginResponeGC(LoginResponeGC src) {
    Clone(src);
  }

  /// <summary>
  /// Copies into the existing account_info_ and player_list_ instances, so any outside reference to
  /// those objects sees the new contents. Each player is copied into a fresh FullPlayerInfo, so the
  /// two lists never share elements.
  /// </summary>
  public void Clone(LoginResponeGC src) {
    this.result_ = src.result_;
    this.account_info_.Clone(src.account_info_);
    this.player_list_.Clear();
    foreach (FullPlayerInfo _e1 in src.player_list_)
    {
      FullPlayerInfo _c2 = new FullPlayerInfo();
      _c2.Clone(_e1);
      this.player_list_.Add(_c2);
    }
  }

  /// <summary>
  /// Reads field headers until the Stop marker. A known id with an unexpected wire type, or any
  /// unknown id, is skipped so the stream stays aligned for the next field. A field absent from the
  /// stream keeps its current value.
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
            result_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Struct) {
            // Reads into the instance already held, not into a new one.
            account_info_.Read(iprot);
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.List) {
            TList _c3 = iprot.ReadListBegin();
            // Cleared first so the list holds only the elements from this read; a stream carrying
            // three players leaves three entries.
            player_list_.Clear();
            for (int _i4 = 0; _i4 < _c3.Count; ++_i4)
            {
              FullPlayerInfo _e5 = new FullPlayerInfo();
              _e5.Read(iprot);
              player_list_.Add(_e5);
            }
            iprot.ReadListEnd();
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
    TStruct struc = new TStruct("LoginResponeGC");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "result_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(result_);
    oprot.WriteFieldEnd();
    // result_ is always written, while the account and list fields are written only when non-null;
    // a reader sees a null field as absent.
    if (account_info_ != null) {
      field.Name = "account_info_";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      account_info_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (player_list_ != null) {
      field.Name = "player_list_";
      field.Type = TType.List;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      // The header carries the element count: two players give a struct list of length 2, followed
      // by two struct bodies.
      oprot.WriteListBegin(new TList(TType.Struct, player_list_.Count));
      foreach (FullPlayerInfo _e6 in player_list_)
      {
        _e6.Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("LoginResponeGC(");
    __sb.Append("result_: ");
    __sb.Append(result_);
    __sb.Append(",account_info_: ");
    __sb.Append(account_info_);
    __sb.Append(",player_list_: ");
    // The list is appended as an object through its own ToString, not element by element.
    __sb.Append(player_list_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
