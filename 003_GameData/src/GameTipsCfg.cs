/*
 * Holds an ordered list of strings and moves it through Thrift as list field 1 with string
 * elements. Read replaces the list only when that field arrives with list type, and Write emits it
 * unless the list is null. Clone fills this list with copies of the source's strings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public class GameTipsCfg : TBase
{
  public List<string> game_tips_ = new List<string>();

  public GameTipsCfg()
  {
  }

  /// <summary>
  /// Performs a deep copy on <i>other</i>.
  /// </summary>
  public GameTipsCfg(GameTipsCfg src)
  {
    Clone(src);
  }

  public void Clone(GameTipsCfg src)
  {
    game_tips_.Clear();
    // Sizing the list to the source count up front avoids regrowth during the copy.
    game_tips_.Capacity = src.game_tips_.Count;
    for(int _i224 = 0; _i224 < src.game_tips_.Count; ++_i224)
    {
      string _local_var_iter225 = "";
      // string.Copy returns a new string instance with the same text; a null entry in the source
      // makes it throw ArgumentNullException.
      _local_var_iter225 = string.Copy(src.game_tips_[_i224]);
      game_tips_.Add(_local_var_iter225);
    }
  }

  public virtual void Read (TProtocol iprot)
  {

    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          {
            if (field.Type == TType.List) {
              // Clearing first means a read replaces the current tips rather than appending to
              // them; the new order follows the wire.
              game_tips_.Clear();
              {
                TList _list226 = iprot.ReadListBegin();
                game_tips_.Capacity = _list226.Count;
                for( int _i227 = 0; _i227 < _list226.Count; ++_i227)
                {
                  string _local_var_iter225 = "";
                  _local_var_iter225 = iprot.ReadString();
                  game_tips_.Add(_local_var_iter225);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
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
    TStruct struc = new TStruct("GameTipsCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null list is written as no field at all, so reading that data leaves the receiver's tips
    // as they were.
    if (game_tips_ != null) {
      field.Name = "game_tips_";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.String, game_tips_.Count));
        foreach (string _iter228 in game_tips_)
        {
          oprot.WriteString(_iter228);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("GameTipsCfg(");
    __sb.Append("game_tips_: ");
    // This appends the list's ToString, which shows its type name, not the tips.
    __sb.Append((object)game_tips_);
    __sb.Append(")");
    return __sb.ToString();
  }
}
