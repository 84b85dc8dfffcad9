/*
 * Wraps a list of ItemBuyCondition records and converts it to and from a Thrift protocol as field
 * 1, a list of structs. Read and Write pass the protocol to each element in turn, which recurses
 * down to ItemBuyConditionData, and Clone rebuilds every element as a new object.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;
public class ItemBuyConditions : TBase
{
  public List<ItemBuyCondition> buy_conditions_list_ = new List<ItemBuyCondition>();

  public ItemBuyConditions()
  {
  }

  public ItemBuyConditions(ItemBuyConditions src)
  {
    this.Clone(src);
  }

  public void Clone(ItemBuyConditions src)
  {
    // Clearing and then setting Capacity to the source count lets the loop add every clone without
    // regrowing the list.
    this.buy_conditions_list_.Clear();
    this.buy_conditions_list_.Capacity = src.buy_conditions_list_.Count;
    for (int i = 0; i < src.buy_conditions_list_.Count; i++)
    {
      ItemBuyCondition itemBuyCondition = new ItemBuyCondition();
      itemBuyCondition.Clone(src.buy_conditions_list_[i]);
      this.buy_conditions_list_.Add(itemBuyCondition);
    }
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
          if (tfield.Type == Thrift.Protocol.TType.List)
          {
            // The list is cleared only when field 1 is present with type List; otherwise the
            // earlier contents stay.
            this.buy_conditions_list_.Clear();
            TList tlist = iprot.ReadListBegin();
            this.buy_conditions_list_.Capacity = tlist.Count;
            // Elements must be read one after another in stream order, since each
            // ItemBuyCondition.Read consumes exactly its own struct up to its Stop marker.
            for (int i = 0; i < tlist.Count; i++)
            {
              ItemBuyCondition itemBuyCondition = new ItemBuyCondition();
              itemBuyCondition.Read(iprot);
              this.buy_conditions_list_.Add(itemBuyCondition);
            }
            iprot.ReadListEnd();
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
    TStruct structure = new TStruct("ItemBuyConditions");
    oprot.WriteStructBegin(structure);
    TField field = default(TField);
    // A null list is left out of the stream entirely, while an empty list is still written with a
    // count of zero.
    if (this.buy_conditions_list_ != null)
    {
      field.Name = "buy_conditions_list_";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteListBegin(new TList(Thrift.Protocol.TType.Struct, this.buy_conditions_list_.Count));
      for (int i = 0; i < this.buy_conditions_list_.Count; i++)
      {
        this.buy_conditions_list_[i].Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString()
  {
    StringBuilder sb = new StringBuilder("ItemBuyConditions(");
    sb.Append("buy_conditions_list_: ");
    sb.Append(this.buy_conditions_list_);
    sb.Append(")");
    return sb.ToString();
  }
}
