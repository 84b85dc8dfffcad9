/*
 * Four Thrift structs whose fields are read from and written to a TProtocol stream, each with deep
 * copying and a one-line text dump. Every class keeps the same contract. Write emits each field
 * under a fixed numeric ID and closes with a Stop marker. Read loops over incoming fields, matches
 * each by ID and wire type, skips anything it does not recognize, and ends at that Stop marker.
 * Clone and the copy constructor build fresh element objects for lists and struct-valued maps
 * rather than sharing the source's. The classes share no state, so each instance stands on its
 * own.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;

/// <summary>
/// Response carrying a player ID, a return code, two byte-sized selectors and a list of
/// ServantEmployOutData entries. Field IDs 1, 2, 4, 5 and 13 are the wire contract, and Read and
/// Write must keep them in step.
/// </summary>
public class MiscServantEmployRsp : TBase, TAbstractBase
{
  public long player_id_;
  public short ret_code_;
  /// <summary>
  /// The field is an sbyte because Thrift's Byte type is signed, so values range from -128 to 127
  /// on the wire; type_ follows the same rule.
  /// </summary>
  public sbyte cost_type_;
  public sbyte type_;
  /// <summary>
  /// Created empty so Write's null check passes and an empty list is still written. Read and Clone
  /// refill this same instance rather than replacing it, so outside references to the list see the
  /// new contents.
  /// </summary>
  public System.Collections.Generic.List<ServantEmployOutData> classids_ = new System.Collections.Generic.List<ServantEmployOutData>();

  public MiscServantEmployRsp() {
  }
  /// <summary>
  /// Copy constructor that delegates to Clone, so the new object holds its own element instances
  /// rather than src's.
  /// </summary>
  public MiscServantEmployRsp(MiscServantEmployRsp src) {
    Clone(src);
  }
  /// <summary>
  /// Overwrites every field from src, which must not be null. The list is emptied and rebuilt with
  /// a new ServantEmployOutData per entry, each filled through that element's own Clone. Passing
  /// the object itself as src leaves its list empty, because Clear runs before the loop reads
  /// src.classids_.Count.
  /// </summary>
  public void Clone(MiscServantEmployRsp src) {
    player_id_ = src.player_id_;
    ret_code_ = src.ret_code_;
    cost_type_ = src.cost_type_;
    type_ = src.type_;
    classids_.Clear();
    // Presizes the list to the source count; Clear has already set Count to 0, so any non-negative
    // capacity is accepted.
    classids_.Capacity = src.classids_.Count;
    for (int i=0; i<src.classids_.Count; ++i) {
      ServantEmployOutData tmp = new ServantEmployOutData();
      tmp.Clone(src.classids_[i]);
      classids_.Add(tmp);
    }
  }

  /// <summary>
  /// Fills this instance from the stream in whatever field order the stream delivers. Fields
  /// missing from the input keep their current values, and the list is replaced only when field 13
  /// is present, so reusing an instance across reads can carry old data forward.
  /// </summary>
  public virtual void Read (TProtocol iprot)
  {
    TField field;
    iprot.ReadStructBegin();
    // The only exit is the Stop check, so a truncated stream ends this loop only when a protocol
    // read call fails.
    while (true)
    {
      field = iprot.ReadFieldBegin();
      // Stop is the end marker that Write emits; without this check the loop would keep reading
      // into whatever follows the struct.
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          // A matching ID with an unexpected wire type is skipped, not coerced. For example, a
          // field 1 sent as I32 leaves player_id_ unchanged.
          if (field.Type == TType.I64) {
            player_id_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I16) {
            ret_code_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Byte) {
            cost_type_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.Byte) {
            type_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 13:
          if (field.Type == TType.List) {
            {
              // Cleared first so that a repeated field 13 in one stream replaces the earlier list
              // instead of appending to it.
              classids_.Clear();
              TList _list171 = iprot.ReadListBegin();
              // Capacity comes straight from the wire count; a negative count makes List throw
              // ArgumentOutOfRangeException before any element is read.
              classids_.Capacity = _list171.Count;
              for( int _i172 = 0; _i172 < _list171.Count; ++_i172)
              {
                ServantEmployOutData _elem = new ServantEmployOutData();
                // Each element consumes its own nested struct from the stream, so elements are
                // read strictly in sequence before ReadListEnd.
                _elem.Read(iprot);
                classids_.Add(_elem);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown IDs, such as a field 3, are skipped whole. This lets a sender add fields without
        // breaking this reader.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Writes fields in ascending ID order: scalars unconditionally, and the list only when it is
  /// non-null. Read here matches on ID and type only, so the name strings set below do not affect
  /// how Read parses the result.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("MiscServantEmployRsp");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "player_id_";
    field.Type = TType.I64;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(player_id_);
    oprot.WriteFieldEnd();
    field.Name = "ret_code_";
    field.Type = TType.I16;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(ret_code_);
    oprot.WriteFieldEnd();
    field.Name = "cost_type_";
    field.Type = TType.Byte;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(cost_type_);
    oprot.WriteFieldEnd();
    field.Name = "type_";
    field.Type = TType.Byte;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(type_);
    oprot.WriteFieldEnd();
    // Only a list set to null by outside code skips field 13; an empty list still writes a header
    // with count 0.
    if (classids_ != null) {
      field.Name = "classids_";
      field.Type = TType.List;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      {
        // The header records element type Struct and the current count, which becomes the reader's
        // loop bound. Modifying the list during the foreach below throws
        // InvalidOperationException.
        oprot.WriteListBegin(new TList(TType.Struct, classids_.Count));
        foreach (ServantEmployOutData _iter173 in classids_)
        {
          _iter173.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    // This Stop marker is what ends the reader's field loop.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Builds a one-line dump. For example, player 7, code 0, cost type 1 and type 2 give
  /// MiscServantEmployRsp(player_id_: 7,ret_code_: 0,cost_type_: 1,type_: 2,classids_: followed by
  /// the list's ToString and a closing parenthesis.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MiscServantEmployRsp(");
    __sb.Append("player_id_: ");
    __sb.Append(player_id_);
    __sb.Append(",ret_code_: ");
    __sb.Append(ret_code_);
    __sb.Append(",cost_type_: ");
    __sb.Append(cost_type_);
    __sb.Append(",type_: ");
    __sb.Append(type_);
    __sb.Append(",classids_: ");
    // Appending a List<T> prints the list's type name, not its elements.
    __sb.Append(classids_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
/// <summary>
/// Response with a player ID, a return code and a short-to-short map under field ID 3.
/// </summary>
public class MiscServantSeekHeroRsp : TBase, TAbstractBase
{
  public long player_id_;
  public short ret_code_;
  /// <summary>
  /// Starts empty with an initial size argument of 0; Read and Clone refill this instance in place.
  /// </summary>
  public CoreSystem.Basis.Map<short,short> classid_ = new CoreSystem.Basis.Map<short,short>(0);

  public MiscServantSeekHeroRsp() {
  }
  public MiscServantSeekHeroRsp(MiscServantSeekHeroRsp src) {
    Clone(src);
  }
  /// <summary>
  /// Copies the scalars, then re-adds every key/value pair from src. Both key and value are plain
  /// shorts, so no element objects are built; src must not be null.
  /// </summary>
  public void Clone(MiscServantSeekHeroRsp src) {
    player_id_ = src.player_id_;
    ret_code_ = src.ret_code_;
    // Clone relies on Reset alone before the copy loop, whereas Read calls Clear and then Reset.
    classid_.Reset(src.classid_.Count);
    // MoveNext runs in the for header, so the body runs once per pair with Current already
    // positioned.
    for (CoreSystem.Basis.Map<short,short>.Enumerator kv = src.classid_.GetEnumerator(); kv.MoveNext();) {
      short kvKey = 0;
      short kvValue = 0;
      kvKey = kv.Current.Key;
      kvValue = kv.Current.Value;
      classid_[kvKey] = kvValue;
    }
  }

  /// <summary>
  /// Same tagged-field loop as MiscServantEmployRsp.Read, recognizing IDs 1 to 3. The map is
  /// cleared only when field 3 arrives, so an input without it keeps the old pairs.
  /// </summary>
  public virtual void Read (TProtocol iprot)
  {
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
          if (field.Type == TType.I64) {
            player_id_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I16) {
            ret_code_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Map) {
            {
              classid_.Clear();
              // Only the count from the map header drives the loop; each entry is then read as an
              // I16 key followed by an I16 value.
              TMap _map174 = iprot.ReadMapBegin();
              classid_.Reset(_map174.Count);
              for( int _i175 = 0; _i175 < _map174.Count; ++_i175)
              {
                short _key176;
                short _val177;
                _key176 = iprot.ReadI16();
                _val177 = iprot.ReadI16();
                classid_[_key176] = _val177;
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
  /// Emits player_id_ and ret_code_ always, the map only when non-null, then the Stop marker.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("MiscServantSeekHeroRsp");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "player_id_";
    field.Type = TType.I64;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(player_id_);
    oprot.WriteFieldEnd();
    field.Name = "ret_code_";
    field.Type = TType.I16;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(ret_code_);
    oprot.WriteFieldEnd();
    // Only a map set to null from outside skips field 3; an empty map still writes a header with
    // count 0.
    if (classid_ != null) {
      field.Name = "classid_";
      field.Type = TType.Map;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      {
        // Declares I16 keys and values with the current pair count, which must equal the number of
        // pairs the loop below writes, because the reader loops exactly that many times.
        oprot.WriteMapBegin(new TMap(TType.I16, TType.I16, classid_.Count));
        for (CoreSystem.Basis.Map<short,short>.Enumerator _iter178 = classid_.GetEnumerator(); _iter178.MoveNext();)
        {
          oprot.WriteI16(_iter178.Current.Key);
          oprot.WriteI16(_iter178.Current.Value);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// With player 42 and code 3, the text starts MiscServantSeekHeroRsp(player_id_: 42,ret_code_:
  /// 3,classid_: and ends with the map's own ToString and a closing parenthesis.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MiscServantSeekHeroRsp(");
    __sb.Append("player_id_: ");
    __sb.Append(player_id_);
    __sb.Append(",ret_code_: ");
    __sb.Append(ret_code_);
    __sb.Append(",classid_: ");
    __sb.Append(classid_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
/// <summary>
/// Update message for a scene and a player, holding six maps, one list and a reason byte. Field IDs
/// run 1, 2, 6, 7, 8, 10, 11, 12, 13 and 14, and Read and Write must keep that numbering.
/// </summary>
public class MiscServantDataChange : TBase, TAbstractBase
{
  public int scene_id_;
  public long player_id_;
  public CoreSystem.Basis.Map<short,short> seek_hero_column_ = new CoreSystem.Basis.Map<short,short>(0);
  /// <summary>
  /// This map and the next two share one shape, an sbyte key to a ServantRune struct, under IDs 7,
  /// 8 and 10. They are read, written and cloned by three copies of the same code, so a change to
  /// that shape has to be made in all three places.
  /// </summary>
  public CoreSystem.Basis.Map<sbyte,ServantRune> assist_servant_guid_ = new CoreSystem.Basis.Map<sbyte,ServantRune>(0);
  public CoreSystem.Basis.Map<sbyte,ServantRune> parttime_servant_guid_ = new CoreSystem.Basis.Map<sbyte,ServantRune>(0);
  public CoreSystem.Basis.Map<sbyte,ServantRune> fight_servant_guid_ = new CoreSystem.Basis.Map<sbyte,ServantRune>(0);
  /// <summary>
  /// The only map with a 32-bit value: keys travel as I16 and values as I32.
  /// </summary>
  public CoreSystem.Basis.Map<short,int> covenant_ = new CoreSystem.Basis.Map<short,int>(0);
  public CoreSystem.Basis.Map<sbyte,ServantRecruit> servant_recruit_ = new CoreSystem.Basis.Map<sbyte,ServantRecruit>(0);
  public System.Collections.Generic.List<ServantItemData> changes_ = new System.Collections.Generic.List<ServantItemData>();
  /// <summary>
  /// Written last, under ID 14, after all the collections.
  /// </summary>
  public sbyte reason_;

  public MiscServantDataChange() {
  }
  public MiscServantDataChange(MiscServantDataChange src) {
    Clone(src);
  }
  /// <summary>
  /// Copies in field order. Each struct-valued map entry and list element becomes a new
  /// ServantRune, ServantRecruit or ServantItemData filled by that type's Clone, while short and
  /// int entries are copied by value. src must not be null.
  /// </summary>
  public void Clone(MiscServantDataChange src) {
    scene_id_ = src.scene_id_;
    player_id_ = src.player_id_;
    seek_hero_column_.Reset(src.seek_hero_column_.Count);
    for (CoreSystem.Basis.Map<short,short>.Enumerator kv = src.seek_hero_column_.GetEnumerator(); kv.MoveNext();) {
      short kvKey = 0;
      short kvValue = 0;
      kvKey = kv.Current.Key;
      kvValue = kv.Current.Value;
      seek_hero_column_[kvKey] = kvValue;
    }
    assist_servant_guid_.Reset(src.assist_servant_guid_.Count);
    for (CoreSystem.Basis.Map<sbyte,ServantRune>.Enumerator kv = src.assist_servant_guid_.GetEnumerator(); kv.MoveNext();) {
      sbyte kvKey = 0;
      // A new value object is made per entry, so this map never holds the same ServantRune
      // instance as src.
      ServantRune kvValue = new ServantRune();
      kvKey = kv.Current.Key;
      kvValue.Clone(kv.Current.Value);
      assist_servant_guid_[kvKey] = kvValue;
    }
    parttime_servant_guid_.Reset(src.parttime_servant_guid_.Count);
    for (CoreSystem.Basis.Map<sbyte,ServantRune>.Enumerator kv = src.parttime_servant_guid_.GetEnumerator(); kv.MoveNext();) {
      sbyte kvKey = 0;
      ServantRune kvValue = new ServantRune();
      kvKey = kv.Current.Key;
      kvValue.Clone(kv.Current.Value);
      parttime_servant_guid_[kvKey] = kvValue;
    }
    fight_servant_guid_.Reset(src.fight_servant_guid_.Count);
    for (CoreSystem.Basis.Map<sbyte,ServantRune>.Enumerator kv = src.fight_servant_guid_.GetEnumerator(); kv.MoveNext();) {
      sbyte kvKey = 0;
      ServantRune kvValue = new ServantRune();
      kvKey = kv.Current.Key;
      kvValue.Clone(kv.Current.Value);
      fight_servant_guid_[kvKey] = kvValue;
    }
    covenant_.Reset(src.covenant_.Count);
    for (CoreSystem.Basis.Map<short,int>.Enumerator kv = src.covenant_.GetEnumerator(); kv.MoveNext();) {
      short kvKey = 0;
      int kvValue = 0;
      kvKey = kv.Current.Key;
      kvValue = kv.Current.Value;
      covenant_[kvKey] = kvValue;
    }
    servant_recruit_.Reset(src.servant_recruit_.Count);
    for (CoreSystem.Basis.Map<sbyte,ServantRecruit>.Enumerator kv = src.servant_recruit_.GetEnumerator(); kv.MoveNext();) {
      sbyte kvKey = 0;
      ServantRecruit kvValue = new ServantRecruit();
      kvKey = kv.Current.Key;
      kvValue.Clone(kv.Current.Value);
      servant_recruit_[kvKey] = kvValue;
    }
    // Passing this object as src leaves changes_ empty, because Clear runs before the loop reads
    // src.changes_.Count.
    changes_.Clear();
    changes_.Capacity = src.changes_.Count;
    for (int i=0; i<src.changes_.Count; ++i) {
      ServantItemData tmp = new ServantItemData();
      tmp.Clone(src.changes_[i]);
      changes_.Add(tmp);
    }
    reason_ = src.reason_;
  }

  /// <summary>
  /// Same tagged-field loop as the other Read methods, with ten recognized IDs. A collection is
  /// replaced only when its own ID appears, so a message carrying just field 13 leaves all six maps
  /// as they were.
  /// </summary>
  public virtual void Read (TProtocol iprot)
  {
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
          if (field.Type == TType.I32) {
            scene_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I64) {
            player_id_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.Map) {
            {
              seek_hero_column_.Clear();
              TMap _map179 = iprot.ReadMapBegin();
              seek_hero_column_.Reset(_map179.Count);
              for( int _i180 = 0; _i180 < _map179.Count; ++_i180)
              {
                short _key181;
                short _val182;
                _key181 = iprot.ReadI16();
                _val182 = iprot.ReadI16();
                seek_hero_column_[_key181] = _val182;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.Map) {
            {
              assist_servant_guid_.Clear();
              TMap _map183 = iprot.ReadMapBegin();
              assist_servant_guid_.Reset(_map183.Count);
              for( int _i184 = 0; _i184 < _map183.Count; ++_i184)
              {
                sbyte _key185;
                ServantRune _val186;
                // Each entry is a Byte key followed directly by a ServantRune struct. The struct's
                // Read must consume exactly its own fields, or every later key is read from the
                // wrong position.
                _key185 = iprot.ReadByte();
                _val186 = new ServantRune();
                _val186.Read(iprot);
                assist_servant_guid_[_key185] = _val186;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.Map) {
            {
              parttime_servant_guid_.Clear();
              TMap _map187 = iprot.ReadMapBegin();
              parttime_servant_guid_.Reset(_map187.Count);
              for( int _i188 = 0; _i188 < _map187.Count; ++_i188)
              {
                sbyte _key189;
                ServantRune _val190;
                _key189 = iprot.ReadByte();
                _val190 = new ServantRune();
                _val190.Read(iprot);
                parttime_servant_guid_[_key189] = _val190;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 10:
          if (field.Type == TType.Map) {
            {
              fight_servant_guid_.Clear();
              TMap _map191 = iprot.ReadMapBegin();
              fight_servant_guid_.Reset(_map191.Count);
              for( int _i192 = 0; _i192 < _map191.Count; ++_i192)
              {
                sbyte _key193;
                ServantRune _val194;
                _key193 = iprot.ReadByte();
                _val194 = new ServantRune();
                _val194.Read(iprot);
                fight_servant_guid_[_key193] = _val194;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 11:
          if (field.Type == TType.Map) {
            {
              covenant_.Clear();
              TMap _map195 = iprot.ReadMapBegin();
              covenant_.Reset(_map195.Count);
              for( int _i196 = 0; _i196 < _map195.Count; ++_i196)
              {
                short _key197;
                int _val198;
                _key197 = iprot.ReadI16();
                // Keys are read with ReadI16 and values with ReadI32, matching the TMap(I16, I32)
                // header that Write emits.
                _val198 = iprot.ReadI32();
                covenant_[_key197] = _val198;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 12:
          if (field.Type == TType.Map) {
            {
              servant_recruit_.Clear();
              TMap _map199 = iprot.ReadMapBegin();
              servant_recruit_.Reset(_map199.Count);
              for( int _i200 = 0; _i200 < _map199.Count; ++_i200)
              {
                sbyte _key201;
                ServantRecruit _val202;
                _key201 = iprot.ReadByte();
                _val202 = new ServantRecruit();
                _val202.Read(iprot);
                servant_recruit_[_key201] = _val202;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 13:
          if (field.Type == TType.List) {
            {
              changes_.Clear();
              TList _list203 = iprot.ReadListBegin();
              // Presized from the wire count as in MiscServantEmployRsp; a negative count throws
              // here before any element is read.
              changes_.Capacity = _list203.Count;
              for( int _i204 = 0; _i204 < _list203.Count; ++_i204)
              {
                ServantItemData _elem = new ServantItemData();
                _elem.Read(iprot);
                changes_.Add(_elem);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 14:
          if (field.Type == TType.Byte) {
            // Byte field, so reason_ arrives as a signed value from -128 to 127.
            reason_ = iprot.ReadByte();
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
  /// Writes ten fields in ascending ID order: the two scalars first, each collection only when
  /// non-null, then reason_ unconditionally, and finally the Stop marker.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("MiscServantDataChange");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "scene_id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(scene_id_);
    oprot.WriteFieldEnd();
    field.Name = "player_id_";
    field.Type = TType.I64;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(player_id_);
    oprot.WriteFieldEnd();
    if (seek_hero_column_ != null) {
      field.Name = "seek_hero_column_";
      field.Type = TType.Map;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I16, TType.I16, seek_hero_column_.Count));
        for (CoreSystem.Basis.Map<short,short>.Enumerator _iter205 = seek_hero_column_.GetEnumerator(); _iter205.MoveNext();)
        {
          oprot.WriteI16(_iter205.Current.Key);
          oprot.WriteI16(_iter205.Current.Value);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (assist_servant_guid_ != null) {
      field.Name = "assist_servant_guid_";
      field.Type = TType.Map;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      {
        // The header declares Byte keys and Struct values. Each value's Write follows its key
        // directly, mirroring the Read loop for IDs 7, 8, 10 and 12.
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, assist_servant_guid_.Count));
        for (CoreSystem.Basis.Map<sbyte,ServantRune>.Enumerator _iter206 = assist_servant_guid_.GetEnumerator(); _iter206.MoveNext();)
        {
          oprot.WriteByte(_iter206.Current.Key);
          _iter206.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (parttime_servant_guid_ != null) {
      field.Name = "parttime_servant_guid_";
      field.Type = TType.Map;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, parttime_servant_guid_.Count));
        for (CoreSystem.Basis.Map<sbyte,ServantRune>.Enumerator _iter207 = parttime_servant_guid_.GetEnumerator(); _iter207.MoveNext();)
        {
          oprot.WriteByte(_iter207.Current.Key);
          _iter207.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (fight_servant_guid_ != null) {
      field.Name = "fight_servant_guid_";
      field.Type = TType.Map;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, fight_servant_guid_.Count));
        for (CoreSystem.Basis.Map<sbyte,ServantRune>.Enumerator _iter208 = fight_servant_guid_.GetEnumerator(); _iter208.MoveNext();)
        {
          oprot.WriteByte(_iter208.Current.Key);
          _iter208.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (covenant_ != null) {
      field.Name = "covenant_";
      field.Type = TType.Map;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      {
        // I16 keys and I32 values, in the same order that Read consumes them.
        oprot.WriteMapBegin(new TMap(TType.I16, TType.I32, covenant_.Count));
        for (CoreSystem.Basis.Map<short,int>.Enumerator _iter209 = covenant_.GetEnumerator(); _iter209.MoveNext();)
        {
          oprot.WriteI16(_iter209.Current.Key);
          oprot.WriteI32(_iter209.Current.Value);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (servant_recruit_ != null) {
      field.Name = "servant_recruit_";
      field.Type = TType.Map;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, servant_recruit_.Count));
        for (CoreSystem.Basis.Map<sbyte,ServantRecruit>.Enumerator _iter210 = servant_recruit_.GetEnumerator(); _iter210.MoveNext();)
        {
          oprot.WriteByte(_iter210.Current.Key);
          _iter210.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (changes_ != null) {
      field.Name = "changes_";
      field.Type = TType.List;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, changes_.Count));
        foreach (ServantItemData _iter211 in changes_)
        {
          _iter211.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    // A value type has no null check, so a reader always receives field 14, even when reason_ is
    // 0.
    field.Name = "reason_";
    field.Type = TType.Byte;
    field.ID = 14;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(reason_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Collections appear through their own ToString, so changes_ shows the list's type name rather
  /// than its items; reason_ prints as a signed number.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MiscServantDataChange(");
    __sb.Append("scene_id_: ");
    __sb.Append(scene_id_);
    __sb.Append(",player_id_: ");
    __sb.Append(player_id_);
    __sb.Append(",seek_hero_column_: ");
    __sb.Append(seek_hero_column_);
    __sb.Append(",assist_servant_guid_: ");
    __sb.Append(assist_servant_guid_);
    __sb.Append(",parttime_servant_guid_: ");
    __sb.Append(parttime_servant_guid_);
    __sb.Append(",fight_servant_guid_: ");
    __sb.Append(fight_servant_guid_);
    __sb.Append(",covenant_: ");
    __sb.Append(covenant_);
    __sb.Append(",servant_recruit_: ");
    __sb.Append(servant_recruit_);
    __sb.Append(",changes_: ");
    __sb.Append(changes_);
    __sb.Append(",reason_: ");
    __sb.Append(reason_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
/// <summary>
/// Update message for a scene and a player, carrying an int-keyed map of LearnedSkill structs under
/// field ID 3.
/// </summary>
public class MiscLearnedSkillChange : TBase, TAbstractBase
{
  public int scene_id_;
  public long player_id_;
  /// <summary>
  /// Refilled in place by Read and Clone rather than replaced.
  /// </summary>
  public CoreSystem.Basis.Map<int,LearnedSkill> changes_ = new CoreSystem.Basis.Map<int,LearnedSkill>(0);

  public MiscLearnedSkillChange() {
  }
  public MiscLearnedSkillChange(MiscLearnedSkillChange src) {
    Clone(src);
  }
  /// <summary>
  /// Each LearnedSkill is rebuilt through its own Clone into a new instance, so this map and src's
  /// never share value objects; src must not be null.
  /// </summary>
  public void Clone(MiscLearnedSkillChange src) {
    scene_id_ = src.scene_id_;
    player_id_ = src.player_id_;
    changes_.Reset(src.changes_.Count);
    for (CoreSystem.Basis.Map<int,LearnedSkill>.Enumerator kv = src.changes_.GetEnumerator(); kv.MoveNext();) {
      int kvKey = 0;
      LearnedSkill kvValue = new LearnedSkill();
      kvKey = kv.Current.Key;
      kvValue.Clone(kv.Current.Value);
      changes_[kvKey] = kvValue;
    }
  }

  /// <summary>
  /// Reads fields 1 to 3 as the other messages do. An absent field 3 leaves the previous changes_
  /// untouched, and fields with other IDs are skipped.
  /// </summary>
  public virtual void Read (TProtocol iprot)
  {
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
          if (field.Type == TType.I32) {
            scene_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I64) {
            player_id_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Map) {
            {
              changes_.Clear();
              TMap _map212 = iprot.ReadMapBegin();
              changes_.Reset(_map212.Count);
              for( int _i213 = 0; _i213 < _map212.Count; ++_i213)
              {
                int _key214;
                LearnedSkill _val215;
                // Each entry is an I32 key followed by a LearnedSkill struct that is read in place
                // from the stream.
                _key214 = iprot.ReadI32();
                _val215 = new LearnedSkill();
                _val215.Read(iprot);
                changes_[_key214] = _val215;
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
  /// Emits scene_id_ and player_id_ always, changes_ only when non-null, then the Stop marker.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("MiscLearnedSkillChange");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "scene_id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(scene_id_);
    oprot.WriteFieldEnd();
    field.Name = "player_id_";
    field.Type = TType.I64;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(player_id_);
    oprot.WriteFieldEnd();
    if (changes_ != null) {
      field.Name = "changes_";
      field.Type = TType.Map;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      {
        // The count in this header must match the pairs written below, because the reader loops
        // exactly that many times.
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, changes_.Count));
        for (CoreSystem.Basis.Map<int,LearnedSkill>.Enumerator _iter216 = changes_.GetEnumerator(); _iter216.MoveNext();)
        {
          oprot.WriteI32(_iter216.Current.Key);
          _iter216.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// For example, scene 5 and player 9 yield MiscLearnedSkillChange(scene_id_: 5,player_id_:
  /// 9,changes_: followed by the map's own ToString and a closing parenthesis.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MiscLearnedSkillChange(");
    __sb.Append("scene_id_: ");
    __sb.Append(scene_id_);
    __sb.Append(",player_id_: ");
    __sb.Append(player_id_);
    __sb.Append(",changes_: ");
    __sb.Append(changes_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
