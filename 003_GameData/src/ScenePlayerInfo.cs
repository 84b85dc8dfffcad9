/*
 * Extends PlayerInfo with a signed-byte-keyed attribute-change map, four nested state structs and
 * two signed-byte-keyed maps of ServantItemData, and carries them through Thrift protocols and
 * deep copies. Read and Write handle the base class first and then a second struct holding this
 * class's own fields, so both halves must be read in the order they were written. Wire IDs are 1
 * for the attribute map, 5 to 8 for the state structs, and 16 and 17 for the two servant maps.
 * Read skips any other ID and any mismatched type. Clone copies the nested structs into the
 * existing members and rebuilds every map entry as a new object.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class ScenePlayerInfo : PlayerInfo,  TBase
{
  /// <summary>
  /// Serialized as field 1 with byte keys and struct values, so keys are limited to the sbyte range
  /// -128 to 127.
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
  /// 参战仆从信息集合
  /// </summary>
  public Map<SByte, ServantItemData> fight_servants_ = new Map<SByte,ServantItemData>(0);

  /// <summary>
  /// 助战仆从信息集合
  /// </summary>
  public Map<SByte, ServantItemData> assist_servants_ = new Map<SByte,ServantItemData>(0);
  public ScenePlayerInfo()
  {
  }

  /// <summary>
  /// Builds a copy of src on top of the default members, so src must be non-null.
  /// </summary>
  public ScenePlayerInfo(ScenePlayerInfo src)
  {
    Clone(src);
  }

  /// <summary>
  /// Copies the base part first and then each member in declaration order. Each of the three maps
  /// is sized from src's count and refilled entry by entry with freshly created values, so no map
  /// value instance is shared with src. The four state structs are cloned into the instances
  /// already held here.
  /// </summary>
  public void Clone(ScenePlayerInfo src)
  {
    base.Clone(src);
    
    attr_changes_.Reset(src.attr_changes_.Count);
    Map<SByte, AttrChangeInfo>.Enumerator attr_changes_PAIR = src.attr_changes_.GetEnumerator();
    SByte attr_changes_KEY = 0;
    AttrChangeInfo attr_changes_VALUE = new AttrChangeInfo();
    while (attr_changes_PAIR.MoveNext())
    {
        attr_changes_KEY = (SByte)0;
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
    
    fight_servants_.Reset(src.fight_servants_.Count);
    Map<SByte, ServantItemData>.Enumerator fight_servants_PAIR = src.fight_servants_.GetEnumerator();
    SByte fight_servants_KEY = 0;
    ServantItemData fight_servants_VALUE = new ServantItemData();
    while (fight_servants_PAIR.MoveNext())
    {
        fight_servants_KEY = (SByte)0;
        // Creating the value inside the loop matters. With two source servants under keys 0 and 1,
        // each key gets its own ServantItemData. A single instance reused across iterations would
        // leave both keys pointing at one object holding the last copy.
        fight_servants_VALUE = new ServantItemData();
        var fight_servants_temp1 = fight_servants_PAIR.Current;
        fight_servants_KEY=fight_servants_temp1.Key;
        fight_servants_VALUE.Clone((ServantItemData)(((KeyValuePair<SByte, ServantItemData>)(fight_servants_PAIR.Current)).Value));
        fight_servants_[fight_servants_KEY] = fight_servants_VALUE;
    }
    
    assist_servants_.Reset(src.assist_servants_.Count);
    Map<SByte, ServantItemData>.Enumerator assist_servants_PAIR = src.assist_servants_.GetEnumerator();
    SByte assist_servants_KEY = 0;
    ServantItemData assist_servants_VALUE = new ServantItemData();
    while (assist_servants_PAIR.MoveNext())
    {
        assist_servants_KEY = (SByte)0;
        assist_servants_VALUE = new ServantItemData();
        var assist_servants_temp2 = assist_servants_PAIR.Current;
        assist_servants_KEY=assist_servants_temp2.Key;
        assist_servants_VALUE.Clone((ServantItemData)(((KeyValuePair<SByte, ServantItemData>)(assist_servants_PAIR.Current)).Value));
        assist_servants_[assist_servants_KEY] = assist_servants_VALUE;
    }
    
  }

  /// <summary>
  /// Reads the base struct, then this struct's fields until the Stop marker. A field missing from
  /// the stream leaves its member unchanged. The state structs are read into existing instances,
  /// and each map is cleared only inside its own case.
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
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // The struct IDs here run from 5 to 8 and must stay equal to those in Write. A value sent
        // under any other ID lands in the default branch and is dropped.
        case 5:
          if (field.Type == TType.Struct) {
            base_state_data_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.Struct) {
            limit_data_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.Struct) {
            immunity_data_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.Struct) {
            visiable_data_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 16:
          if (field.Type == TType.Map) {
            {
              // Emptied first so that servants from an earlier Read or Clone do not remain
              // alongside the incoming entries. The count from the map header then drives the
              // loop.
              fight_servants_.Clear();
              TMap _map7 = iprot.ReadMapBegin();
              fight_servants_.Reset(_map7.Count);
              for( int _i8 = 0; _i8 < _map7.Count; ++_i8)
              {  
                SByte _key9 = 0;
                ServantItemData _val10 = new ServantItemData();
                // Each entry is a byte key followed directly by a full ServantItemData struct. The
                // key must be read before the value, or the stream falls out of alignment.
                _key9 = iprot.ReadByte();
                _val10.Read(iprot);
                fight_servants_[_key9] = _val10;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 17:
          if (field.Type == TType.Map) {
            {
              assist_servants_.Clear();
              TMap _map11 = iprot.ReadMapBegin();
              assist_servants_.Reset(_map11.Count);
              for( int _i12 = 0; _i12 < _map11.Count; ++_i12)
              {  
                SByte _key13 = 0;
                ServantItemData _val14 = new ServantItemData();
                _key13 = iprot.ReadByte();
                _val14.Read(iprot);
                assist_servants_[_key13] = _val14;
              }
              iprot.ReadMapEnd();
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
  /// Writes the base struct, then this class's own struct, with each member under the ID that Read
  /// expects. The shared TField gets a new name, type and ID before every field.
  /// </summary>
  public override void Write(TProtocol oprot) {
    base.Write(oprot);
    TStruct struc = new TStruct("ScenePlayerInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null member is omitted rather than written as empty, so a reader keeps its previous value
    // for that field.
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
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      base_state_data_.Write(oprot);
      oprot.WriteFieldEnd();
    }

    if (limit_data_ != null) {
      field.Name = "limit_data_";
      field.Type = TType.Struct;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      limit_data_.Write(oprot);
      oprot.WriteFieldEnd();
    }

    if (immunity_data_ != null) {
      field.Name = "immunity_data_";
      field.Type = TType.Struct;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      immunity_data_.Write(oprot);
      oprot.WriteFieldEnd();
    }

    if (visiable_data_ != null) {
      field.Name = "visiable_data_";
      field.Type = TType.Struct;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      visiable_data_.Write(oprot);
      oprot.WriteFieldEnd();
    }

    if (fight_servants_ != null) {
      field.Name = "fight_servants_";
      field.Type = TType.Map;
      field.ID = 16;
      oprot.WriteFieldBegin(field);
      {
        // The count in the map header tells the reader how many key-value pairs follow, so it must
        // equal the number the loop writes.
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, fight_servants_.Count));
        Map<SByte, ServantItemData>.Enumerator _PAIR = fight_servants_.GetEnumerator();
        while (_PAIR.MoveNext())
        {
          oprot.WriteByte(_PAIR.Current.Key);
          {{var fight_servants_temp15 = _PAIR.Current;
              fight_servants_temp15.Value.Write(oprot);
            }};
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }

    if (assist_servants_ != null) {
      field.Name = "assist_servants_";
      field.Type = TType.Map;
      field.ID = 17;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, assist_servants_.Count));
        Map<SByte, ServantItemData>.Enumerator _PAIR = assist_servants_.GetEnumerator();
        while (_PAIR.MoveNext())
        {
          oprot.WriteByte(_PAIR.Current.Key);
          {{ _PAIR.Current.Value.Write(oprot); }};
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }

    // Closes this class's struct with the Stop marker that ends Read's field loop.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Starts with the base text and then appends each member. Only the four state structs get a
  /// "&lt;null&gt;" check; the three maps go straight to StringBuilder.Append.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("ScenePlayerInfo(");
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
    __sb.Append(",fight_servants_: ");
    __sb.Append(fight_servants_);
    __sb.Append(",assist_servants_: ");
    __sb.Append(assist_servants_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
