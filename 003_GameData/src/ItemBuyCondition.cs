/*
 * Holds item_id_, shelf_id_, a text string and a list of ItemBuyConditionData records, and
 * converts them to and from a Thrift protocol as fields 1 to 4. Read and Write hand each list
 * element to ItemBuyConditionData's own Read and Write, and Clone builds a new element for each
 * one. ItemBuyConditions holds a list of these, so a read or write at that level recurses through
 * this class into the data records.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;
public class ItemBuyCondition : TBase
{
  public int item_id_ = 0;
  /// <summary>
  /// Field 2, typed I16 on the wire to match this short.
  /// </summary>
  public short shelf_id_ = 0;
  public string base_explain_str_ = "";
  public List<ItemBuyConditionData> condition_data_list_ = new List<ItemBuyConditionData>();

  public ItemBuyCondition()
  {
  }

  public ItemBuyCondition(ItemBuyCondition src)
  {
    this.Clone(src);
  }

  /// <summary>
  /// Deep copy: the scalars are assigned, the string is copied with string.Copy, which throws
  /// ArgumentNullException if src's string is null, and each list element is cloned into a new
  /// ItemBuyConditionData.
  /// </summary>
  public void Clone(ItemBuyCondition src)
  {
    this.item_id_ = src.item_id_;
    this.shelf_id_ = src.shelf_id_;
    this.base_explain_str_ = string.Copy(src.base_explain_str_);
    this.condition_data_list_.Clear();
    this.condition_data_list_.Capacity = src.condition_data_list_.Count;
    for (int i = 0; i < src.condition_data_list_.Count; i++)
    {
      ItemBuyConditionData itemBuyConditionData = new ItemBuyConditionData();
      itemBuyConditionData.Clone(src.condition_data_list_[i]);
      this.condition_data_list_.Add(itemBuyConditionData);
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
          if (tfield.Type == Thrift.Protocol.TType.I32)
          {
            this.item_id_ = iprot.ReadI32();
          }
          else
          {
            TProtocolUtil.Skip(iprot, tfield.Type);
          }
          break;
        case 2:
          // Field 2 is accepted only as I16; if a sender writes it as I32 it is skipped and
          // shelf_id_ keeps its prior value rather than being narrowed.
          if (tfield.Type == Thrift.Protocol.TType.I16)
          {
            this.shelf_id_ = iprot.ReadI16();
          }
          else
          {
            TProtocolUtil.Skip(iprot, tfield.Type);
          }
          break;
        case 3:
          if (tfield.Type == Thrift.Protocol.TType.String)
          {
            this.base_explain_str_ = iprot.ReadString();
          }
          else
          {
            TProtocolUtil.Skip(iprot, tfield.Type);
          }
          break;
        case 4:
          if (tfield.Type == Thrift.Protocol.TType.List)
          {
            // Clearing before the read replaces the list rather than appending to it, so reading
            // into the same object twice doesn't double its conditions.
            this.condition_data_list_.Clear();
            TList tlist = iprot.ReadListBegin();
            this.condition_data_list_.Capacity = tlist.Count;
            for (int i = 0; i < tlist.Count; i++)
            {
              ItemBuyConditionData itemBuyConditionData = new ItemBuyConditionData();
              itemBuyConditionData.Read(iprot);
              this.condition_data_list_.Add(itemBuyConditionData);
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
    TStruct structure = new TStruct("ItemBuyCondition");
    oprot.WriteStructBegin(structure);
    TField field = default(TField);
    field.Name = "item_id_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.item_id_);
    oprot.WriteFieldEnd();
    field.Name = "shelf_id_";
    field.Type = Thrift.Protocol.TType.I16;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(this.shelf_id_);
    oprot.WriteFieldEnd();
    // item_id_ and shelf_id_ are always written; the string and the list go out only when
    // non-null, and a reader keeps its current value for any that are missing.
    if (this.base_explain_str_ != null)
    {
      field.Name = "base_explain_str_";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(this.base_explain_str_);
      oprot.WriteFieldEnd();
    }
    if (this.condition_data_list_ != null)
    {
      field.Name = "condition_data_list_";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteListBegin(new TList(Thrift.Protocol.TType.Struct, this.condition_data_list_.Count));
      for (int i = 0; i < this.condition_data_list_.Count; i++)
      {
        this.condition_data_list_[i].Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString()
  {
    StringBuilder sb = new StringBuilder("ItemBuyCondition(");
    sb.Append("item_id_: ");
    sb.Append(this.item_id_);
    sb.Append(",shelf_id_: ");
    sb.Append(this.shelf_id_);
    sb.Append(",base_explain_str_: ");
    sb.Append(this.base_explain_str_);
    sb.Append(",condition_data_list_: ");
    // This appends the result of List<T>.ToString, which is the type name, not the list's
    // contents.
    sb.Append(this.condition_data_list_);
    sb.Append(")");
    return sb.ToString();
  }
}
