/*
 * Holds an activity's data and moves it through Thrift. The data is two embedded structs
 * (respawn_data_ and defend_params), four keyed tables, one scene list and four short values.
 * Clone copies another instance field by field and builds a fresh element object for every map and
 * list entry. Read and Write carry the same data over a TProtocol. Both methods hand the protocol
 * to the ACTVBase part first and only then handle this class's own struct. The base data therefore
 * always comes before this struct on the wire, and Read and Write must keep that order in step.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Collections;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
/// <summary>
/// Each field is identified on the wire by the numeric ID used in Read and Write (1 to 5, 10, and
/// 20 to 24), not by its name. If an ID is renumbered, data written under the old number falls into
/// Read's default branch and is skipped.
/// </summary>
public class ActivityDefendData : ACTVBase, TBase
{
  /// <summary>
  /// Reference fields start non-null because Clone and Read call into these instances in place.
  /// Write and ToString check for null, but Clone does not.
  /// </summary>
  public DragonTowerRespawnData respawn_data_ = new DragonTowerRespawnData();
  public CoreSystem.Basis.Map<short,DragonTowerCommodityData> commodities_ = new CoreSystem.Basis.Map< short, DragonTowerCommodityData >(0);
  public short init_scene_no_ = 0;
  /// <summary>
  /// This is the only map here with an sbyte key, sent as a Thrift Byte. The other three maps use
  /// I16 keys.
  /// </summary>
  public CoreSystem.Basis.Map<sbyte,DragonTowerRewardType> reward_type_ = new CoreSystem.Basis.Map< sbyte, DragonTowerRewardType >(0);
  public short max_floor_ = 0;
  /// <summary>
  /// Order is kept: Read appends elements in the order they arrive, and Write emits them in list
  /// order.
  /// </summary>
  public List<DragonTowerSceneInfo> scene_list_ = new List<DragonTowerSceneInfo>();
  public DefendParams defend_params = new DefendParams();
  public CoreSystem.Basis.Map<short,DragonTowerData> tower_datas_ = new CoreSystem.Basis.Map< short, DragonTowerData >(0);
  public CoreSystem.Basis.Map<short,DragonTowerMonsterData> monster_datas_ = new CoreSystem.Basis.Map< short, DragonTowerMonsterData >(0);
  public short move_upper_floor_ = 0;
  public short minimum_upper_floor_ = 0;
  public ActivityDefendData() {
  }

  public ActivityDefendData( ActivityDefendData src)  {
    this.Clone(src);
  }

  /// <summary>
  /// Primitive fields are copied by assignment. The two embedded structs are filled by calling
  /// Clone on this object's existing instances. Each map or list entry is copied into a newly
  /// created element, so at this level the copy shares no element objects with src. Every reference
  /// field of both objects must be non-null, since each one is dereferenced without a check.
  /// </summary>
  public void Clone(ActivityDefendData src)
  {
  	  base.Clone( src);
    this.respawn_data_.Clone(src.respawn_data_);
    {
      // Reset receives the source count before the map is refilled. Each source pair gets a new
      // DragonTowerCommodityData whose content comes from Clone, so later changes to src's values
      // do not show through here.
      this.commodities_.Reset( src.commodities_.Count);
      IEnumerator<KeyValuePair<short,DragonTowerCommodityData>> _iter20 = src.commodities_.GetEnumerator();
      while( _iter20.MoveNext())
      {
        short _key21 = 0;
        DragonTowerCommodityData _value22 = new DragonTowerCommodityData();
          _key21 = _iter20.Current.Key;
          _value22.Clone( _iter20.Current.Value);
        
        this.commodities_[_key21] = _value22;
      }
    }
    this.init_scene_no_ = src.init_scene_no_;
    {
      this.reward_type_.Reset( src.reward_type_.Count);
      IEnumerator<KeyValuePair<sbyte,DragonTowerRewardType>> _iter23 = src.reward_type_.GetEnumerator();
      while( _iter23.MoveNext())
      {
        sbyte _key24 = 0;
        DragonTowerRewardType _value25 = new DragonTowerRewardType();
          _key24 = _iter23.Current.Key;
          _value25.Clone( _iter23.Current.Value);
        
        this.reward_type_[_key24] = _value25;
      }
    }
    this.max_floor_ = src.max_floor_;
    {
      // Clear has to run before the Capacity assignment. List<T>.Capacity throws
      // ArgumentOutOfRangeException when set below the current Count, and emptying the list first
      // makes any non-negative count acceptable.
      this.scene_list_.Clear();
      this.scene_list_.Capacity = src.scene_list_.Count;
      for( int _index26 = 0; _index26 < src.scene_list_.Count; ++_index26)
      {
        DragonTowerSceneInfo _elem27 = new DragonTowerSceneInfo();
          _elem27.Clone( src.scene_list_[_index26]);
        
        this.scene_list_.Add( _elem27);
      }
    }
    this.defend_params.Clone(src.defend_params);
    {
      this.tower_datas_.Reset( src.tower_datas_.Count);
      IEnumerator<KeyValuePair<short,DragonTowerData>> _iter28 = src.tower_datas_.GetEnumerator();
      while( _iter28.MoveNext())
      {
        short _key29 = 0;
        DragonTowerData _value30 = new DragonTowerData();
          _key29 = _iter28.Current.Key;
          _value30.Clone( _iter28.Current.Value);
        
        this.tower_datas_[_key29] = _value30;
      }
    }
    {
      this.monster_datas_.Reset( src.monster_datas_.Count);
      IEnumerator<KeyValuePair<short,DragonTowerMonsterData>> _iter31 = src.monster_datas_.GetEnumerator();
      while( _iter31.MoveNext())
      {
        short _key32 = 0;
        DragonTowerMonsterData _value33 = new DragonTowerMonsterData();
          _key32 = _iter31.Current.Key;
          _value33.Clone( _iter31.Current.Value);
        
        this.monster_datas_[_key32] = _value33;
      }
    }
    this.move_upper_floor_ = src.move_upper_floor_;
    this.minimum_upper_floor_ = src.minimum_upper_floor_;
  }

  /// <summary>
  /// Fills this object from iprot after base.Read has consumed the ACTVBase portion. Fields may
  /// arrive in any order and are matched by ID. A field with an unknown ID, or whose wire type
  /// differs from the one expected, is skipped with TProtocolUtil.Skip, and its member keeps the
  /// value it had before Read. The loop ends only at the Stop marker.
  /// </summary>
  public override void Read(TProtocol iprot)
  {
    base.Read(iprot);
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
          if (field.Type == TType.Struct) {
            // Reads into the existing instance rather than a new one, so respawn_data_ must be
            // non-null when Read runs.
            this.respawn_data_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Map) {
            {
              // The map is cleared first, so a field 2 present in the stream replaces the old
              // contents rather than merging with them. If field 2 is absent, the old entries
              // stay. Each entry is read as an I16 key and then a value struct, in that order, and
              // stored through the indexer. A key repeated in the stream is therefore assigned
              // twice, with the later value written last.
              this.commodities_.Clear();
              TMap _map34 = iprot.ReadMapBegin();
              this.commodities_.Reset( _map34.Count);
              for( int _i35 = 0; _i35 < _map34.Count; ++_i35)
              {
                short _key36 = 0;
                DragonTowerCommodityData _val37 = new DragonTowerCommodityData();
                _key36 = iprot.ReadI16();
                _val37.Read( iprot);
                this.commodities_[_key36] = _val37;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I16) {
            this.init_scene_no_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Map) {
            {
              this.reward_type_.Clear();
              TMap _map38 = iprot.ReadMapBegin();
              this.reward_type_.Reset( _map38.Count);
              for( int _i39 = 0; _i39 < _map38.Count; ++_i39)
              {
                sbyte _key40 = 0;
                DragonTowerRewardType _val41 = new DragonTowerRewardType();
                // The key is read with ReadByte to match the TType.Byte key type that Write
                // declares for reward_type_.
                _key40 = iprot.ReadByte();
                _val41.Read( iprot);
                this.reward_type_[_key40] = _val41;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I16) {
            this.max_floor_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 10:
          if (field.Type == TType.List) {
            {
              // Clear comes before the Capacity assignment for the same reason as in Clone. The
              // count comes from the list header.
              this.scene_list_.Clear();
              TList _list42 = iprot.ReadListBegin();
              this.scene_list_.Capacity = _list42.Count;
              for( int _i43 = 0; _i43 < _list42.Count; ++_i43)
              {
                DragonTowerSceneInfo _elem44 = new DragonTowerSceneInfo();
                _elem44.Read( iprot);
                this.scene_list_.Add(_elem44);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 20:
          if (field.Type == TType.Struct) {
            // Like respawn_data_, defend_params is read into the existing instance and must be
            // non-null.
            this.defend_params.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 21:
          if (field.Type == TType.Map) {
            {
              this.tower_datas_.Clear();
              TMap _map45 = iprot.ReadMapBegin();
              this.tower_datas_.Reset( _map45.Count);
              for( int _i46 = 0; _i46 < _map45.Count; ++_i46)
              {
                short _key47 = 0;
                DragonTowerData _val48 = new DragonTowerData();
                _key47 = iprot.ReadI16();
                _val48.Read( iprot);
                this.tower_datas_[_key47] = _val48;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 22:
          if (field.Type == TType.Map) {
            {
              this.monster_datas_.Clear();
              TMap _map49 = iprot.ReadMapBegin();
              this.monster_datas_.Reset( _map49.Count);
              for( int _i50 = 0; _i50 < _map49.Count; ++_i50)
              {
                short _key51 = 0;
                DragonTowerMonsterData _val52 = new DragonTowerMonsterData();
                _key51 = iprot.ReadI16();
                _val52.Read( iprot);
                this.monster_datas_[_key51] = _val52;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 23:
          if (field.Type == TType.I16) {
            this.move_upper_floor_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 24:
          if (field.Type == TType.I16) {
            this.minimum_upper_floor_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown IDs are skipped, so a stream that carries extra fields still parses.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Writes the ACTVBase part first, then this struct in ID order. Struct, map and list fields are
  /// emitted only when non-null. The four short fields are always written, so a reader always
  /// receives IDs 3, 5, 23 and 24.
  /// </summary>
  public override void Write(TProtocol oprot) {
         base.Write( oprot);
    TStruct struc = new TStruct("ActivityDefendData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (this.respawn_data_ != null) {
      field.Name = "respawn_data_";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      this.respawn_data_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (this.commodities_ != null) {
      field.Name = "commodities_";
      field.Type = TType.Map;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      {
        // The map header carries the key type, value type and entry count. For example, if
        // commodities_ holds keys 3 and 7, the output is the header (I16, Struct, 2), then 3 and
        // its struct, then 7 and its struct. Entry order follows the Map enumerator.
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, this.commodities_.Count));
        IEnumerator<KeyValuePair<short,DragonTowerCommodityData>> _iter53 = this.commodities_.GetEnumerator();
        while (_iter53.MoveNext())
        {
          oprot.WriteI16(_iter53.Current.Key);
          _iter53.Current.Value.Write( oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    field.Name = "init_scene_no_";
    field.Type = TType.I16;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(this.init_scene_no_);
    oprot.WriteFieldEnd();
    if (this.reward_type_ != null) {
      field.Name = "reward_type_";
      field.Type = TType.Map;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, this.reward_type_.Count));
        IEnumerator<KeyValuePair<sbyte,DragonTowerRewardType>> _iter54 = this.reward_type_.GetEnumerator();
        while (_iter54.MoveNext())
        {
          oprot.WriteByte(_iter54.Current.Key);
          _iter54.Current.Value.Write( oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    field.Name = "max_floor_";
    field.Type = TType.I16;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(this.max_floor_);
    oprot.WriteFieldEnd();
    if (this.scene_list_ != null) {
      field.Name = "scene_list_";
      field.Type = TType.List;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, this.scene_list_.Count));
        foreach (DragonTowerSceneInfo _iter55 in this.scene_list_)
        {
          _iter55.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (this.defend_params != null) {
      field.Name = "defend_params";
      field.Type = TType.Struct;
      field.ID = 20;
      oprot.WriteFieldBegin(field);
      this.defend_params.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (this.tower_datas_ != null) {
      field.Name = "tower_datas_";
      field.Type = TType.Map;
      field.ID = 21;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, this.tower_datas_.Count));
        IEnumerator<KeyValuePair<short,DragonTowerData>> _iter56 = this.tower_datas_.GetEnumerator();
        while (_iter56.MoveNext())
        {
          oprot.WriteI16(_iter56.Current.Key);
          _iter56.Current.Value.Write( oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (this.monster_datas_ != null) {
      field.Name = "monster_datas_";
      field.Type = TType.Map;
      field.ID = 22;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, this.monster_datas_.Count));
        IEnumerator<KeyValuePair<short,DragonTowerMonsterData>> _iter57 = this.monster_datas_.GetEnumerator();
        while (_iter57.MoveNext())
        {
          oprot.WriteI16(_iter57.Current.Key);
          _iter57.Current.Value.Write( oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    field.Name = "move_upper_floor_";
    field.Type = TType.I16;
    field.ID = 23;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(this.move_upper_floor_);
    oprot.WriteFieldEnd();
    field.Name = "minimum_upper_floor_";
    field.Type = TType.I16;
    field.ID = 24;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(this.minimum_upper_floor_);
    oprot.WriteFieldEnd();
    // The Stop marker is what ends the reader's field loop; without it Read would keep reading
    // past this struct.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// The dump starts with the base ToString, with no separator before the first field name. The
  /// embedded structs print through their own ToString or as &lt;null&gt;. The maps print whatever
  /// their type's ToString returns. scene_list_ goes through StringBuilder.Append(object), which
  /// for a List&lt;T&gt; gives the type name rather than the elements.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder( "ActivityDefendData(");
    __sb.Append( base.ToString());
    __sb.Append("respawn_data_: ");
    __sb.Append(this.respawn_data_== null ? "<null>" : this.respawn_data_.ToString());
    __sb.Append(",commodities_: ");
    __sb.Append( this.commodities_);
    __sb.Append(",init_scene_no_: ");
    __sb.Append(this.init_scene_no_);
    __sb.Append(",reward_type_: ");
    __sb.Append( this.reward_type_);
    __sb.Append(",max_floor_: ");
    __sb.Append(this.max_floor_);
    __sb.Append(",scene_list_: ");
    __sb.Append( this.scene_list_);
    __sb.Append(",defend_params: ");
    __sb.Append(this.defend_params== null ? "<null>" : this.defend_params.ToString());
    __sb.Append(",tower_datas_: ");
    __sb.Append( this.tower_datas_);
    __sb.Append(",monster_datas_: ");
    __sb.Append( this.monster_datas_);
    __sb.Append(",move_upper_floor_: ");
    __sb.Append(this.move_upper_floor_);
    __sb.Append(",minimum_upper_floor_: ");
    __sb.Append(this.minimum_upper_floor_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
