/*
 * Sends a CreatureInfo struct (ID 1) together with a list of 64-bit player ids (ID 2) through a
 * Thrift protocol. Write emits each field only when it is non-null, and the list goes out as an
 * I64 list header followed by its elements. Read and Clone both clear the list before filling it,
 * so a received or copied list replaces the old contents instead of appending. If field 2 is
 * absent from a message, the list keeps what it held before.
 */
using System.Collections.Generic;

/// <summary>
/// creature_info_ and effected_player_ids_ start as empty instances so Read and Clone can fill them
/// in place.
/// </summary>
public class MiscUpdateCreatureInfoSG : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
  public CreatureInfo creature_info_ = new CreatureInfo();

  public List<long> effected_player_ids_ = new List<long>();

  public MiscUpdateCreatureInfoSG() {
  }

  public MiscUpdateCreatureInfoSG(MiscUpdateCreatureInfoSG src) {
    Clone(src);
  }

  public void Clone(MiscUpdateCreatureInfoSG src) {
    creature_info_.Clone(src.creature_info_);
    // Clearing first makes the copy an exact replacement. For example, a target holding [1, 2, 3]
    // cloned from a src holding [5, 9] ends up with [5, 9] and Capacity 2.
    effected_player_ids_.Clear();
    effected_player_ids_.Capacity = src.effected_player_ids_.Count;
    for (int _i0 = 0; _i0 < src.effected_player_ids_.Count; ++_i0)
    {
      long _item1;
      _item1 = (long)(src.effected_player_ids_[_i0]);
      effected_player_ids_.Add(_item1);
    }
  }

  public virtual void Read (Thrift.Protocol.TProtocol iprot)
  {
    Thrift.Protocol.TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == Thrift.Protocol.TType.Struct) {
            creature_info_.Read(iprot);
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.List) {
            {
              // The list is cleared before reading, so two list fields in one message leave only
              // the second list's elements.
              effected_player_ids_.Clear();
              Thrift.Protocol.TList _list2 = iprot.ReadListBegin();
              // The element count comes from the wire. A negative count makes the Capacity setter
              // throw ArgumentOutOfRangeException, and a zero count leaves an empty list.
              effected_player_ids_.Capacity = _list2.Count;
              // Each element is read as I64 with no type check; the list header's element type is
              // not compared against I64.
              for (int _i3 = 0; _i3 < _list2.Count; ++_i3)
              {
                long _elem4;
                _elem4 = 0;
                _elem4 = iprot.ReadI64();
                effected_player_ids_.Add(_elem4);
              }
              iprot.ReadListEnd();
            }
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("MiscUpdateCreatureInfoSG");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    if (creature_info_ != null) {
      field.Name = "creature_info_";
      field.Type = Thrift.Protocol.TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      creature_info_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (effected_player_ids_ != null) {
      field.Name = "effected_player_ids_";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      {
        // The header count is taken from the same list the foreach walks, so the count and the
        // number of elements written agree.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I64, effected_player_ids_.Count));
        foreach (long _iter5 in effected_player_ids_)
        {
          oprot.WriteI64(_iter5);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("MiscUpdateCreatureInfoSG(");
    __sb.Append("creature_info_: ");
    __sb.Append(creature_info_== null ? "<null>" : creature_info_.ToString());
    __sb.Append(",effected_player_ids_: ");
    // This appends the List's own ToString, which yields its type name, not the ids it holds.
    __sb.Append(effected_player_ids_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
