/*
 * Wraps one chat message for transfer through Thrift, read from and written to field 1 of its
 * struct. Read and Clone both fill the ChatInfo held by chat_info_ instead of replacing it. Write
 * leaves the field out when chat_info_ is null.
 */
using System;
using System.Text;
using Thrift.Protocol;

//世界频道全服广播
public class WorldChatRequest : TBase
{
  public ChatInfo chat_info_ = new ChatInfo();

  public WorldChatRequest()
  {
  }

  public WorldChatRequest(WorldChatRequest src)
  {
    this.Clone(src);
  }

  public void Clone(WorldChatRequest src)
  {
    // Copies into the existing chat_info_; the reference itself is never replaced.
    this.chat_info_.Clone(src.chat_info_);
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
          if (field.Type == TType.Struct)
          {
            this.chat_info_.Read(iprot);
            break;
          }
          // A wrong wire type for id 1 is skipped, so chat_info_ stays as it was.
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
    TStruct structure = new TStruct(nameof (WorldChatRequest));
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
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString()
  {
    StringBuilder stringBuilder = new StringBuilder("WorldChatRequest(");
    stringBuilder.Append("chat_info_: ");
    // This null check matches the guard in Write, and prints <null> instead of throwing.
    stringBuilder.Append(this.chat_info_ == null ? "<null>" : this.chat_info_.ToString());
    stringBuilder.Append(")");
    return stringBuilder.ToString();
  }
}
