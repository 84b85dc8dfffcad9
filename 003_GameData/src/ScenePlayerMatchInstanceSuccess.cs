// Thrift-generated form, written from its callers: matched players
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Carries one list of ScenePlayerInfo structs as Thrift field 1.
/// </summary>
public class ScenePlayerMatchInstanceSuccess : TBase
{
  /// <summary>
  /// Starts empty, so Write sends a list with a count of 0 unless the field is set to null.
  /// </summary>
  public List<ScenePlayerInfo> matched_players_ = new List<ScenePlayerInfo>();

  public ScenePlayerMatchInstanceSuccess() {
  }

  public ScenePlayerMatchInstanceSuccess(ScenePlayerMatchInstanceSuccess src) {
    Clone(src);
  }

  /// <summary>
  /// Builds a new list holding one new ScenePlayerInfo per source element, each made through its
  /// copying constructor. Null elements and a null list carry over as null.
  /// </summary>
  public void Clone(ScenePlayerMatchInstanceSuccess src) {
    if (src.matched_players_ != null) {
      this.matched_players_ = new List<ScenePlayerInfo>();
      foreach (ScenePlayerInfo _e1 in src.matched_players_) {
        this.matched_players_.Add(_e1 == null ? null : new ScenePlayerInfo(_e1));
      }
    } else {
      this.matched_players_ = null;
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
            // Each Read replaces the list rather than appending to it, so entries from an earlier
            // message don't remain.
            matched_players_ = new List<ScenePlayerInfo>();
            TList _list2 = iprot.ReadListBegin();
            // The loop runs TList.Count times and reads one ScenePlayerInfo struct each time, in
            // wire order. A count of 0 yields an empty list, not null.
            for (int _i3 = 0; _i3 < _list2.Count; ++_i3) {
              ScenePlayerInfo _elem4;
              _elem4 = new ScenePlayerInfo();
              _elem4.Read(iprot);
              matched_players_.Add(_elem4);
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
    TStruct struc = new TStruct("ScenePlayerMatchInstanceSuccess");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (matched_players_ != null) {
      field.Name = "matched_players_";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // The header states element type Struct and the list's Count. For example, 3 players give a
      // count of 3 followed by three structs, and the reader relies on that count to know how many
      // to read.
      oprot.WriteListBegin(new TList(TType.Struct, matched_players_.Count));
      foreach (ScenePlayerInfo _iter5 in matched_players_) {
        _iter5.Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("ScenePlayerMatchInstanceSuccess(");
    __sb.Append("matched_players_: ");
    __sb.Append((object)matched_players_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
