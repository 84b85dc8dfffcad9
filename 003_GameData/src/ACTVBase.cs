/*
 * Holds an activity's type byte and a list of 16-bit reward entries, and copies them from another
 * instance or moves them to and from a Thrift protocol. Write emits field 1, then field 3, then a
 * stop marker. Read loops over whatever fields arrive, keeps the two IDs it knows and skips the
 * rest. Fields absent from the stream keep their current values. Subclasses call Clone, Read and
 * Write here first and then handle their own fields.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// 活动
/// </summary>
public class ACTVBase : TBase
{

  /// <summary>
  /// Carried on the wire as a Thrift Byte, which is signed, so only values from -128 to 127 survive
  /// a write and read.
  /// </summary>
  public sbyte type_ = 0;
  /// <summary>
  /// 奖励池
  /// </summary>

  public List<short> reward_list = new List<short>();

  public ACTVBase()
  {
  }

  public ACTVBase(ACTVBase src)
  {
    Clone(src);
  }

  public void Clone(ACTVBase src)
  {
    this.type_ = src.type_;
    // Clearing first makes the copy replace the existing entries instead of appending to them.
    // Setting Capacity to the source count lets the adds run without regrowing the list.
    reward_list.Clear();
    reward_list.Capacity = src.reward_list.Count;
    for(int _i552 = 0; _i552 < src.reward_list.Count; ++_i552)
    {
      short _item553 = 0;
      _item553 = src.reward_list[_i552];
      reward_list.Add(_item553);
    }
  }

  /// <summary>
  /// An unknown field ID, or a known ID arriving with an unexpected wire type, is skipped instead
  /// of raising an error, and that field keeps its previous value.
  /// </summary>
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
          if (field.Type == TType.Byte) {
            type_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.List) {
            {
              // The list is emptied only when field 3 is present. For example, a stream carrying
              // [3, 7] leaves exactly two entries, while a stream without field 3 keeps the old
              // list untouched.
              reward_list.Clear();
              TList _list554 = iprot.ReadListBegin();
              for(int _i555 = 0; _i555 < _list554.Count; ++_i555)
              {
                short _elem556 = 0;
                _elem556 = iprot.ReadI16();
                reward_list.Add(_elem556);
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

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("ACTVBase");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "type_";
    field.Type = TType.Byte;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(type_);
    oprot.WriteFieldEnd();
    // type_ is always written, but the list only when it is non-null. A null list is omitted, and
    // a reader then keeps its own list.
    if (reward_list != null) {
      field.Name = "reward_list";
      field.Type = TType.List;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.I16, reward_list.Count));
        foreach (short _iter557 in reward_list)
        {
          oprot.WriteI16(_iter557);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("ACTVBase(");
    __sb.Append("type_: ");
    __sb.Append(type_);
    __sb.Append(",reward_list: ");
    __sb.Append(reward_list);
    __sb.Append(")");
    return __sb.ToString();
  }

}
