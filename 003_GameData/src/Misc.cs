/*
 * Defines seven data classes that extend Thrift's TBase and carry player-related records over a
 * Thrift protocol. Every class has the same shape: public fields with defaults, a copy constructor
 * that calls Clone, a Read that decodes fields by numeric ID, a Write that emits them under the
 * same IDs and types, and a ToString that joins the field values into text. Read and Write must
 * agree on each field's ID and wire type, because Read checks both and skips anything that does
 * not match. Nested records such as TalentMark, ShopShelfData, PurchaseLimitData, RechargeCardData
 * and HegemonyFullData are copied, read and written through their own Clone, Read and Write.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// Carries a text message and a list of player ids. On the wire the text uses field ID 1 and the
/// list uses field ID 12.
/// </summary>
public class MiscBroadCastMessageToPlayer : TBase
{
  /// <summary>
  /// Starts as an empty string. Read replaces it only when field 1 arrives as a string, so a
  /// message without that field keeps whatever this object already held.
  /// </summary>
  public string msg_ = "";
  public List<long> player_ids_list_ = new List<long>();

  public MiscBroadCastMessageToPlayer()
  {
  }

  /// <summary>
  /// Builds a copy by running Clone over the freshly initialised default fields.
  /// </summary>
  public MiscBroadCastMessageToPlayer(MiscBroadCastMessageToPlayer src)
  {
    Clone(src);
  }

  /// <summary>
  /// Replaces this object's contents with src's. string.Copy throws when src.msg_ is null, so src
  /// must carry a non-null message. The id list is cleared, sized to src's count and refilled
  /// element by element. Longs are values, so the result shares no list with src; for example, src
  /// ids [5, 7] give a new list [5, 7] with capacity 2.
  /// </summary>
  public void Clone(MiscBroadCastMessageToPlayer src)
  {
    this.msg_ = string.Copy(src.msg_);
    this.player_ids_list_.Clear();
    this.player_ids_list_.Capacity = src.player_ids_list_.Count;
    for (int _i0 = 0; _i0 < src.player_ids_list_.Count; ++_i0)
    {
      long _elem1;
      _elem1 = src.player_ids_list_[_i0];
      this.player_ids_list_.Add(_elem1);
    }
  }

  /// <summary>
  /// Reads fields until the protocol reports a Stop field. Each field is matched first by ID and
  /// then by wire type. An unknown ID or a mismatched type goes to TProtocolUtil.Skip, which keeps
  /// the stream aligned, so senders with more or fewer fields can still be read. Fields that never
  /// arrive keep their current values and are not reset.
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
          if (field.Type == TType.String) {
            msg_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // The list is matched under ID 12, the same ID Write uses. IDs 2 to 11 are not defined in
        // this class, so such fields fall to the default branch and are skipped.
        case 12:
          if (field.Type == TType.List) {
            {
              // Clearing first means a received list replaces the ids already held instead of
              // adding to them. A list header with count 0 leaves the list empty.
              this.player_ids_list_.Clear();
              TList _list21 = iprot.ReadListBegin();
              // Capacity is set to the count from the list header before the loop, so adding that
              // many elements needs no regrowth.
              this.player_ids_list_.Capacity = _list21.Count;
              for(int _i22 = 0; _i22 < _list21.Count; ++_i22)
              {
                long _elem23;
                _elem23 = iprot.ReadI64();
                this.player_ids_list_.Add(_elem23);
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
      // ReadFieldEnd runs for every field, skipped ones included, which keeps the protocol's field
      // framing balanced.
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Writes the struct with one reused TField, setting name, type and ID before each
  /// WriteFieldBegin. Reference fields are written only when non-null, so a null msg_ or list is
  /// left out and the reader keeps its defaults. For example, msg_ "hi" with ids [5, 7] produces
  /// field 1 as a string, then field 12 as an I64 list header with count 2 followed by 5 and 7,
  /// then the stop marker.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("MiscBroadCastMessageToPlayer");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (msg_ != null) {
      field.Name = "msg_";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(msg_);
      oprot.WriteFieldEnd();
    }
    if (player_ids_list_ != null) {
      field.Name = "player_ids_list_";
      field.Type = TType.List;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      {
        // The list header carries the element type and count ahead of the elements. Read uses that
        // count to decide how many I64 values to take.
        oprot.WriteListBegin(new TList(TType.I64, player_ids_list_.Count));
        foreach (long _iter24 in player_ids_list_)
        {
          oprot.WriteI64(_iter24);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    // The stop marker is what ends the while loop in Read.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MiscBroadCastMessageToPlayer(");
    __sb.Append("msg_: ");
    __sb.Append(msg_);
    __sb.Append(",player_ids_list_: ");
    __sb.Append(player_ids_list_);
    __sb.Append(")");
    return __sb.ToString();
  }

}

/// <summary>
/// Holds a scene id and a player id together with one TalentMark and a list of TalentMark entries,
/// on field IDs 1 to 4.
/// </summary>
public class MiscTalentLevelUpInfo : TBase
{
  public int scene_id_ = 0;
  public long player_id_ = 0L;
  /// <summary>
  /// Created up front so that Read can fill it in place with talent_.Read and Clone can call
  /// talent_.Clone directly.
  /// </summary>
  public TalentMark talent_ = new TalentMark();
  public List<TalentMark> need_talents_ = new List<TalentMark>();

  public MiscTalentLevelUpInfo()
  {
  }

  public MiscTalentLevelUpInfo(MiscTalentLevelUpInfo src)
  {
    Clone(src);
  }

  /// <summary>
  /// Copies the two numbers, then fills the existing talent_ from src.talent_ through
  /// TalentMark.Clone. Each entry of need_talents_ becomes a new TalentMark filled by Clone, so
  /// this list holds its own objects rather than src's instances.
  /// </summary>
  public void Clone(MiscTalentLevelUpInfo src)
  {
    this.scene_id_ = src.scene_id_;
    this.player_id_ = src.player_id_;
    this.talent_.Clone(src.talent_);
    this.need_talents_.Clear();
    this.need_talents_.Capacity = src.need_talents_.Count;
    for (int _i0 = 0; _i0 < src.need_talents_.Count; ++_i0)
    {
      TalentMark _elem1;
      _elem1 = new TalentMark();
      _elem1.Clone(src.need_talents_[_i0]);
      this.need_talents_.Add(_elem1);
    }
  }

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
          if (field.Type == TType.Struct) {
            // Reads into the existing talent_ object instead of a new one, so its earlier content
            // is replaced only as far as TalentMark.Read sets it.
            talent_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.List) {
            {
              // Each element is a new TalentMark read from the stream in order. The count in the
              // list header decides how many struct reads follow.
              this.need_talents_.Clear();
              TList _list25 = iprot.ReadListBegin();
              this.need_talents_.Capacity = _list25.Count;
              for(int _i26 = 0; _i26 < _list25.Count; ++_i26)
              {
                TalentMark _elem27;
                _elem27 = new TalentMark();
                _elem27.Read(iprot);
                this.need_talents_.Add(_elem27);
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
  /// scene_id_ and player_id_ are value types and are always written, even when zero. talent_ and
  /// need_talents_ are written only when non-null. Each list element is written by its own
  /// TalentMark.Write, between the list header and WriteListEnd.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("MiscTalentLevelUpInfo");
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
    if (talent_ != null) {
      field.Name = "talent_";
      field.Type = TType.Struct;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      talent_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (need_talents_ != null) {
      field.Name = "need_talents_";
      field.Type = TType.List;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, need_talents_.Count));
        foreach (TalentMark _iter28 in need_talents_)
        {
          _iter28.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MiscTalentLevelUpInfo(");
    __sb.Append("scene_id_: ");
    __sb.Append(scene_id_);
    __sb.Append(",player_id_: ");
    __sb.Append(player_id_);
    __sb.Append(",talent_: ");
    // Prints <null> for a missing talent_ so that ToString is never called on a null reference.
    __sb.Append(talent_== null ? "<null>" : talent_.ToString());
    __sb.Append(",need_talents_: ");
    __sb.Append(need_talents_);
    __sb.Append(")");
    return __sb.ToString();
  }

}

/// <summary>
/// Holds shop state as a map from an sbyte key to ShopShelfData, together with an update time and
/// the player id, on field IDs 1 to 3.
/// </summary>
public class MiscShopInfo : TBase
{
  /// <summary>
  /// Keys go on the wire as single bytes, matching the sbyte key type. The map is created empty,
  /// with 0 as its constructor argument.
  /// </summary>
  public CoreSystem.Basis.Map<sbyte, ShopShelfData> commodity_map_ = new CoreSystem.Basis.Map<sbyte, ShopShelfData>(0);
  public long update_time_ = 0L;
  public long player_id_ = 0L;

  public MiscShopInfo()
  {
  }

  public MiscShopInfo(MiscShopInfo src)
  {
    Clone(src);
  }

  /// <summary>
  /// Rebuilds commodity_map_ from src. Reset receives src's count, then every entry is stored under
  /// the same key with a new ShopShelfData filled by Clone, so the two maps do not share value
  /// objects. The two long fields are copied directly.
  /// </summary>
  public void Clone(MiscShopInfo src)
  {
    this.commodity_map_.Reset(src.commodity_map_.Count);
    CoreSystem.Basis.Map<sbyte, ShopShelfData>.Enumerator enumerator_commodity_map_ = src.commodity_map_.GetEnumerator();
    while (enumerator_commodity_map_.MoveNext())
    {
      sbyte key__elem56;
      ShopShelfData value__elem57;
      key__elem56 = new sbyte();
      value__elem57 = new ShopShelfData();
      key__elem56 = enumerator_commodity_map_.Current.Key;
      value__elem57.Clone(enumerator_commodity_map_.Current.Value);
      this.commodity_map_[key__elem56] = value__elem57;
    }
    this.update_time_ = src.update_time_;
    this.player_id_ = src.player_id_;
  }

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
          if (field.Type == TType.Map) {
            {
              // Clear runs before Reset with the incoming count, so a received map replaces the
              // old entries instead of merging into them.
              this.commodity_map_.Clear();
              TMap _map58 = iprot.ReadMapBegin();
              this.commodity_map_.Reset(_map58.Count);
              for(int _i59 = 0; _i59 < _map58.Count; ++_i59)
              {
                sbyte _key60;
                ShopShelfData _val61;
                // Each entry is a byte key followed by a full ShopShelfData struct. Reading them
                // in this order matches the order Write emits them in.
                _key60 = iprot.ReadByte();
                _val61 = new ShopShelfData();
                _val61.Read(iprot);
                this.commodity_map_[_key60] = _val61;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I64) {
            update_time_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I64) {
            player_id_ = iprot.ReadI64();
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
  /// The map header declares Byte keys, Struct values and the entry count. Each entry then writes
  /// its key byte followed by the value's own Write. update_time_ and player_id_ follow as I64
  /// fields 2 and 3, whatever their values.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("MiscShopInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (commodity_map_ != null) {
      field.Name = "commodity_map_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, commodity_map_.Count));
        CoreSystem.Basis.Map<sbyte, ShopShelfData>.Enumerator _enumerator62 = commodity_map_.GetEnumerator();
        while (_enumerator62.MoveNext())
        {
          oprot.WriteByte(_enumerator62.Current.Key);
          _enumerator62.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    field.Name = "update_time_";
    field.Type = TType.I64;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(update_time_);
    oprot.WriteFieldEnd();
    field.Name = "player_id_";
    field.Type = TType.I64;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(player_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MiscShopInfo(");
    __sb.Append("commodity_map_: ");
    __sb.Append(commodity_map_);
    __sb.Append(",update_time_: ");
    __sb.Append(update_time_);
    __sb.Append(",player_id_: ");
    __sb.Append(player_id_);
    __sb.Append(")");
    return __sb.ToString();
  }

}

/// <summary>
/// Carries a map from int keys to PurchaseLimitData together with the player id, on field IDs 1 and
/// 2.
/// </summary>
public class MiscPurchaseChange : TBase
{
  public CoreSystem.Basis.Map<int, PurchaseLimitData> changes_ = new CoreSystem.Basis.Map<int, PurchaseLimitData>(0);
  public long player_id_ = 0L;

  public MiscPurchaseChange()
  {
  }

  public MiscPurchaseChange(MiscPurchaseChange src)
  {
    Clone(src);
  }

  /// <summary>
  /// Uses the same copy pattern as the shop map: Reset with src's count, then one new
  /// PurchaseLimitData per entry, filled by Clone and stored under the same int key.
  /// </summary>
  public void Clone(MiscPurchaseChange src)
  {
    this.changes_.Reset(src.changes_.Count);
    CoreSystem.Basis.Map<int, PurchaseLimitData>.Enumerator enumerator_changes_ = src.changes_.GetEnumerator();
    while (enumerator_changes_.MoveNext())
    {
      int key__elem63;
      PurchaseLimitData value__elem64;
      key__elem63 = new int();
      value__elem64 = new PurchaseLimitData();
      key__elem63 = enumerator_changes_.Current.Key;
      value__elem64.Clone(enumerator_changes_.Current.Value);
      this.changes_[key__elem63] = value__elem64;
    }
    this.player_id_ = src.player_id_;
  }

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
          if (field.Type == TType.Map) {
            {
              // Received entries replace the previous map contents. With a count of 0 the map ends
              // up empty.
              this.changes_.Clear();
              TMap _map65 = iprot.ReadMapBegin();
              this.changes_.Reset(_map65.Count);
              for(int _i66 = 0; _i66 < _map65.Count; ++_i66)
              {
                int _key67;
                PurchaseLimitData _val68;
                // Keys are read as I32, matching the key type that Write declares in the TMap
                // header.
                _key67 = iprot.ReadI32();
                _val68 = new PurchaseLimitData();
                _val68.Read(iprot);
                this.changes_[_key67] = _val68;
              }
              iprot.ReadMapEnd();
            }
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
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Writes changes_ only when it is non-null, then always writes player_id_ as field 2. A map with
  /// two entries gives a header of (I32, Struct, 2), followed by key, struct, key, struct.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("MiscPurchaseChange");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (changes_ != null) {
      field.Name = "changes_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, changes_.Count));
        CoreSystem.Basis.Map<int, PurchaseLimitData>.Enumerator _enumerator69 = changes_.GetEnumerator();
        while (_enumerator69.MoveNext())
        {
          oprot.WriteI32(_enumerator69.Current.Key);
          _enumerator69.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    field.Name = "player_id_";
    field.Type = TType.I64;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(player_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MiscPurchaseChange(");
    __sb.Append("changes_: ");
    __sb.Append(changes_);
    __sb.Append(",player_id_: ");
    __sb.Append(player_id_);
    __sb.Append(")");
    return __sb.ToString();
  }

}

/// <summary>
/// Holds two short-keyed maps, one from short to short and one from short to RechargeCardData, plus
/// the player id, on field IDs 1 to 3.
/// </summary>
public class MiscRechargeData : TBase
{
  public CoreSystem.Basis.Map<short, short> recharge_time_ = new CoreSystem.Basis.Map<short, short>(0);
  public CoreSystem.Basis.Map<short, RechargeCardData> recharge_card_data_ = new CoreSystem.Basis.Map<short, RechargeCardData>(0);
  public long player_id_ = 0L;

  public MiscRechargeData()
  {
  }

  public MiscRechargeData(MiscRechargeData src)
  {
    Clone(src);
  }

  /// <summary>
  /// Copies recharge_time_ entry by entry; keys and values are both shorts, so plain assignment
  /// copies them completely. recharge_card_data_ gets a new RechargeCardData per entry, filled by
  /// Clone. For example, a src recharge_time_ of {1: 3, 2: 0} yields a map with the same two pairs.
  /// </summary>
  public void Clone(MiscRechargeData src)
  {
    this.recharge_time_.Reset(src.recharge_time_.Count);
    CoreSystem.Basis.Map<short, short>.Enumerator enumerator_recharge_time_ = src.recharge_time_.GetEnumerator();
    while (enumerator_recharge_time_.MoveNext())
    {
      short key__elem70;
      short value__elem71;
      key__elem70 = new short();
      value__elem71 = new short();
      key__elem70 = enumerator_recharge_time_.Current.Key;
      value__elem71 = enumerator_recharge_time_.Current.Value;
      this.recharge_time_[key__elem70] = value__elem71;
    }
    this.recharge_card_data_.Reset(src.recharge_card_data_.Count);
    CoreSystem.Basis.Map<short, RechargeCardData>.Enumerator enumerator_recharge_card_data_ = src.recharge_card_data_.GetEnumerator();
    while (enumerator_recharge_card_data_.MoveNext())
    {
      short key__elem72;
      RechargeCardData value__elem73;
      key__elem72 = new short();
      value__elem73 = new RechargeCardData();
      key__elem72 = enumerator_recharge_card_data_.Current.Key;
      value__elem73.Clone(enumerator_recharge_card_data_.Current.Value);
      this.recharge_card_data_[key__elem72] = value__elem73;
    }
    this.player_id_ = src.player_id_;
  }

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
          if (field.Type == TType.Map) {
            {
              this.recharge_time_.Clear();
              TMap _map74 = iprot.ReadMapBegin();
              this.recharge_time_.Reset(_map74.Count);
              for(int _i75 = 0; _i75 < _map74.Count; ++_i75)
              {
                short _key76;
                short _val77;
                // Each entry is read as two consecutive I16 values, key then value, which is the
                // order Write uses.
                _key76 = iprot.ReadI16();
                _val77 = iprot.ReadI16();
                this.recharge_time_[_key76] = _val77;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Map) {
            {
              // Received entries replace the previous contents. Each value is a new
              // RechargeCardData read in full before it is stored under its short key.
              this.recharge_card_data_.Clear();
              TMap _map78 = iprot.ReadMapBegin();
              this.recharge_card_data_.Reset(_map78.Count);
              for(int _i79 = 0; _i79 < _map78.Count; ++_i79)
              {
                short _key80;
                RechargeCardData _val81;
                _key80 = iprot.ReadI16();
                _val81 = new RechargeCardData();
                _val81.Read(iprot);
                this.recharge_card_data_[_key80] = _val81;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I64) {
            player_id_ = iprot.ReadI64();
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
  /// Both maps are written only when non-null, each with its own header: (I16, I16, count) for
  /// recharge_time_ and (I16, Struct, count) for recharge_card_data_. player_id_ is always written
  /// last, as field 3.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("MiscRechargeData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (recharge_time_ != null) {
      field.Name = "recharge_time_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I16, TType.I16, recharge_time_.Count));
        CoreSystem.Basis.Map<short, short>.Enumerator _enumerator82 = recharge_time_.GetEnumerator();
        while (_enumerator82.MoveNext())
        {
          oprot.WriteI16(_enumerator82.Current.Key);
          oprot.WriteI16(_enumerator82.Current.Value);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (recharge_card_data_ != null) {
      field.Name = "recharge_card_data_";
      field.Type = TType.Map;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, recharge_card_data_.Count));
        CoreSystem.Basis.Map<short, RechargeCardData>.Enumerator _enumerator83 = recharge_card_data_.GetEnumerator();
        while (_enumerator83.MoveNext())
        {
          oprot.WriteI16(_enumerator83.Current.Key);
          _enumerator83.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    field.Name = "player_id_";
    field.Type = TType.I64;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(player_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MiscRechargeData(");
    __sb.Append("recharge_time_: ");
    __sb.Append(recharge_time_);
    __sb.Append(",recharge_card_data_: ");
    __sb.Append(recharge_card_data_);
    __sb.Append(",player_id_: ");
    __sb.Append(player_id_);
    __sb.Append(")");
    return __sb.ToString();
  }

}

/// <summary>
/// Carries a player id, a second long id and a HegemonyFullData, on wire IDs 1, 2 and 4. ID 3 is
/// not used here, so a field 3 in the stream falls to the default branch and is skipped.
/// </summary>
public class MiscHegemonyDBData : TBase
{
  public long player_id_ = 0L;
  public long ws_link_id_ = 0L;
  public HegemonyFullData hegemony_data_ = new HegemonyFullData();

  public MiscHegemonyDBData()
  {
  }

  public MiscHegemonyDBData(MiscHegemonyDBData src)
  {
    Clone(src);
  }

  /// <summary>
  /// Copies the two longs and fills the existing hegemony_data_ through HegemonyFullData.Clone,
  /// keeping the same reference instead of replacing it.
  /// </summary>
  public void Clone(MiscHegemonyDBData src)
  {
    this.player_id_ = src.player_id_;
    this.ws_link_id_ = src.ws_link_id_;
    this.hegemony_data_.Clone(src.hegemony_data_);
  }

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
          if (field.Type == TType.I64) {
            player_id_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I64) {
            ws_link_id_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // The struct is matched under ID 4, the same ID Write uses.
        case 4:
          if (field.Type == TType.Struct) {
            hegemony_data_.Read(iprot);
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
  /// Always writes the two longs, then hegemony_data_ only when it is non-null, then the stop
  /// marker.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("MiscHegemonyDBData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "player_id_";
    field.Type = TType.I64;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(player_id_);
    oprot.WriteFieldEnd();
    field.Name = "ws_link_id_";
    field.Type = TType.I64;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(ws_link_id_);
    oprot.WriteFieldEnd();
    if (hegemony_data_ != null) {
      field.Name = "hegemony_data_";
      field.Type = TType.Struct;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      hegemony_data_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MiscHegemonyDBData(");
    __sb.Append("player_id_: ");
    __sb.Append(player_id_);
    __sb.Append(",ws_link_id_: ");
    __sb.Append(ws_link_id_);
    __sb.Append(",hegemony_data_: ");
    __sb.Append(hegemony_data_== null ? "<null>" : hegemony_data_.ToString());
    __sb.Append(")");
    return __sb.ToString();
  }

}

/// <summary>
/// Extends the previous hegemony record's layout with a scene id and a lock player id, on IDs 1 to
/// 4 in declaration order.
/// </summary>
public class MiscHegemonyPrepareMatchData : TBase
{
  public long player_id_ = 0L;
  public int scene_id_ = 0;
  public long lock_player_id_ = 0L;
  public HegemonyFullData hegemony_data_ = new HegemonyFullData();

  public MiscHegemonyPrepareMatchData()
  {
  }

  public MiscHegemonyPrepareMatchData(MiscHegemonyPrepareMatchData src)
  {
    Clone(src);
  }

  /// <summary>
  /// Copies the three numbers directly and fills hegemony_data_ in place through
  /// HegemonyFullData.Clone.
  /// </summary>
  public void Clone(MiscHegemonyPrepareMatchData src)
  {
    this.player_id_ = src.player_id_;
    this.scene_id_ = src.scene_id_;
    this.lock_player_id_ = src.lock_player_id_;
    this.hegemony_data_.Clone(src.hegemony_data_);
  }

  /// <summary>
  /// Reads player_id_, scene_id_, lock_player_id_ and hegemony_data_ under IDs 1 to 4. A field
  /// whose type does not match its ID is skipped and the member keeps its current value; for
  /// example, field 2 sent as I64 leaves scene_id_ unchanged.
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
          if (field.Type == TType.I64) {
            player_id_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            scene_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I64) {
            lock_player_id_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Struct) {
            hegemony_data_.Read(iprot);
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
  /// Writes the three numeric fields unconditionally, so a lock_player_id_ of 0 is still sent. It
  /// then writes hegemony_data_ if it is non-null, followed by the stop marker.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("MiscHegemonyPrepareMatchData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "player_id_";
    field.Type = TType.I64;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(player_id_);
    oprot.WriteFieldEnd();
    field.Name = "scene_id_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(scene_id_);
    oprot.WriteFieldEnd();
    field.Name = "lock_player_id_";
    field.Type = TType.I64;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(lock_player_id_);
    oprot.WriteFieldEnd();
    if (hegemony_data_ != null) {
      field.Name = "hegemony_data_";
      field.Type = TType.Struct;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      hegemony_data_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MiscHegemonyPrepareMatchData(");
    __sb.Append("player_id_: ");
    __sb.Append(player_id_);
    __sb.Append(",scene_id_: ");
    __sb.Append(scene_id_);
    __sb.Append(",lock_player_id_: ");
    __sb.Append(lock_player_id_);
    __sb.Append(",hegemony_data_: ");
    __sb.Append(hegemony_data_== null ? "<null>" : hegemony_data_.ToString());
    __sb.Append(")");
    return __sb.ToString();
  }

}
