/*
 * Extends FullPlayerInfo with a signed-byte-keyed attribute-change map, four nested state structs
 * and a buff list, and carries them through Thrift protocols and deep copies. Read and Write
 * handle the base class first and then a second struct holding this class's own fields, so the two
 * halves must be read in the order they were written. Wire IDs are 1 for the map, 4 to 7 for the
 * structs and 8 for the list. Read skips any other ID and any field with an unexpected type.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class SceneFullPlayerInfo : FullPlayerInfo,  TBase
{
  /// <summary>
  /// Written as field 1 with byte keys and struct values, so keys are limited to the range -128 to
  /// 127.
  /// </summary>
  public Map<SByte, AttrChangeInfo> attr_changes_ = new Map<SByte,AttrChangeInfo>(0);
  /// <summary>
  /// 基础游戏状态数据
  /// </summary>
  public CreatureBaseGameStateData base_state_data_ = new CreatureBaseGameStateData();

  /// <summary>
  /// 限制数据
  /// </summary>
  public CreatureLimitData limit_data_ = new CreatureLimitData();

  /// <summary>
  /// 免疫数据
  /// </summary>
  public CreatureImmunityData immunity_data_ = new CreatureImmunityData();

  /// <summary>
  /// 可见数据
  /// </summary>
  public CreatureVisiableData visiable_data_ = new CreatureVisiableData();

  /// <summary>
  /// buff信息
  /// </summary>
  public List<CreatureBuffInfo> buffs_info_ = new List<CreatureBuffInfo>();
  public SceneFullPlayerInfo()
  {
  }

  /// <summary>
  /// Copies src over the default members, so src must be non-null.
  /// </summary>
  public SceneFullPlayerInfo(SceneFullPlayerInfo src)
  {
    Clone(src);
  }

  /// <summary>
  /// Copies the base part first and then each member. The nested structs are cloned into the
  /// instances this object already holds. Map and list entries are rebuilt as new objects, so none
  /// of them is shared with src.
  /// </summary>
  public void Clone(SceneFullPlayerInfo src)
  {
    base.Clone(src);
    
    attr_changes_.Reset(src.attr_changes_.Count);
    Map<SByte, AttrChangeInfo>.Enumerator attr_changes_PAIR = src.attr_changes_.GetEnumerator();
    SByte attr_changes_KEY = 0;
    AttrChangeInfo attr_changes_VALUE = new AttrChangeInfo();
    while (attr_changes_PAIR.MoveNext())
    {
        attr_changes_KEY = (SByte)0;
        // Each entry gets a fresh value. Reusing one object would leave every key pointing at it,
        // holding only the last copied value.
        attr_changes_VALUE = new AttrChangeInfo();
        var attr_changes_temp0 = attr_changes_PAIR.Current;
        attr_changes_KEY=attr_changes_temp0.Key;
        attr_changes_VALUE.Clone((AttrChangeInfo)(((KeyValuePair<SByte, AttrChangeInfo>)(attr_changes_PAIR.Current)).Value));
        attr_changes_[attr_changes_KEY] = attr_changes_VALUE;
    }
    
    base_state_data_.Clone(src.base_state_data_);
    
    limit_data_.Clone(src.limit_data_);
    
    immunity_data_.Clone(src.immunity_data_);
    
    visiable_data_.Clone(src.visiable_data_);
    
    // With 3 source buffs, the list is emptied, given capacity 3 and refilled with three cloned
    // objects. Clear must run before Capacity is set, because List does not allow Capacity to be
    // smaller than Count.
    buffs_info_.Clear();
    buffs_info_.Capacity = src.buffs_info_.Count;
    for(int _i1 = 0; _i1 < src.buffs_info_.Count; ++_i1)
    {
      CreatureBuffInfo _item2 = new CreatureBuffInfo();
      _item2.Clone(src.buffs_info_[_i1]);
      buffs_info_.Add(_item2);
    }
  }

  /// <summary>
  /// Reads the base struct, then loops over this struct's fields until the Stop marker. A field
  /// missing from the stream leaves its member unchanged. Nested structs are read into existing
  /// instances, and each collection is cleared only inside its own case.
  /// </summary>
  public override void Read (TProtocol iprot)
  {
    base.Read(iprot);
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
          if (field.Type == TType.Map) {
            {
              // Emptied first so that entries from an earlier Read or Clone do not mix with the
              // incoming map.
              attr_changes_.Clear();
              TMap _map3 = iprot.ReadMapBegin();
              attr_changes_.Reset(_map3.Count);
              for( int _i4 = 0; _i4 < _map3.Count; ++_i4)
              {  
                SByte _key5 = 0;
                AttrChangeInfo _val6 = new AttrChangeInfo();
                _key5 = iprot.ReadByte();
                _val6.Read(iprot);
                attr_changes_[_key5] = _val6;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            // A known ID with the wrong wire type is skipped, the same as an unknown ID.
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Struct) {
            base_state_data_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.Struct) {
            limit_data_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.Struct) {
            immunity_data_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.Struct) {
            visiable_data_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.List) {
            {
              buffs_info_.Clear();
              TList _list7 = iprot.ReadListBegin();
              buffs_info_.Capacity = _list7.Count;
              for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
              {
                CreatureBuffInfo _elem9 = new CreatureBuffInfo();
                _elem9.Read(iprot);
                buffs_info_.Add(_elem9);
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
  /// Writes the base struct, then this class's struct. The IDs set here must match the cases in
  /// Read, or the receiver drops the values.
  /// </summary>
  public override void Write(TProtocol oprot) {
    base.Write(oprot);
    TStruct struc = new TStruct("SceneFullPlayerInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A member set to null is left out of the output, so a reader keeps its previous value for
    // that field.
    if (attr_changes_ != null) {
      field.Name = "attr_changes_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, attr_changes_.Count));
        Map<SByte, AttrChangeInfo>.Enumerator _PAIR = attr_changes_.GetEnumerator();
        while (_PAIR.MoveNext())
        {
          oprot.WriteByte(_PAIR.Current.Key);
          {{ _PAIR.Current.Value.Write(oprot); }};
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }

    if (base_state_data_ != null) {
      field.Name = "base_state_data_";
      field.Type = TType.Struct;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      base_state_data_.Write(oprot);
      oprot.WriteFieldEnd();
    }

    if (limit_data_ != null) {
      field.Name = "limit_data_";
      field.Type = TType.Struct;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      limit_data_.Write(oprot);
      oprot.WriteFieldEnd();
    }

    if (immunity_data_ != null) {
      field.Name = "immunity_data_";
      field.Type = TType.Struct;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      immunity_data_.Write(oprot);
      oprot.WriteFieldEnd();
    }

    if (visiable_data_ != null) {
      field.Name = "visiable_data_";
      field.Type = TType.Struct;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      visiable_data_.Write(oprot);
      oprot.WriteFieldEnd();
    }

    if (buffs_info_ != null) {
      field.Name = "buffs_info_";
      field.Type = TType.List;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      {
        // The declared element count must equal the number of structs the loop writes, because
        // Read uses it to know where the list ends.
        oprot.WriteListBegin(new TList(TType.Struct, buffs_info_.Count));
        foreach (CreatureBuffInfo _iter10 in buffs_info_)
        {
          {_iter10.Write(oprot);}
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }

    // This Stop marker is what ends Read's field loop.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Only the four nested structs are checked for null. The map and list are passed straight to
  /// StringBuilder.Append.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("SceneFullPlayerInfo(");
    __sb.Append(base.ToString());
    __sb.Append("attr_changes_: ");
    __sb.Append(attr_changes_);
    __sb.Append(",base_state_data_: ");
    __sb.Append(base_state_data_== null ? "<null>" : base_state_data_.ToString());
    __sb.Append(",limit_data_: ");
    __sb.Append(limit_data_== null ? "<null>" : limit_data_.ToString());
    __sb.Append(",immunity_data_: ");
    __sb.Append(immunity_data_== null ? "<null>" : immunity_data_.ToString());
    __sb.Append(",visiable_data_: ");
    __sb.Append(visiable_data_== null ? "<null>" : visiable_data_.ToString());
    __sb.Append(",buffs_info_: ");
    __sb.Append(buffs_info_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
