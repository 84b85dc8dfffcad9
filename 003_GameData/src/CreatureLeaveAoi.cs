// Thrift-generated form, written from its callers: creatures leaving the area of interest
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Carries a single list of BaseObjectInfo under wire field 1.
/// </summary>
public class CreatureLeaveAoi : TBase
{
  public List<BaseObjectInfo> creature_infos_ = new List<BaseObjectInfo>();

  public CreatureLeaveAoi() {
  }

  public CreatureLeaveAoi(CreatureLeaveAoi src) {
    Clone(src);
  }

  /// <summary>
  /// Builds a new list and a new BaseObjectInfo for each entry, so the copy shares neither the list
  /// nor its elements with src. Null entries stay null, and a null source list gives a null list.
  /// </summary>
  public void Clone(CreatureLeaveAoi src) {
    if (src.creature_infos_ != null) {
      this.creature_infos_ = new List<BaseObjectInfo>();
      foreach (BaseObjectInfo _e1 in src.creature_infos_) {
        this.creature_infos_.Add(_e1 == null ? null : new BaseObjectInfo(_e1));
      }
    } else {
      this.creature_infos_ = null;
    }
  }

  /// <summary>
  /// When field 1 arrives as a List, it replaces creature_infos_ with a new list instead of
  /// appending to the old one. The element count comes from the list header, and each element is
  /// read as a nested struct. A field 1 of another type is skipped, and the old list is kept.
  /// </summary>
  public virtual void Read(TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.List) {
            creature_infos_ = new List<BaseObjectInfo>();
            TList _list2 = iprot.ReadListBegin();
            for (int _i3 = 0; _i3 < _list2.Count; ++_i3) {
              BaseObjectInfo _elem4;
              _elem4 = new BaseObjectInfo();
              _elem4.Read(iprot);
              creature_infos_.Add(_elem4);
            }
            iprot.ReadListEnd();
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
  /// Writes field 1 only when the list is non-null. The header records TType.Struct and Count, so
  /// an empty list still goes out as a zero-length list, which Read turns back into an empty list.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("CreatureLeaveAoi");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (creature_infos_ != null) {
      field.Name = "creature_infos_";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteListBegin(new TList(TType.Struct, creature_infos_.Count));
      foreach (BaseObjectInfo _iter5 in creature_infos_) {
        _iter5.Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("CreatureLeaveAoi(");
    __sb.Append("creature_infos_: ");
    __sb.Append((object)creature_infos_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
