// Thrift-generated form, written from its callers: players entering the area of interest
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class PlayerEnterAoi : TBase
{
  /// <summary>
  /// Starts as an empty list, so a message read without field 1 still yields an empty list rather
  /// than null. Cloning from a source whose list is null sets it to null, and Write then leaves out
  /// field 1.
  /// </summary>
  public List<ScenePlayerInfo> player_infos_ = new List<ScenePlayerInfo>();

  public PlayerEnterAoi() {
  }

  public PlayerEnterAoi(PlayerEnterAoi src) {
    Clone(src);
  }

  /// <summary>
  /// Deep copy: each entry is rebuilt through the ScenePlayerInfo copy constructor and null entries
  /// stay null, so later edits to either object's list or entries do not reach the other.
  /// </summary>
  public void Clone(PlayerEnterAoi src) {
    if (src.player_infos_ != null) {
      this.player_infos_ = new List<ScenePlayerInfo>();
      foreach (ScenePlayerInfo _e1 in src.player_infos_) {
        this.player_infos_.Add(_e1 == null ? null : new ScenePlayerInfo(_e1));
      }
    } else {
      this.player_infos_ = null;
    }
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
          if (field.Type == TType.List) {
            // A fresh list replaces the current one, so reading into a reused object does not add
            // to old entries; if field 1 appears twice, the later one wins.
            player_infos_ = new List<ScenePlayerInfo>();
            TList _list2 = iprot.ReadListBegin();
            // The count comes from the list header, and each element reads its own struct in turn.
            // For example, a header count of 3 reads three ScenePlayerInfo structs back to back.
            for (int _i3 = 0; _i3 < _list2.Count; ++_i3) {
              ScenePlayerInfo _elem4;
              _elem4 = new ScenePlayerInfo();
              _elem4.Read(iprot);
              player_infos_.Add(_elem4);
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
    TStruct struc = new TStruct("PlayerEnterAoi");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null list writes no field 1 at all. A reader then keeps its initial empty list, so null
    // does not survive a round trip.
    if (player_infos_ != null) {
      field.Name = "player_infos_";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteListBegin(new TList(TType.Struct, player_infos_.Count));
      foreach (ScenePlayerInfo _iter5 in player_infos_) {
        _iter5.Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("PlayerEnterAoi(");
    __sb.Append("player_infos_: ");
    __sb.Append((object)player_infos_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
