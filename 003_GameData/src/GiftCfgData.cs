/*
 * Describes one entry with an int class_id, a list of GiftItem structs and a name, and converts it
 * to and from a Thrift protocol as fields 1 to 3. Read fills the list by calling GiftItem.Read
 * once per element and Write calls GiftItem.Write the same way. Clone copies every item into a new
 * GiftItem. GiftCfg keeps these entries as the values of its map.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;
public class GiftCfgData : TBase
{
  public int class_id = 0;
  public List<GiftItem> item_list = new List<GiftItem>();
  public string name = "";

  public GiftCfgData()
  {
  }

  public GiftCfgData(GiftCfgData src)
  {
    this.Clone(src);
  }

  /// <summary>
  /// Copies each item into a new GiftItem so the two lists share no objects; string.Copy throws
  /// ArgumentNullException if src.name is null.
  /// </summary>
  public void Clone(GiftCfgData src)
  {
    this.class_id = src.class_id;
    this.item_list.Clear();
    // Because Clear leaves Count at zero, setting Capacity to the source count sizes the list
    // once, so the Add calls below don't grow it.
    this.item_list.Capacity = src.item_list.Count;
    for (int i = 0; i < src.item_list.Count; i++)
    {
      GiftItem giftItem = new GiftItem();
      giftItem.Clone(src.item_list[i]);
      this.item_list.Add(giftItem);
    }
    this.name = string.Copy(src.name);
  }

  public virtual void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField tfield = iprot.ReadFieldBegin();
      if (tfield.Type == Thrift.Protocol.TType.Stop)
      {
        break;
      }
      switch (tfield.ID)
      {
        case 1:
          if (tfield.Type == Thrift.Protocol.TType.I32)
          {
            this.class_id = iprot.ReadI32();
          }
          else
          {
            TProtocolUtil.Skip(iprot, tfield.Type);
          }
          break;
        case 2:
          if (tfield.Type == Thrift.Protocol.TType.List)
          {
            this.item_list.Clear();
            TList tlist = iprot.ReadListBegin();
            // A negative count from the stream would make this setter throw
            // ArgumentOutOfRangeException, so a bad header fails here before any item is read.
            this.item_list.Capacity = tlist.Count;
            for (int i = 0; i < tlist.Count; i++)
            {
              GiftItem giftItem = new GiftItem();
              giftItem.Read(iprot);
              this.item_list.Add(giftItem);
            }
            iprot.ReadListEnd();
          }
          else
          {
            TProtocolUtil.Skip(iprot, tfield.Type);
          }
          break;
        case 3:
          if (tfield.Type == Thrift.Protocol.TType.String)
          {
            this.name = iprot.ReadString();
          }
          else
          {
            TProtocolUtil.Skip(iprot, tfield.Type);
          }
          break;
        default:
          TProtocolUtil.Skip(iprot, tfield.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot)
  {
    TStruct structure = new TStruct("GiftCfgData");
    oprot.WriteStructBegin(structure);
    TField field = default(TField);
    field.Name = "class_id";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.class_id);
    oprot.WriteFieldEnd();
    // class_id is always written, but item_list and name only when non-null; a reader keeps its
    // current values for any field left out.
    if (this.item_list != null)
    {
      field.Name = "item_list";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteListBegin(new TList(Thrift.Protocol.TType.Struct, this.item_list.Count));
      for (int i = 0; i < this.item_list.Count; i++)
      {
        this.item_list[i].Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    if (this.name != null)
    {
      field.Name = "name";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(this.name);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString()
  {
    StringBuilder sb = new StringBuilder("GiftCfgData(");
    sb.Append("class_id: ");
    sb.Append(this.class_id);
    sb.Append(",item_list: ");
    // Appending the list uses List<T>.ToString, which prints the type name rather than the items.
    sb.Append(this.item_list);
    sb.Append(",name: ");
    sb.Append(this.name);
    sb.Append(")");
    return sb.ToString();
  }
}
