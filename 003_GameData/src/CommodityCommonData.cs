/*
 * Carries a flat record of fifteen numeric fields (a class id, price, discount, level and VIP
 * minimums, counts, purchase limits, two expiry values, a shelf, a pay type and a pay item id) and
 * moves it through a Thrift protocol. There are no nested objects, so Clone is a plain
 * field-by-field copy. Read walks the incoming fields by ID 1 to 15 and only assigns a field when
 * both the ID and the wire type match. Write always emits all fifteen fields in ID order, so a
 * record written here and read back sets every field.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public class CommodityCommonData : TBase
{
  /// <summary>
  /// Wire field 1, I32. The int fields (this one and the price, the two expiry values and the pay
  /// item id) each take four bytes on the wire.
  /// </summary>
  public int class_id_ = 0;

  /// <summary>
  /// Wire field 2, a single signed byte; any sbyte field here holds only -128..127, so a value such
  /// as 200 cannot be stored in it.
  /// </summary>
  public sbyte sale_status_ = 0;

  public int price_ = 0;

  /// <summary>
  /// Wire field 4, one byte like the level and VIP minimums that follow.
  /// </summary>
  public sbyte discount_ = 0;

  public sbyte min_level_ = 0;

  public sbyte min_vip_ = 0;

  /// <summary>
  /// Wire field 7, I16, so it holds -32768..32767; the count and buy-limit fields use the same
  /// width.
  /// </summary>
  public short value_ = 0;

  public short count_ = 0;

  /// <summary>
  /// Wire field 9; Write sends it as a byte just before its companion limit value, field 10.
  /// </summary>
  public sbyte buy_times_limit_type_ = 0;

  public short buy_times_limit_ = 0;

  /// <summary>
  /// Wire field 11, I32. The code gives this and the next field no unit: they are copied and
  /// serialized as plain ints.
  /// </summary>
  public int expiry_date_ = 0;

  public int discount_expiry_date_ = 0;

  public sbyte shelf_id_ = 0;

  /// <summary>
  /// Wire field 14, one byte, written just before the pay item id, field 15.
  /// </summary>
  public sbyte pay_type_ = 0;

  public int pay_item_classid_ = 0;

  public CommodityCommonData()
  {
  }

  /// <summary>
  /// Copy constructor; it goes through Clone, so the source must be non-null.
  /// </summary>
  public CommodityCommonData(CommodityCommonData src)
  {
    Clone(src);
  }

  /// <summary>
  /// Every field is a value type, so assigning each one gives a full independent copy. A field
  /// added later must also be added here, or copies will keep that field's default.
  /// </summary>
  public void Clone(CommodityCommonData src)
  {
    class_id_ = src.class_id_;
    sale_status_ = src.sale_status_;
    price_ = src.price_;
    discount_ = src.discount_;
    min_level_ = src.min_level_;
    min_vip_ = src.min_vip_;
    value_ = src.value_;
    count_ = src.count_;
    buy_times_limit_type_ = src.buy_times_limit_type_;
    buy_times_limit_ = src.buy_times_limit_;
    expiry_date_ = src.expiry_date_;
    discount_expiry_date_ = src.discount_expiry_date_;
    shelf_id_ = src.shelf_id_;
    pay_type_ = src.pay_type_;
    pay_item_classid_ = src.pay_item_classid_;
  }

  /// <summary>
  /// Reads field headers until Stop. A field missing from the stream keeps its current value
  /// instead of being reset to 0, so re-reading into a used instance can leave old values behind.
  /// </summary>
  public virtual void Read(TProtocol iprot)
  {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop)
        break;
      // The IDs here must match those in Write; the pairing of ID and wire type is the contract
      // with the other side of the protocol.
      switch (field.ID)
      {
        case 1:
          // Checking the wire type keeps a value sent with another type, for example an I64 under
          // ID 1, from being read at the wrong width. The value is skipped and class_id_ keeps its
          // old value.
          if (field.Type == TType.I32)
          {
            class_id_ = iprot.ReadI32();
          }
          else
          {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Byte)
          {
            sale_status_ = iprot.ReadByte();
          }
          else
          {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32)
          {
            price_ = iprot.ReadI32();
          }
          else
          {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Byte)
          {
            discount_ = iprot.ReadByte();
          }
          else
          {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.Byte)
          {
            min_level_ = iprot.ReadByte();
          }
          else
          {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.Byte)
          {
            min_vip_ = iprot.ReadByte();
          }
          else
          {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.I16)
          {
            value_ = iprot.ReadI16();
          }
          else
          {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.I16)
          {
            count_ = iprot.ReadI16();
          }
          else
          {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.Byte)
          {
            buy_times_limit_type_ = iprot.ReadByte();
          }
          else
          {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 10:
          if (field.Type == TType.I16)
          {
            buy_times_limit_ = iprot.ReadI16();
          }
          else
          {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 11:
          if (field.Type == TType.I32)
          {
            expiry_date_ = iprot.ReadI32();
          }
          else
          {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 12:
          if (field.Type == TType.I32)
          {
            discount_expiry_date_ = iprot.ReadI32();
          }
          else
          {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 13:
          if (field.Type == TType.Byte)
          {
            shelf_id_ = iprot.ReadByte();
          }
          else
          {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 14:
          if (field.Type == TType.Byte)
          {
            pay_type_ = iprot.ReadByte();
          }
          else
          {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 15:
          if (field.Type == TType.I32)
          {
            pay_item_classid_ = iprot.ReadI32();
          }
          else
          {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // IDs outside 1..15 are skipped whole, so a stream carrying extra fields still parses and
        // the loop continues at the next header.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      // Called for every field, including skipped ones, to keep ReadFieldBegin/ReadFieldEnd pairs
      // balanced for protocols that track nesting.
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Writes the fields unconditionally in ascending ID order, each with the same wire type Read
  /// expects for that ID.
  /// </summary>
  public virtual void Write(TProtocol oprot)
  {
    TStruct struc = new TStruct("CommodityCommonData");
    oprot.WriteStructBegin(struc);
    // One TField object serves all fifteen headers; each block sets Name, Type and ID before
    // WriteFieldBegin, so no value carries over from the previous field.
    TField field = new TField();
    field.Name = "class_id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(class_id_);
    oprot.WriteFieldEnd();
    field.Name = "sale_status_";
    field.Type = TType.Byte;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(sale_status_);
    oprot.WriteFieldEnd();
    field.Name = "price_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(price_);
    oprot.WriteFieldEnd();
    field.Name = "discount_";
    field.Type = TType.Byte;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(discount_);
    oprot.WriteFieldEnd();
    field.Name = "min_level_";
    field.Type = TType.Byte;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(min_level_);
    oprot.WriteFieldEnd();
    field.Name = "min_vip_";
    field.Type = TType.Byte;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(min_vip_);
    oprot.WriteFieldEnd();
    field.Name = "value_";
    field.Type = TType.I16;
    field.ID = 7;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(value_);
    oprot.WriteFieldEnd();
    field.Name = "count_";
    field.Type = TType.I16;
    field.ID = 8;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(count_);
    oprot.WriteFieldEnd();
    field.Name = "buy_times_limit_type_";
    field.Type = TType.Byte;
    field.ID = 9;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(buy_times_limit_type_);
    oprot.WriteFieldEnd();
    field.Name = "buy_times_limit_";
    field.Type = TType.I16;
    field.ID = 10;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(buy_times_limit_);
    oprot.WriteFieldEnd();
    field.Name = "expiry_date_";
    field.Type = TType.I32;
    field.ID = 11;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(expiry_date_);
    oprot.WriteFieldEnd();
    field.Name = "discount_expiry_date_";
    field.Type = TType.I32;
    field.ID = 12;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(discount_expiry_date_);
    oprot.WriteFieldEnd();
    field.Name = "shelf_id_";
    field.Type = TType.Byte;
    field.ID = 13;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(shelf_id_);
    oprot.WriteFieldEnd();
    field.Name = "pay_type_";
    field.Type = TType.Byte;
    field.ID = 14;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(pay_type_);
    oprot.WriteFieldEnd();
    field.Name = "pay_item_classid_";
    field.Type = TType.I32;
    field.ID = 15;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(pay_item_classid_);
    oprot.WriteFieldEnd();
    // The Stop field ends the loop in Read on the receiving side.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Lists every field in ID order on one line, for example "CommodityCommonData(class_id_:
  /// 5,sale_status_: 1,...)".
  /// </summary>
  public override string ToString()
  {
    StringBuilder __sb = new StringBuilder("CommodityCommonData(");
    __sb.Append("class_id_: ");
    __sb.Append(class_id_);
    __sb.Append(",sale_status_: ");
    __sb.Append(sale_status_);
    __sb.Append(",price_: ");
    __sb.Append(price_);
    __sb.Append(",discount_: ");
    __sb.Append(discount_);
    __sb.Append(",min_level_: ");
    __sb.Append(min_level_);
    __sb.Append(",min_vip_: ");
    __sb.Append(min_vip_);
    __sb.Append(",value_: ");
    __sb.Append(value_);
    __sb.Append(",count_: ");
    __sb.Append(count_);
    __sb.Append(",buy_times_limit_type_: ");
    __sb.Append(buy_times_limit_type_);
    __sb.Append(",buy_times_limit_: ");
    __sb.Append(buy_times_limit_);
    __sb.Append(",expiry_date_: ");
    __sb.Append(expiry_date_);
    __sb.Append(",discount_expiry_date_: ");
    __sb.Append(discount_expiry_date_);
    __sb.Append(",shelf_id_: ");
    __sb.Append(shelf_id_);
    __sb.Append(",pay_type_: ");
    __sb.Append(pay_type_);
    __sb.Append(",pay_item_classid_: ");
    __sb.Append(pay_item_classid_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
