/*
 * Carries one chat message together with the ids of the players it is to be pushed to, and
 * converts it to and from the Thrift wire form. Read walks the incoming fields until the stop
 * marker. It fills chat_info_ from field 1 and player_ids_list_ from field 12. Write emits the
 * same two ids with the same types, so both ends must agree on them. Clone copies from another
 * instance into the objects this one already holds.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Thrift.Collections;
using Thrift.Protocol;

//推送世界聊天
public class BroadCastWorldChatToPlayer : TBase
{
  /// <summary>
  /// Created by the initializer so that Read, Clone and the copy constructor can fill it in place;
  /// Write and ToString still check it for null.
  /// </summary>
  public ChatInfo chat_info_ = new ChatInfo();
  public List<long> player_ids_list_ = new List<long>();

  public BroadCastWorldChatToPlayer()
  {
  }

  public BroadCastWorldChatToPlayer(BroadCastWorldChatToPlayer src)
  {
    this.Clone(src);
  }

  public void Clone(BroadCastWorldChatToPlayer src)
  {
    this.chat_info_.Clone(src.chat_info_);
    // Cleared first so that copying replaces the old ids rather than appending to them.
    this.player_ids_list_.Clear();
    this.player_ids_list_.Capacity = src.player_ids_list_.Count;
    for (int index = 0; index < src.player_ids_list_.Count; ++index)
    {
      long num = 0;
      num = src.player_ids_list_[index];
      this.player_ids_list_.Add(num);
    }
  }

  public virtual void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop)
        break;
      switch (field.ID)
      {
        case 1:
          // An id that arrives with an unexpected wire type is skipped, and so is an unknown id;
          // in both cases the field keeps its previous value, so fields missing from the input are
          // left unchanged.
          if (field.Type == TType.Struct)
          {
            this.chat_info_.Read(iprot);
            break;
          }
          TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 12:
          if (field.Type == TType.List)
          {
            // Emptied before reading so that a second Read replaces the ids. The list header gives
            // the element count, which also presizes the list.
            this.player_ids_list_.Clear();
            TList tlist = iprot.ReadListBegin();
            this.player_ids_list_.Capacity = tlist.Count;
            for (int index = 0; index < tlist.Count; ++index)
            {
              long num = 0;
              num = iprot.ReadI64();
              this.player_ids_list_.Add(num);
            }
            iprot.ReadListEnd();
            break;
          }
          TProtocolUtil.Skip(iprot, field.Type);
          break;
        default:
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot)
  {
    TStruct structure = new TStruct(nameof (BroadCastWorldChatToPlayer));
    oprot.WriteStructBegin(structure);
    TField tfield = new TField();
    if (this.chat_info_ != null)
    {
      tfield.Name = "chat_info_";
      tfield.Type = TType.Struct;
      tfield.ID = (short) 1;
      oprot.WriteFieldBegin(tfield);
      this.chat_info_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (this.player_ids_list_ != null)
    {
      tfield.Name = "player_ids_list_";
      tfield.Type = TType.List;
      tfield.ID = (short) 12;
      oprot.WriteFieldBegin(tfield);
      // The list header records the element type and count before the values. For example, ids [5,
      // 9] go out as I64 with count 2, then 5, then 9.
      oprot.WriteListBegin(new TList(TType.I64, this.player_ids_list_.Count));
      for (int index = 0; index < this.player_ids_list_.Count; ++index)
        oprot.WriteI64(this.player_ids_list_[index]);
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString()
  {
    StringBuilder stringBuilder = new StringBuilder("BroadCastWorldChatToPlayer(");
    stringBuilder.Append("chat_info_: ");
    stringBuilder.Append(this.chat_info_ == null ? "<null>" : this.chat_info_.ToString());
    stringBuilder.Append(",player_ids_list_: ");
    // List<long> does not override ToString, so this appends the list's type name, not the ids.
    stringBuilder.Append((object) this.player_ids_list_);
    stringBuilder.Append(")");
    return stringBuilder.ToString();
  }
}
