/*
 * Carries a record of two sbyte values, three int amounts, one string and a list of
 * ActivityRewardItem, and exchanges it through Thrift. Unlike ActivityDefendData and
 * ActivityEatChickenData, it has no base class, so Read and Write handle a single struct. Clone
 * assigns each scalar, copies the string with String.Copy, and rebuilds the reward list from
 * freshly cloned items.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
/// <summary>
/// The wire IDs are 1, 2, 11, 12, 13, 15 and 16. Read skips any other ID.
/// </summary>
public class ActivitySignCountData : TBase
{
  public sbyte month_ = 0;
  public sbyte count_ = 0;
  public int need_day_charge_ = 0;
  public int gold_ = 0;
  public int silver_ = 0;
  public string sign_events_ = "";
  public List<ActivityRewardItem> reward_items_ = new List<ActivityRewardItem>();
  public ActivitySignCountData() {
  }

  public ActivitySignCountData( ActivitySignCountData src) {
    this.Clone(src);
  }

  public void Clone( ActivitySignCountData src)
  {
    this.month_ = src.month_;
    this.count_ = src.count_;
    this.need_day_charge_ = src.need_day_charge_;
    this.gold_ = src.gold_;
    this.silver_ = src.silver_;
    // String.Copy throws ArgumentNullException for a null argument, so src.sign_events_ must be
    // non-null. reward_items_ must also be non-null on both objects.
    this.sign_events_ = String.Copy( src.sign_events_);
    {
      // The list is cleared before its Capacity is set, because List<T> rejects a Capacity smaller
      // than its current Count.
      this.reward_items_.Clear();
      this.reward_items_.Capacity = src.reward_items_.Count;
      for( int _index0 = 0; _index0 < src.reward_items_.Count; ++_index0)
      {
        ActivityRewardItem _elem1 = new ActivityRewardItem();
          _elem1.Clone( src.reward_items_[_index0]);
        
        this.reward_items_.Add( _elem1);
      }
    }
  }

  public virtual void Read(TProtocol iprot)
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
          if (field.Type == TType.Byte) {
            // month_ and count_ are sbyte fields sent as TType.Byte, so they hold values from -128
            // to 127.
            this.month_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Byte) {
            this.count_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 11:
          if (field.Type == TType.I32) {
            this.need_day_charge_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 12:
          if (field.Type == TType.I32) {
            this.gold_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 13:
          if (field.Type == TType.I32) {
            this.silver_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 15:
          if (field.Type == TType.String) {
            this.sign_events_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 16:
          if (field.Type == TType.List) {
            {
              // Old items are dropped only when field 16 is present with the List type. Each
              // element is read by ActivityRewardItem.Read and appended in stream order.
              this.reward_items_.Clear();
              TList _list2 = iprot.ReadListBegin();
              this.reward_items_.Capacity = _list2.Count;
              for( int _i3 = 0; _i3 < _list2.Count; ++_i3)
              {
                ActivityRewardItem _elem4 = new ActivityRewardItem();
                _elem4.Read( iprot);
                this.reward_items_.Add(_elem4);
              }
              iprot.ReadListEnd();
            }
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

  /// <summary>
  /// The five numeric fields are always written. sign_events_ and reward_items_ are written only
  /// when non-null, so a null string is left out and the reader keeps its own earlier value for ID
  /// 15.
  /// </summary>
  public virtual void Write( TProtocol oprot) {
    TStruct struc = new TStruct("ActivitySignCountData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "month_";
    field.Type = TType.Byte;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(this.month_);
    oprot.WriteFieldEnd();
    field.Name = "count_";
    field.Type = TType.Byte;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(this.count_);
    oprot.WriteFieldEnd();
    field.Name = "need_day_charge_";
    field.Type = TType.I32;
    field.ID = 11;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.need_day_charge_);
    oprot.WriteFieldEnd();
    field.Name = "gold_";
    field.Type = TType.I32;
    field.ID = 12;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.gold_);
    oprot.WriteFieldEnd();
    field.Name = "silver_";
    field.Type = TType.I32;
    field.ID = 13;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.silver_);
    oprot.WriteFieldEnd();
    if (this.sign_events_ != null) {
      field.Name = "sign_events_";
      field.Type = TType.String;
      field.ID = 15;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(this.sign_events_);
      oprot.WriteFieldEnd();
    }
    if (this.reward_items_ != null) {
      field.Name = "reward_items_";
      field.Type = TType.List;
      field.ID = 16;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, this.reward_items_.Count));
        foreach (ActivityRewardItem _iter5 in this.reward_items_)
        {
          _iter5.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder( "ActivitySignCountData(");
    __sb.Append("month_: ");
    __sb.Append(this.month_);
    __sb.Append(",count_: ");
    __sb.Append(this.count_);
    __sb.Append(",need_day_charge_: ");
    __sb.Append(this.need_day_charge_);
    __sb.Append(",gold_: ");
    __sb.Append(this.gold_);
    __sb.Append(",silver_: ");
    __sb.Append(this.silver_);
    __sb.Append(",sign_events_: ");
    // A null sign_events_ appends nothing here rather than <null>. reward_items_ prints the
    // List<T> type name, not its items.
    __sb.Append(this.sign_events_);
    __sb.Append(",reward_items_: ");
    __sb.Append( this.reward_items_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
