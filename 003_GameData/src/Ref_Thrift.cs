/*
 * Defines data records for game activities that are serialized with Apache Thrift: a nested
 * sign-reward map, a config table keyed by short ids, NPC generation tactics, and the state of a
 * defend activity. Each class has a deep-copy Clone, a Read that loops over field headers until a
 * Stop marker, and a Write that emits the fields in field-ID order and then a Stop marker. Read
 * dispatches on field ID and skips any unknown or wrongly typed field, so the remaining data still
 * parses. Nested records are handled by recursion: DefendActivityData holds an NpcGenData, which
 * holds a list of NpcGenTacticData. ActivitySignData also calls its ACTVBase members before its
 * own, so readers and writers must keep that order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Sign-reward data layered on ACTVBase; Clone, Read and Write each call the base version before
/// handling this type's own field.
/// </summary>
public class ActivitySignData : ACTVBase
{
	/// <summary>
	/// Two-level map from an outer sbyte key to an inner map of sbyte keys to
	/// ActivitySignCountData; on the wire it is field ID 1, a map of byte to a map of byte to
	/// struct.
	/// </summary>
	public CoreSystem.Basis.Map<sbyte, CoreSystem.Basis.Map<sbyte, ActivitySignCountData>> sign_reward_ = new CoreSystem.Basis.Map<sbyte, CoreSystem.Basis.Map<sbyte, ActivitySignCountData>> (0);

	public ActivitySignData () {
	}

	public ActivitySignData (ActivitySignData src) {
		Clone (src);
	}

	/// <summary>
	/// Deep copy: the base is cloned first, then every inner map and every ActivitySignCountData is
	/// newly built. The copy and src share no maps or values, so editing one never reaches the
	/// other.
	/// </summary>
	public void Clone (ActivitySignData src) {
		base.Clone (src);
		sign_reward_.Reset (src.sign_reward_.Count);
		foreach (KeyValuePair<sbyte,CoreSystem.Basis.Map<sbyte, ActivitySignCountData>> pair_0 in src.sign_reward_) {
			sbyte _key0 = 0;
			CoreSystem.Basis.Map<sbyte, ActivitySignCountData> _val0 = new CoreSystem.Basis.Map<sbyte, ActivitySignCountData> (0);
			_key0 = pair_0.Key;
			_val0.Reset (pair_0.Value.Count);
			foreach (KeyValuePair<sbyte,ActivitySignCountData> pair_1 in pair_0.Value) {
				sbyte _key1 = 0;
				ActivitySignCountData _val1 = new ActivitySignCountData ();
				_key1 = pair_1.Key;
				_val1.Clone (pair_1.Value);
				_val0[_key1] = _val1;
			}
			sign_reward_[_key0] =  _val0;
		}
	}
	/// <summary>
	/// The base Read runs before this struct's own begin marker, mirroring Write, where base.Write
	/// also comes first. Any field absent from the stream keeps whatever value this object already
	/// held.
	/// </summary>
	public override void Read (TProtocol iprot) {
		base.Read (iprot);
		TField field;
		iprot.ReadStructBegin ();
		while (true)
		{
		field = iprot.ReadFieldBegin ();
		if (field.Type == TType.Stop) { 
			break;
		}
		switch (field.ID)
		{
		case 1:
			// Only a Map-typed field 1 is accepted; any other type is skipped and leaves
			// sign_reward_ untouched. Otherwise the map is cleared and refilled. Each outer entry
			// reads a byte key, then an inner map header, then pairs of a byte key and an
			// ActivitySignCountData struct.
			if (field.Type == TType.Map) { 
							sign_reward_.Clear();
							TMap _map0 = iprot.ReadMapBegin();
							sign_reward_.Reset(_map0.Count);
							for( int _i1 = 0; _i1 < _map0.Count; ++_i1)
							{
								sbyte _key2 = 0;
								// A fresh inner map per outer entry keeps entries from sharing a
								// map instance.
								CoreSystem.Basis.Map<sbyte, ActivitySignCountData> _val2 = new CoreSystem.Basis.Map<sbyte, ActivitySignCountData> (0);
								_key2 = iprot.ReadByte();
								_val2.Clear();
								TMap _map1 = iprot.ReadMapBegin();
								_val2.Reset(_map1.Count);
								for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
								{
									sbyte _key3 = 0;
									ActivitySignCountData _val3 = new ActivitySignCountData ();
									_key3 = iprot.ReadByte();
									_val3.Read (iprot);
									_val2[_key3] = _val3;
								}
								iprot.ReadMapEnd();
								sign_reward_[_key2] = _val2;
							}
							iprot.ReadMapEnd();
			}
			else
			{ 
				TProtocolUtil.Skip(iprot, field.Type);
			}
			break;
		// TProtocolUtil.Skip consumes the whole value of the given type, nested containers
		// included, so the next ReadFieldBegin lands on a real field header.
		default: 
			TProtocolUtil.Skip(iprot, field.Type);
			break;
		}
		iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	/// <summary>
	/// The base struct is written before this struct's begin marker, matching the order Read
	/// expects.
	/// </summary>
	public override void Write(TProtocol oprot) {
		base.Write(oprot);
		TStruct struc = new TStruct("ActivitySignData");
		oprot.WriteStructBegin(struc);
		TField field = new TField();
		if (sign_reward_ != null) {
			field.Name = "sign_reward_";
			field.Type = TType.Map;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			// Example: {1: {2: x}} is written as an outer header (byte keys, map values, count 1),
			// then byte 1, then an inner header (byte keys, struct values, count 1), then byte 2,
			// then x's own struct.
			oprot.WriteMapBegin( new TMap (TType.Byte, TType.Map, sign_reward_.Count));
			foreach (KeyValuePair<sbyte, CoreSystem.Basis.Map<sbyte, ActivitySignCountData>> pair_2 in sign_reward_) 
			{
				 oprot.WriteByte(pair_2.Key); 
				oprot.WriteMapBegin( new TMap (TType.Byte, TType.Struct, pair_2.Value.Count));
				foreach (KeyValuePair<sbyte, ActivitySignCountData> pair_3 in pair_2.Value) 
				{
					 oprot.WriteByte(pair_3.Key); 
					pair_3.Value.Write(oprot);
				}
				oprot.WriteMapEnd();
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
		}
		// The Stop marker is what ends the while loop in Read.
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}

	public override string ToString() {
		StringBuilder __sb = new StringBuilder("ActivitySignData(");
		__sb.Append(base.ToString());
		__sb.Append("sign_reward_: ");
		__sb.Append(sign_reward_);
		__sb.Append(")");
		return __sb.ToString();
	}

}

/// <summary>
/// Table of ActivityCfgData keyed by short id, sent as field ID 1, a map of I16 keys to struct
/// values.
/// </summary>
public class ActivityCfg : TBase
{
	public CoreSystem.Basis.Map<short, ActivityCfgData> datas_ = new CoreSystem.Basis.Map<short, ActivityCfgData> (0);

	public ActivityCfg () {
	}

	public ActivityCfg (ActivityCfg src) {
		Clone (src);
	}

	/// <summary>
	/// Each value is a new ActivityCfgData cloned from the source entry, so the two tables share no
	/// value objects.
	/// </summary>
	public void Clone (ActivityCfg src) {
		datas_.Reset (src.datas_.Count);
		foreach (KeyValuePair<short,ActivityCfgData> pair_0 in src.datas_) {
			short _key0 = 0;
			ActivityCfgData _val0 = new ActivityCfgData ();
			_key0 = pair_0.Key;
			_val0.Clone (pair_0.Value);
			datas_[_key0] =  _val0;
		}
	}
	/// <summary>
	/// Same field loop as the other records. Keys are read with ReadI16, which must stay paired
	/// with WriteI16 in Write, or the byte stream misaligns.
	/// </summary>
	public virtual void Read (TProtocol iprot) {
		TField field;
		iprot.ReadStructBegin ();
		while (true)
		{
		field = iprot.ReadFieldBegin ();
		if (field.Type == TType.Stop) { 
			break;
		}
		switch (field.ID)
		{
		case 1:
			// A field 1 of any type other than Map is skipped and leaves datas_ as it was.
			if (field.Type == TType.Map) { 
							datas_.Clear();
							TMap _map8 = iprot.ReadMapBegin();
							datas_.Reset(_map8.Count);
							for( int _i9 = 0; _i9 < _map8.Count; ++_i9)
							{
								short _key10 = 0;
								ActivityCfgData _val10 = new ActivityCfgData ();
								_key10 = iprot.ReadI16();
								_val10.Read (iprot);
								datas_[_key10] = _val10;
							}
							iprot.ReadMapEnd();
			}
			else
			{ 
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
	/// Only field 1 is written. It is skipped when datas_ is null, and a Read of that stream then
	/// leaves the reader's map unchanged.
	/// </summary>
	public virtual void Write(TProtocol oprot) {
		TStruct struc = new TStruct("ActivityCfg");
		oprot.WriteStructBegin(struc);
		TField field = new TField();
		if (datas_ != null) {
			field.Name = "datas_";
			field.Type = TType.Map;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteMapBegin( new TMap (TType.I16, TType.Struct, datas_.Count));
			foreach (KeyValuePair<short, ActivityCfgData> pair_11 in datas_) 
			{
				 oprot.WriteI16(pair_11.Key); 
				pair_11.Value.Write(oprot);
			}
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}

	public override string ToString() {
		StringBuilder __sb = new StringBuilder("ActivityCfg(");
		__sb.Append("datas_: ");
		__sb.Append(datas_);
		__sb.Append(")");
		return __sb.ToString();
	}

}

/// <summary>
/// One tactic entry: a tactic id and a list of class ids, carried as field IDs 2 and 3; this record
/// has no field 1.
/// </summary>
public class NpcGenTacticData : TBase
{
	public short tactic_id_;
	public List<short> class_id_ = new List<short>();

	public NpcGenTacticData () {
		tactic_id_ = 0;
	}

	public NpcGenTacticData (NpcGenTacticData src) {
		Clone (src);
	}

	/// <summary>
	/// Shorts are value types, so copying them one by one into the cleared list gives an
	/// independent list.
	/// </summary>
	public void Clone (NpcGenTacticData src) {
		tactic_id_ = src.tactic_id_;
		class_id_.Clear ();
			// Capacity is preset to the source count after Clear, which leaves Count at zero, so
			// the Adds below do not regrow the list.
			class_id_.Capacity = src.class_id_.Count;
			for (int _idx10 = 0; _idx10 < src.class_id_.Count; ++_idx10)
			{
				short _elem11 = 0;
				_elem11 = src.class_id_[_idx10];
				class_id_.Add(_elem11);
			}
	}
	public virtual void Read (TProtocol iprot) {
		TField field;
		iprot.ReadStructBegin ();
		while (true)
		{
		field = iprot.ReadFieldBegin ();
		if (field.Type == TType.Stop) { 
			break;
		}
		switch (field.ID)
		{
		// Field IDs and types here must match those used in Write. For example, an ID 2 sent as
		// I32 would be skipped, and tactic_id_ would keep its old value.
		case 2:
			if (field.Type == TType.I16) { 
				tactic_id_ = iprot.ReadI16 ();
			}
			else 
			{ 
				TProtocolUtil.Skip(iprot, field.Type);
			}
			break;
		case 3:
			if (field.Type == TType.List) { 
			{
							class_id_.Clear();
							TList _list12 = iprot.ReadListBegin();
							// Capacity comes from the list header. A negative count in malformed
							// input makes this setter throw ArgumentOutOfRangeException before any
							// element is read.
							class_id_.Capacity = _list12.Count;
							for( int _i13 = 0; _i13 < _list12.Count; ++_i13)
							{
								short _elem14 = 0;
								_elem14 = iprot.ReadI16();
								class_id_.Add(_elem14);
								}
							iprot.ReadListEnd();
			}
			}
			else 
			{ 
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
	/// tactic_id_ is always emitted, zero included. The list is emitted only when class_id_ is
	/// non-null, which the field initializer ensures unless someone assigns null.
	/// </summary>
	public virtual void Write(TProtocol oprot) {
		TStruct struc = new TStruct("NpcGenTacticData");
		oprot.WriteStructBegin(struc);
		TField field = new TField();
			field.Name = "tactic_id_";
			field.Type = TType.I16;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI16(tactic_id_);
			oprot.WriteFieldEnd();
		if (class_id_ != null) {
			field.Name = "class_id_";
			field.Type = TType.List;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			{
				oprot.WriteListBegin(new TList(TType.I16, class_id_.Count));
				foreach (short _iter15 in class_id_)
				{
					oprot.WriteI16(_iter15);
				}
				oprot.WriteListEnd();
			}
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}

	public override string ToString() {
		StringBuilder __sb = new StringBuilder("NpcGenTacticData(");
		__sb.Append("tactic_id_: ");
		__sb.Append(tactic_id_);
		__sb.Append(",class_id_: ");
		__sb.Append(class_id_);
		__sb.Append(")");
		return __sb.ToString();
	}

}

/// <summary>
/// NPC generation pool: a pool id plus a list of NpcGenTacticData, carried as field IDs 1 and 2.
/// </summary>
public class NpcGenData : TBase
{
	public short pool_id_;
	public List<NpcGenTacticData> tactics_ = new List<NpcGenTacticData>();

	public NpcGenData () {
		pool_id_ = 0;
	}

	public NpcGenData (NpcGenData src) {
		Clone (src);
	}

	/// <summary>
	/// Every tactic is newly built and cloned, so no NpcGenTacticData instance is shared with src.
	/// </summary>
	public void Clone (NpcGenData src) {
		pool_id_ = src.pool_id_;
		tactics_.Clear ();
			tactics_.Capacity = src.tactics_.Count;
			for (int _idx16 = 0; _idx16 < src.tactics_.Count; ++_idx16)
			{
				NpcGenTacticData _elem17 = new NpcGenTacticData();
				_elem17.Clone (src.tactics_[_idx16]);
				tactics_.Add(_elem17);
			}
	}
	public virtual void Read (TProtocol iprot) {
		TField field;
		iprot.ReadStructBegin ();
		while (true)
		{
		field = iprot.ReadFieldBegin ();
		if (field.Type == TType.Stop) { 
			break;
		}
		switch (field.ID)
		{
		case 1:
			if (field.Type == TType.I16) { 
				pool_id_ = iprot.ReadI16 ();
			}
			else 
			{ 
				TProtocolUtil.Skip(iprot, field.Type);
			}
			break;
		case 2:
			// The list is cleared first, so reading replaces the tactics rather than appending to
			// them. Each element is read as a full struct by NpcGenTacticData.Read.
			if (field.Type == TType.List) { 
			{
							tactics_.Clear();
							TList _list18 = iprot.ReadListBegin();
							tactics_.Capacity = _list18.Count;
							for( int _i19 = 0; _i19 < _list18.Count; ++_i19)
							{
								NpcGenTacticData _elem20 = new NpcGenTacticData();
								_elem20.Read(iprot);
								tactics_.Add(_elem20);
								}
							iprot.ReadListEnd();
			}
			}
			else 
			{ 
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
		TStruct struc = new TStruct("NpcGenData");
		oprot.WriteStructBegin(struc);
		TField field = new TField();
			field.Name = "pool_id_";
			field.Type = TType.I16;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI16(pool_id_);
			oprot.WriteFieldEnd();
		if (tactics_ != null) {
			field.Name = "tactics_";
			field.Type = TType.List;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			{
				// The element type is Struct, and each tactic writes its own begin and Stop
				// markers, which NpcGenTacticData.Read relies on.
				oprot.WriteListBegin(new TList(TType.Struct, tactics_.Count));
				foreach (NpcGenTacticData _iter21 in tactics_)
				{
					_iter21.Write(oprot);
				}
				oprot.WriteListEnd();
			}
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}

	public override string ToString() {
		StringBuilder __sb = new StringBuilder("NpcGenData(");
		__sb.Append("pool_id_: ");
		__sb.Append(pool_id_);
		__sb.Append(",tactics_: ");
		__sb.Append(tactics_);
		__sb.Append(")");
		return __sb.ToString();
	}

}

/// <summary>
/// State of a defend activity: stat additions, play type and state bytes, a respawn count, a list
/// of used ids, current and next scene numbers, the nested NPC generation data and a move-forward
/// flag.
/// </summary>
public class DefendActivityData : TBase
{
	/// <summary>
	/// The single member takes its value from DragonTowerGameState.Gaming, so it follows any change
	/// to that value.
	/// </summary>
	public enum StateType { InDefend = DragonTowerGameState.Gaming }
	public short stone_;
	public int atk_addition_;
	public int def_addition_;
	public int hp_addition_;
	public int hp_rate_;
	public sbyte play_type_;
	public sbyte state_;
	public short respawn_count_;
	public List<short> used_ = new List<short>();
	public short next_scene_no_;
	public short curr_scene_no_;
	/// <summary>
	/// Kept non-null by its initializer because Clone and Read fill this existing instance rather
	/// than creating a new one.
	/// </summary>
	public NpcGenData gen_npc_ = new NpcGenData ();
	public bool has_move_forward_;

	public DefendActivityData () {
		stone_ = 0;
		atk_addition_ = 0;
		def_addition_ = 0;
		hp_addition_ = 0;
		hp_rate_ = 0;
		play_type_ = 0;
		state_ = 0;
		respawn_count_ = 0;
		next_scene_no_ = 0;
		curr_scene_no_ = 0;
		has_move_forward_ = false;
	}

	public DefendActivityData (DefendActivityData src) {
		Clone (src);
	}

	/// <summary>
	/// gen_npc_ is cloned in place, so both this object and src must have a non-null gen_npc_. The
	/// list is rebuilt element by element and shares nothing with src.
	/// </summary>
	public void Clone (DefendActivityData src) {
		stone_ = src.stone_;
		atk_addition_ = src.atk_addition_;
		def_addition_ = src.def_addition_;
		hp_addition_ = src.hp_addition_;
		hp_rate_ = src.hp_rate_;
		play_type_ = src.play_type_;
		state_ = src.state_;
		respawn_count_ = src.respawn_count_;
		used_.Clear ();
			used_.Capacity = src.used_.Count;
			for (int _idx22 = 0; _idx22 < src.used_.Count; ++_idx22)
			{
				short _elem23 = 0;
				_elem23 = src.used_[_idx22];
				used_.Add(_elem23);
			}
		next_scene_no_ = src.next_scene_no_;
		curr_scene_no_ = src.curr_scene_no_;
		gen_npc_.Clone (src.gen_npc_);
		has_move_forward_ = src.has_move_forward_;
	}
	public virtual void Read (TProtocol iprot) {
		TField field;
		iprot.ReadStructBegin ();
		while (true)
		{
		field = iprot.ReadFieldBegin ();
		if (field.Type == TType.Stop) { 
			break;
		}
		switch (field.ID)
		{
		// Field IDs run 1 to 8, then 17 to 21. Each case's ID and type must match the pair written
		// in Write. For example, hp_rate_ is ID 5, I32.
		case 1:
			if (field.Type == TType.I16) { 
				stone_ = iprot.ReadI16 ();
			}
			else 
			{ 
				TProtocolUtil.Skip(iprot, field.Type);
			}
			break;
		case 2:
			if (field.Type == TType.I32) { 
				atk_addition_ = iprot.ReadI32 ();
			}
			else 
			{ 
				TProtocolUtil.Skip(iprot, field.Type);
			}
			break;
		case 3:
			if (field.Type == TType.I32) { 
				def_addition_ = iprot.ReadI32 ();
			}
			else 
			{ 
				TProtocolUtil.Skip(iprot, field.Type);
			}
			break;
		case 4:
			if (field.Type == TType.I32) { 
				hp_addition_ = iprot.ReadI32 ();
			}
			else 
			{ 
				TProtocolUtil.Skip(iprot, field.Type);
			}
			break;
		case 5:
			if (field.Type == TType.I32) { 
				hp_rate_ = iprot.ReadI32 ();
			}
			else 
			{ 
				TProtocolUtil.Skip(iprot, field.Type);
			}
			break;
		case 6:
			if (field.Type == TType.Byte) { 
				play_type_ = iprot.ReadByte ();
			}
			else 
			{ 
				TProtocolUtil.Skip(iprot, field.Type);
			}
			break;
		case 7:
			if (field.Type == TType.Byte) { 
				state_ = iprot.ReadByte ();
			}
			else 
			{ 
				TProtocolUtil.Skip(iprot, field.Type);
			}
			break;
		case 8:
			if (field.Type == TType.I16) { 
				respawn_count_ = iprot.ReadI16 ();
			}
			else 
			{ 
				TProtocolUtil.Skip(iprot, field.Type);
			}
			break;
		// used_ is cleared and refilled only when field 17 arrives as a List. Otherwise the
		// previous contents stay.
		case 17:
			if (field.Type == TType.List) { 
			{
							used_.Clear();
							TList _list24 = iprot.ReadListBegin();
							used_.Capacity = _list24.Count;
							for( int _i25 = 0; _i25 < _list24.Count; ++_i25)
							{
								short _elem26 = 0;
								_elem26 = iprot.ReadI16();
								used_.Add(_elem26);
								}
							iprot.ReadListEnd();
			}
			}
			else 
			{ 
				TProtocolUtil.Skip(iprot, field.Type);
			}
			break;
		case 18:
			if (field.Type == TType.I16) { 
				next_scene_no_ = iprot.ReadI16 ();
			}
			else 
			{ 
				TProtocolUtil.Skip(iprot, field.Type);
			}
			break;
		case 19:
			if (field.Type == TType.I16) { 
				curr_scene_no_ = iprot.ReadI16 ();
			}
			else 
			{ 
				TProtocolUtil.Skip(iprot, field.Type);
			}
			break;
		case 20:
			// Reads into the existing gen_npc_. Its tactics list is replaced only if the nested
			// stream carries its field 2.
			if (field.Type == TType.Struct) { 
				gen_npc_.Read (iprot);
			}
			else 
			{ 
				TProtocolUtil.Skip(iprot, field.Type);
			}
			break;
		case 21:
			if (field.Type == TType.Bool) { 
				has_move_forward_ = iprot.ReadBool ();
			}
			else 
			{ 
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
	/// Fields are emitted in ascending ID order. All value-type fields are always written, even
	/// when zero or false, so a reader always receives them.
	/// </summary>
	public virtual void Write(TProtocol oprot) {
		TStruct struc = new TStruct("DefendActivityData");
		oprot.WriteStructBegin(struc);
		TField field = new TField();
			field.Name = "stone_";
			field.Type = TType.I16;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI16(stone_);
			oprot.WriteFieldEnd();
			field.Name = "atk_addition_";
			field.Type = TType.I32;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(atk_addition_);
			oprot.WriteFieldEnd();
			field.Name = "def_addition_";
			field.Type = TType.I32;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(def_addition_);
			oprot.WriteFieldEnd();
			field.Name = "hp_addition_";
			field.Type = TType.I32;
			field.ID = 4;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(hp_addition_);
			oprot.WriteFieldEnd();
			field.Name = "hp_rate_";
			field.Type = TType.I32;
			field.ID = 5;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(hp_rate_);
			oprot.WriteFieldEnd();
			field.Name = "play_type_";
			field.Type = TType.Byte;
			field.ID = 6;
			oprot.WriteFieldBegin(field);
			oprot.WriteByte(play_type_);
			oprot.WriteFieldEnd();
			field.Name = "state_";
			field.Type = TType.Byte;
			field.ID = 7;
			oprot.WriteFieldBegin(field);
			oprot.WriteByte(state_);
			oprot.WriteFieldEnd();
			field.Name = "respawn_count_";
			field.Type = TType.I16;
			field.ID = 8;
			oprot.WriteFieldBegin(field);
			oprot.WriteI16(respawn_count_);
			oprot.WriteFieldEnd();
		if (used_ != null) {
			field.Name = "used_";
			field.Type = TType.List;
			field.ID = 17;
			oprot.WriteFieldBegin(field);
			{
				oprot.WriteListBegin(new TList(TType.I16, used_.Count));
				foreach (short _iter27 in used_)
				{
					oprot.WriteI16(_iter27);
				}
				oprot.WriteListEnd();
			}
			oprot.WriteFieldEnd();
		}
			field.Name = "next_scene_no_";
			field.Type = TType.I16;
			field.ID = 18;
			oprot.WriteFieldBegin(field);
			oprot.WriteI16(next_scene_no_);
			oprot.WriteFieldEnd();
			field.Name = "curr_scene_no_";
			field.Type = TType.I16;
			field.ID = 19;
			oprot.WriteFieldBegin(field);
			oprot.WriteI16(curr_scene_no_);
			oprot.WriteFieldEnd();
		// A null gen_npc_ omits field 20, and a Read of that stream then leaves the reader's
		// gen_npc_ unchanged.
		if (gen_npc_ != null) {
			field.Name = "gen_npc_";
			field.Type = TType.Struct;
			field.ID = 20;
			oprot.WriteFieldBegin(field);
			gen_npc_.Write(oprot);
			oprot.WriteFieldEnd();
		}
			field.Name = "has_move_forward_";
			field.Type = TType.Bool;
			field.ID = 21;
			oprot.WriteFieldBegin(field);
			oprot.WriteBool(has_move_forward_);
			oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}

	/// <summary>
	/// gen_npc_ is null-checked and printed as "&lt;null&gt;", while the other fields are appended
	/// directly.
	/// </summary>
	public override string ToString() {
		StringBuilder __sb = new StringBuilder("DefendActivityData(");
		__sb.Append("stone_: ");
		__sb.Append(stone_);
		__sb.Append(",atk_addition_: ");
		__sb.Append(atk_addition_);
		__sb.Append(",def_addition_: ");
		__sb.Append(def_addition_);
		__sb.Append(",hp_addition_: ");
		__sb.Append(hp_addition_);
		__sb.Append(",hp_rate_: ");
		__sb.Append(hp_rate_);
		__sb.Append(",play_type_: ");
		__sb.Append(play_type_);
		__sb.Append(",state_: ");
		__sb.Append(state_);
		__sb.Append(",respawn_count_: ");
		__sb.Append(respawn_count_);
		__sb.Append(",used_: ");
		__sb.Append(used_);
		__sb.Append(",next_scene_no_: ");
		__sb.Append(next_scene_no_);
		__sb.Append(",curr_scene_no_: ");
		__sb.Append(curr_scene_no_);
		__sb.Append(",gen_npc_: ");
		__sb.Append(gen_npc_== null ? "<null>" : gen_npc_.ToString());
		__sb.Append(",has_move_forward_: ");
		__sb.Append(has_move_forward_);
		__sb.Append(")");
		return __sb.ToString();
	}

}
