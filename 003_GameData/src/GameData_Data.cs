/*
 * Defines three Thrift structs that carry configuration data. BulletCfg holds a map from short
 * keys to BulletCfgData records. Each BulletCfgData holds six scalar fields and eight maps, four
 * of them with nested struct values, and BusinessBaseData holds one int and two longs. Each type
 * reads and writes itself on a Thrift protocol stream with Read and Write, which must agree on
 * every field ID and wire type, and copies another instance into itself with Clone. BulletCfg
 * hands each map value to BulletCfgData's Read, Write and Clone, which in turn hand nested values
 * to the element types' own methods.
 */
using System;

/// <summary>
/// One configuration record whose scalars default to zero, empty strings, false and
/// BulletFlyType.LINE, and whose maps start empty. Read and Write share the field IDs 1 to 6, 11 to
/// 14, 20 to 22 and 100, so a new field needs a new ID in both of them and an entry in Clone and
/// ToString.
/// </summary>
public class BulletCfgData : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
	public short class_id_ = 0;
	public string name_ = "";
	/// <summary>
	/// Read keeps this default when field 3 is missing or arrives with a wire type other than I32.
	/// </summary>
	public BulletFlyType fly_type_ = BulletFlyType.LINE;
	/// <summary>
	/// A signed byte carried on the wire as a Thrift Byte under field ID 4.
	/// </summary>
	public sbyte available_type_ = 0;
	public string res_path_ = "";
	public bool is_through_ = false;
	/// <summary>
	/// The four struct-valued maps, from here through stage_die_policies_, use int keys and rely on
	/// each element type's own Read, Write and Clone for their values.
	/// </summary>
	public CoreSystem.Basis.Map<int, BulletLevelCfgData> levels_data_ = new CoreSystem.Basis.Map<int, BulletLevelCfgData>(0);
	public CoreSystem.Basis.Map<int, EffectCfgData> effects_lib_ = new CoreSystem.Basis.Map<int, EffectCfgData>(0);
	public CoreSystem.Basis.Map<int, EffectSubGroup> effect_sub_groups_ = new CoreSystem.Basis.Map<int, EffectSubGroup>(0);
	public CoreSystem.Basis.Map<int, DiePolicyCfgData> stage_die_policies_ = new CoreSystem.Basis.Map<int, DiePolicyCfgData>(0);
	/// <summary>
	/// String keys with enum values; the enum travels on the wire as an I32.
	/// </summary>
	public CoreSystem.Basis.Map<string, EffectType> effect_cache_info_ = new CoreSystem.Basis.Map<string, EffectType>(0);
	/// <summary>
	/// This map and the next two hold only primitive keys and values, so Clone and Read store them
	/// directly without any nested Clone or Read call.
	/// </summary>
	public CoreSystem.Basis.Map<int, int> classfied_effects_ = new CoreSystem.Basis.Map<int, int>(0);
	public CoreSystem.Basis.Map<int, int> target_classfied_effects_ = new CoreSystem.Basis.Map<int, int>(0);
	/// <summary>
	/// Both key and value are 16-bit and are written as I16 under field ID 100.
	/// </summary>
	public CoreSystem.Basis.Map<short, short> used_buffs_ = new CoreSystem.Basis.Map<short, short>(0);
	public BulletCfgData()
	{
	}

	/// <summary>
	/// All work is done by Clone, so src must not be null; a null src throws as soon as its first
	/// field is read.
	/// </summary>
	public BulletCfgData(BulletCfgData src)
	{
		this.Clone(src);
	}

	/// <summary>
	/// Copies every field from src into this instance. Scalars are copied by value and strings
	/// through string.Copy, which gives this object its own string instances. Each map is given
	/// src's count through Reset and then refilled entry by entry.
	/// </summary>
	public void Clone(BulletCfgData src)
	{
		this.class_id_ = src.class_id_;
		this.name_ = string.Copy(src.name_);
		this.fly_type_ = src.fly_type_;
		this.available_type_ = src.available_type_;
		this.res_path_ = string.Copy(src.res_path_);
		this.is_through_ = src.is_through_;

		// Each struct value gets a fresh BulletLevelCfgData filled by its own Clone, so the copy
		// holds new nested objects rather than src's. The next three maps follow the same pattern.
		this.levels_data_.Reset(src.levels_data_.Count);
		var __enumerator1 = (src.levels_data_).GetEnumerator();
		while (__enumerator1.MoveNext())
		{
			int __key2 = 0;
			BulletLevelCfgData __value3 = new BulletLevelCfgData();
			__key2 = (int)(__enumerator1.Current).Key;
			__value3.Clone((__enumerator1.Current).Value);
			this.levels_data_[__key2] = __value3;
		}
		this.effects_lib_.Reset(src.effects_lib_.Count);
		var __enumerator6 = (src.effects_lib_).GetEnumerator();
		while (__enumerator6.MoveNext())
		{
			int __key7 = 0;
			EffectCfgData __value8 = new EffectCfgData();
			__key7 = (int)(__enumerator6.Current).Key;
			__value8.Clone((__enumerator6.Current).Value);
			this.effects_lib_[__key7] = __value8;
		}
		this.effect_sub_groups_.Reset(src.effect_sub_groups_.Count);
		var __enumerator11 = (src.effect_sub_groups_).GetEnumerator();
		while (__enumerator11.MoveNext())
		{
			int __key12 = 0;
			EffectSubGroup __value13 = new EffectSubGroup();
			__key12 = (int)(__enumerator11.Current).Key;
			__value13.Clone((__enumerator11.Current).Value);
			this.effect_sub_groups_[__key12] = __value13;
		}
		this.stage_die_policies_.Reset(src.stage_die_policies_.Count);
		var __enumerator16 = (src.stage_die_policies_).GetEnumerator();
		while (__enumerator16.MoveNext())
		{
			int __key17 = 0;
			DiePolicyCfgData __value18 = new DiePolicyCfgData();
			__key17 = (int)(__enumerator16.Current).Key;
			__value18.Clone((__enumerator16.Current).Value);
			this.stage_die_policies_[__key17] = __value18;
		}
		// Enum values are copied by plain assignment; only the string key needs string.Copy.
		this.effect_cache_info_.Reset(src.effect_cache_info_.Count);
		var __enumerator21 = (src.effect_cache_info_).GetEnumerator();
		while (__enumerator21.MoveNext())
		{
			string __key22 = "";
			var __value23 = EffectType.NORMAL;
			__key22 = string.Copy(__enumerator21.Current.Key);
			__value23 = __enumerator21.Current.Value;
			this.effect_cache_info_[__key22] = __value23;
		}
		// Int and short entries are copied as values; the casts leave them unchanged because the
		// types already match.
		this.classfied_effects_.Reset(src.classfied_effects_.Count);
		var __enumerator24 = (src.classfied_effects_).GetEnumerator();
		while (__enumerator24.MoveNext())
		{
			int __key25 = 0;
			int __value26 = 0;
			__key25 = (int)(__enumerator24.Current).Key;
			__value26 = (int)(__enumerator24.Current).Value;
			this.classfied_effects_[__key25] = __value26;
		}
		this.target_classfied_effects_.Reset(src.target_classfied_effects_.Count);
		var __enumerator27 = (src.target_classfied_effects_).GetEnumerator();
		while (__enumerator27.MoveNext())
		{
			int __key28 = 0;
			int __value29 = 0;
			__key28 = (int)(__enumerator27.Current).Key;
			__value29 = (int)(__enumerator27.Current).Value;
			this.target_classfied_effects_[__key28] = __value29;
		}
		this.used_buffs_.Reset(src.used_buffs_.Count);
		var __enumerator30 = (src.used_buffs_).GetEnumerator();
		while (__enumerator30.MoveNext())
		{
			short __key31 = 0;
			short __value32 = 0;
			__key31 = (short)(__enumerator30.Current).Key;
			__value32 = (short)(__enumerator30.Current).Value;
			this.used_buffs_[__key31] = __value32;
		}
	}

	/// <summary>
	/// Fills this object from a Thrift stream by reading field headers until a Stop header and
	/// dispatching on each field ID. A known ID with the wrong wire type is skipped, and so is any
	/// unknown ID, so a stream with extra fields can still be read. Fields absent from the stream
	/// keep whatever value this object already held, which on a new instance is the declared
	/// default.
	/// </summary>
	public virtual void Read(Thrift.Protocol.TProtocol iprot)
	{
		iprot.ReadStructBegin();
		while (true)
		{
			Thrift.Protocol.TField field = iprot.ReadFieldBegin();
			// The Stop header ends this struct; breaking out here leaves ReadStructEnd as the
			// final step.
			if (field.Type == Thrift.Protocol.TType.Stop)
				break;
			switch (field.ID)
			{
				case 1:
					System.Diagnostics.Debug.Assert(field.ID == 1);
					if (field.Type == Thrift.Protocol.TType.I16)
					{
						// Example: field ID 1 sent as I16 with the value 42 sets class_id_ to 42.
						// The same ID sent as I32 is skipped, and class_id_ keeps its prior value.
						this.class_id_ = (short)iprot.ReadI16();
					}
					else
					{
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 2:
					System.Diagnostics.Debug.Assert(field.ID == 2);
					if (field.Type == Thrift.Protocol.TType.String)
					{
						this.name_ = iprot.ReadString();
					}
					else
					{
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 3:
					System.Diagnostics.Debug.Assert(field.ID == 3);
					if (field.Type == Thrift.Protocol.TType.I32)
					{
						// Any int read here is cast to BulletFlyType, including values that match
						// no named member, because C# enum casts do not check the range.
						this.fly_type_ = (BulletFlyType)iprot.ReadI32();
					}
					else
					{
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 4:
					System.Diagnostics.Debug.Assert(field.ID == 4);
					if (field.Type == Thrift.Protocol.TType.Byte)
					{
						// The wire byte is signed, so a value such as -3 survives a Write followed
						// by a Read unchanged.
						this.available_type_ = (sbyte)iprot.ReadByte();
					}
					else
					{
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 5:
					System.Diagnostics.Debug.Assert(field.ID == 5);
					if (field.Type == Thrift.Protocol.TType.String)
					{
						this.res_path_ = iprot.ReadString();
					}
					else
					{
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 6:
					System.Diagnostics.Debug.Assert(field.ID == 6);
					if (field.Type == Thrift.Protocol.TType.Bool)
					{
						this.is_through_ = iprot.ReadBool();
					}
					else
					{
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 11:
					System.Diagnostics.Debug.Assert(field.ID == 11);
					if (field.Type == Thrift.Protocol.TType.Map)
					{
						{
							// Clear, and then Reset with the count from the map header, prepare
							// the map before the loop stores exactly that many entries.
							this.levels_data_.Clear();
							Thrift.Protocol.TMap _map33 = iprot.ReadMapBegin();
							this.levels_data_.Reset(_map33.Count);
							// Each iteration reads an I32 key and then a whole BulletLevelCfgData
							// struct, in that order, which matches the key-then-value order Write
							// uses. A header count of 0 reads no entries.
							for (int _i34 = 0; _i34 < _map33.Count; ++_i34)
							{
								int _key35 = 0;
								BulletLevelCfgData _val36 = new BulletLevelCfgData();
								_key35 = (int)iprot.ReadI32();
								_val36.Read(iprot);
								this.levels_data_[_key35] = _val36;
							}
							// ReadMapEnd must follow the last entry so the stream position lines
							// up with the next field header.
							iprot.ReadMapEnd();
						}
					}
					else
					{
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 12:
					System.Diagnostics.Debug.Assert(field.ID == 12);
					if (field.Type == Thrift.Protocol.TType.Map)
					{
						{
							// This is the same rebuild as levels_data_, with I32 keys and
							// EffectCfgData values read by their own Read.
							this.effects_lib_.Clear();
							Thrift.Protocol.TMap _map37 = iprot.ReadMapBegin();
							this.effects_lib_.Reset(_map37.Count);
							for (int _i38 = 0; _i38 < _map37.Count; ++_i38)
							{
								int _key39 = 0;
								EffectCfgData _val40 = new EffectCfgData();
								_key39 = (int)iprot.ReadI32();
								_val40.Read(iprot);
								this.effects_lib_[_key39] = _val40;
							}
							iprot.ReadMapEnd();
						}
					}
					else
					{
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 13:
					System.Diagnostics.Debug.Assert(field.ID == 13);
					if (field.Type == Thrift.Protocol.TType.Map)
					{
						{
							// I32 keys with EffectSubGroup values, each read by
							// EffectSubGroup.Read.
							this.effect_sub_groups_.Clear();
							Thrift.Protocol.TMap _map41 = iprot.ReadMapBegin();
							this.effect_sub_groups_.Reset(_map41.Count);
							for (int _i42 = 0; _i42 < _map41.Count; ++_i42)
							{
								int _key43 = 0;
								EffectSubGroup _val44 = new EffectSubGroup();
								_key43 = (int)iprot.ReadI32();
								_val44.Read(iprot);
								this.effect_sub_groups_[_key43] = _val44;
							}
							iprot.ReadMapEnd();
						}
					}
					else
					{
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 14:
					System.Diagnostics.Debug.Assert(field.ID == 14);
					if (field.Type == Thrift.Protocol.TType.Map)
					{
						{
							// I32 keys with DiePolicyCfgData values, each read by
							// DiePolicyCfgData.Read.
							this.stage_die_policies_.Clear();
							Thrift.Protocol.TMap _map45 = iprot.ReadMapBegin();
							this.stage_die_policies_.Reset(_map45.Count);
							for (int _i46 = 0; _i46 < _map45.Count; ++_i46)
							{
								int _key47 = 0;
								DiePolicyCfgData _val48 = new DiePolicyCfgData();
								_key47 = (int)iprot.ReadI32();
								_val48.Read(iprot);
								this.stage_die_policies_[_key47] = _val48;
							}
							iprot.ReadMapEnd();
						}
					}
					else
					{
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 20:
					System.Diagnostics.Debug.Assert(field.ID == 20);
					if (field.Type == Thrift.Protocol.TType.Map)
					{
						{
							// Both parts here are primitives: a string key followed by an I32 that
							// is cast to EffectType.
							this.effect_cache_info_.Clear();
							Thrift.Protocol.TMap _map49 = iprot.ReadMapBegin();
							this.effect_cache_info_.Reset(_map49.Count);
							for (int _i50 = 0; _i50 < _map49.Count; ++_i50)
							{
								string _key51 = "";
								var _val52 = EffectType.NORMAL;
								_key51 = iprot.ReadString();
								_val52 = (EffectType)iprot.ReadI32();
								this.effect_cache_info_[_key51] = _val52;
							}
							iprot.ReadMapEnd();
						}
					}
					else
					{
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 21:
					System.Diagnostics.Debug.Assert(field.ID == 21);
					if (field.Type == Thrift.Protocol.TType.Map)
					{
						{
							// Each entry is a bare pair of I32 reads, key first and then value.
							this.classfied_effects_.Clear();
							Thrift.Protocol.TMap _map53 = iprot.ReadMapBegin();
							this.classfied_effects_.Reset(_map53.Count);
							for (int _i54 = 0; _i54 < _map53.Count; ++_i54)
							{
								int _key55 = 0;
								int _val56 = 0;
								_key55 = (int)iprot.ReadI32();
								_val56 = (int)iprot.ReadI32();
								this.classfied_effects_[_key55] = _val56;
							}
							iprot.ReadMapEnd();
						}
					}
					else
					{
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 22:
					System.Diagnostics.Debug.Assert(field.ID == 22);
					if (field.Type == Thrift.Protocol.TType.Map)
					{
						{
							// The same int-to-int layout as field 21, stored in a separate map
							// under ID 22.
							this.target_classfied_effects_.Clear();
							Thrift.Protocol.TMap _map57 = iprot.ReadMapBegin();
							this.target_classfied_effects_.Reset(_map57.Count);
							for (int _i58 = 0; _i58 < _map57.Count; ++_i58)
							{
								int _key59 = 0;
								int _val60 = 0;
								_key59 = (int)iprot.ReadI32();
								_val60 = (int)iprot.ReadI32();
								this.target_classfied_effects_[_key59] = _val60;
							}
							iprot.ReadMapEnd();
						}
					}
					else
					{
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 100:
					System.Diagnostics.Debug.Assert(field.ID == 100);
					if (field.Type == Thrift.Protocol.TType.Map)
					{
						{
							// Keys and values are read as I16. Field ID 100 lies far past 22, so
							// an ID in the gap, such as 30, reaches the default branch and is
							// skipped.
							this.used_buffs_.Clear();
							Thrift.Protocol.TMap _map61 = iprot.ReadMapBegin();
							this.used_buffs_.Reset(_map61.Count);
							for (int _i62 = 0; _i62 < _map61.Count; ++_i62)
							{
								short _key63 = 0;
								short _val64 = 0;
								_key63 = (short)iprot.ReadI16();
								_val64 = (short)iprot.ReadI16();
								this.used_buffs_[_key63] = _val64;
							}
							iprot.ReadMapEnd();
						}
					}
					else
					{
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				default:
					// Unknown IDs are skipped according to their declared type, which consumes the
					// whole value and keeps the stream aligned for the next header.
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					break;
			}
			// ReadFieldEnd runs for every field, whether it was stored or skipped.
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	/// <summary>
	/// Writes this object as a Thrift struct in ascending field-ID order and ends with the Stop
	/// header that Read waits for. Scalars are always written. Strings and maps are written only
	/// when they are not null, so a null one is absent from the stream and a reader keeps its own
	/// value for it.
	/// </summary>
	public virtual void Write(Thrift.Protocol.TProtocol oprot)
	{
		Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("BulletCfgData");
		oprot.WriteStructBegin(struc);
		// A single TField instance is reused. Its Name, Type and ID are set again before each
		// WriteFieldBegin, so every block must assign all three.
		Thrift.Protocol.TField field = new Thrift.Protocol.TField();
		field.Name = "class_id_";
		field.Type = Thrift.Protocol.TType.I16;
		field.ID = 1;
		oprot.WriteFieldBegin(field);
		oprot.WriteI16(this.class_id_);
		oprot.WriteFieldEnd();
		if (this.name_ != null)
		{
			field.Name = "name_";
			field.Type = Thrift.Protocol.TType.String;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteString(this.name_);
			oprot.WriteFieldEnd();
		}
		field.Name = "fly_type_";
		field.Type = Thrift.Protocol.TType.I32;
		field.ID = 3;
		oprot.WriteFieldBegin(field);
		oprot.WriteI32((int)this.fly_type_);
		oprot.WriteFieldEnd();
		field.Name = "available_type_";
		field.Type = Thrift.Protocol.TType.Byte;
		field.ID = 4;
		oprot.WriteFieldBegin(field);
		oprot.WriteByte((sbyte)this.available_type_);
		oprot.WriteFieldEnd();
		if (this.res_path_ != null)
		{
			field.Name = "res_path_";
			field.Type = Thrift.Protocol.TType.String;
			field.ID = 5;
			oprot.WriteFieldBegin(field);
			oprot.WriteString(this.res_path_);
			oprot.WriteFieldEnd();
		}
		field.Name = "is_through_";
		field.Type = Thrift.Protocol.TType.Bool;
		field.ID = 6;
		oprot.WriteFieldBegin(field);
		oprot.WriteBool(this.is_through_);
		oprot.WriteFieldEnd();
		if (this.levels_data_ != null)
		{
			field.Name = "levels_data_";
			field.Type = Thrift.Protocol.TType.Map;
			field.ID = 11;
			oprot.WriteFieldBegin(field);
			{
				// The header's count comes from Count and must equal the number of pairs written
				// below, because Read loops exactly that many times. The key and value types
				// declared here must match what Read expects for ID 11.
				oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Struct, this.levels_data_.Count));
				var _element65Enumerator = (this.levels_data_).GetEnumerator();
				while (_element65Enumerator.MoveNext())
				{
					// Each entry is the I32 key followed by the nested struct, which writes itself
					// through its own Write.
					oprot.WriteI32((int)(_element65Enumerator.Current).Key);
					(_element65Enumerator.Current).Value.Write(oprot);
				}
				oprot.WriteMapEnd();
			}
			oprot.WriteFieldEnd();
		}
		if (this.effects_lib_ != null)
		{
			field.Name = "effects_lib_";
			field.Type = Thrift.Protocol.TType.Map;
			field.ID = 12;
			oprot.WriteFieldBegin(field);
			{
				// The same layout as field 11, with EffectCfgData values under ID 12.
				oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Struct, this.effects_lib_.Count));
				var _element66Enumerator = (this.effects_lib_).GetEnumerator();
				while (_element66Enumerator.MoveNext())
				{
					oprot.WriteI32((int)(_element66Enumerator.Current).Key);
					(_element66Enumerator.Current).Value.Write(oprot);
				}
				oprot.WriteMapEnd();
			}
			oprot.WriteFieldEnd();
		}
		if (this.effect_sub_groups_ != null)
		{
			field.Name = "effect_sub_groups_";
			field.Type = Thrift.Protocol.TType.Map;
			field.ID = 13;
			oprot.WriteFieldBegin(field);
			{
				// The same layout again, with EffectSubGroup values under ID 13.
				oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Struct, this.effect_sub_groups_.Count));
				var _element67Enumerator = (this.effect_sub_groups_).GetEnumerator();
				while (_element67Enumerator.MoveNext())
				{
					oprot.WriteI32((int)(_element67Enumerator.Current).Key);
					(_element67Enumerator.Current).Value.Write(oprot);
				}
				oprot.WriteMapEnd();
			}
			oprot.WriteFieldEnd();
		}
		if (this.stage_die_policies_ != null)
		{
			field.Name = "stage_die_policies_";
			field.Type = Thrift.Protocol.TType.Map;
			field.ID = 14;
			oprot.WriteFieldBegin(field);
			{
				// The same layout again, with DiePolicyCfgData values under ID 14.
				oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Struct, this.stage_die_policies_.Count));
				var _element68Enumerator = (this.stage_die_policies_).GetEnumerator();
				while (_element68Enumerator.MoveNext())
				{
					oprot.WriteI32((int)(_element68Enumerator.Current).Key);
					(_element68Enumerator.Current).Value.Write(oprot);
				}
				oprot.WriteMapEnd();
			}
			oprot.WriteFieldEnd();
		}
		if (this.effect_cache_info_ != null)
		{
			field.Name = "effect_cache_info_";
			field.Type = Thrift.Protocol.TType.Map;
			field.ID = 20;
			oprot.WriteFieldBegin(field);
			{
				// Declared as String keys with I32 values. The enum is cast to int here so that
				// Read can cast it back to EffectType.
				oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.String, Thrift.Protocol.TType.I32, this.effect_cache_info_.Count));
				var _element69Enumerator = (this.effect_cache_info_).GetEnumerator();
				while (_element69Enumerator.MoveNext())
				{
					oprot.WriteString(_element69Enumerator.Current.Key);
					oprot.WriteI32((int)_element69Enumerator.Current.Value);
				}
				oprot.WriteMapEnd();
			}
			oprot.WriteFieldEnd();
		}
		if (this.classfied_effects_ != null)
		{
			field.Name = "classfied_effects_";
			field.Type = Thrift.Protocol.TType.Map;
			field.ID = 21;
			oprot.WriteFieldBegin(field);
			{
				// Declared as I32 to I32; the target map under ID 22 uses the same layout.
				oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.I32, this.classfied_effects_.Count));
				var _element70Enumerator = (this.classfied_effects_).GetEnumerator();
				while (_element70Enumerator.MoveNext())
				{
					oprot.WriteI32((int)(_element70Enumerator.Current).Key);
					oprot.WriteI32((int)(_element70Enumerator.Current).Value);
				}
				oprot.WriteMapEnd();
			}
			oprot.WriteFieldEnd();
		}
		if (this.target_classfied_effects_ != null)
		{
			field.Name = "target_classfied_effects_";
			field.Type = Thrift.Protocol.TType.Map;
			field.ID = 22;
			oprot.WriteFieldBegin(field);
			{
				oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.I32, this.target_classfied_effects_.Count));
				var _element71Enumerator = (this.target_classfied_effects_).GetEnumerator();
				while (_element71Enumerator.MoveNext())
				{
					oprot.WriteI32((int)(_element71Enumerator.Current).Key);
					oprot.WriteI32((int)(_element71Enumerator.Current).Value);
				}
				oprot.WriteMapEnd();
			}
			oprot.WriteFieldEnd();
		}
		if (this.used_buffs_ != null)
		{
			field.Name = "used_buffs_";
			field.Type = Thrift.Protocol.TType.Map;
			field.ID = 100;
			oprot.WriteFieldBegin(field);
			{
				// Declared as I16 to I16, which matches the short keys and values Read expects for
				// ID 100.
				oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I16, Thrift.Protocol.TType.I16, this.used_buffs_.Count));
				var _element72Enumerator = (this.used_buffs_).GetEnumerator();
				while (_element72Enumerator.MoveNext())
				{
					oprot.WriteI16((short)(_element72Enumerator.Current).Key);
					oprot.WriteI16((short)(_element72Enumerator.Current).Value);
				}
				oprot.WriteMapEnd();
			}
			oprot.WriteFieldEnd();
		}
		// The Stop header ends the struct; without it Read would go on reading headers past this
		// struct.
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}

	/// <summary>
	/// Builds a one-line text form that lists the fields in declaration order. Map fields are
	/// appended through their own ToString, and a null string field appends nothing.
	/// </summary>
	public override string ToString()
	{
		System.Text.StringBuilder __sb = new System.Text.StringBuilder("BulletCfgData(");
		__sb.Append("class_id_: ");
		__sb.Append(this.class_id_);
		__sb.Append(",name_: ");
		__sb.Append(this.name_);
		__sb.Append(",fly_type_: ");
		__sb.Append(this.fly_type_);
		__sb.Append(",available_type_: ");
		__sb.Append(this.available_type_);
		__sb.Append(",res_path_: ");
		__sb.Append(this.res_path_);
		__sb.Append(",is_through_: ");
		__sb.Append(this.is_through_);
		__sb.Append(",levels_data_: ");
		__sb.Append(this.levels_data_);
		__sb.Append(",effects_lib_: ");
		__sb.Append(this.effects_lib_);
		__sb.Append(",effect_sub_groups_: ");
		__sb.Append(this.effect_sub_groups_);
		__sb.Append(",stage_die_policies_: ");
		__sb.Append(this.stage_die_policies_);
		__sb.Append(",effect_cache_info_: ");
		__sb.Append(this.effect_cache_info_);
		__sb.Append(",classfied_effects_: ");
		__sb.Append(this.classfied_effects_);
		__sb.Append(",target_classfied_effects_: ");
		__sb.Append(this.target_classfied_effects_);
		__sb.Append(",used_buffs_: ");
		__sb.Append(this.used_buffs_);
		__sb.Append(")");
		return __sb.ToString();
	}
}
/// <summary>
/// A top-level container with a single field, ID 1, that maps short keys to BulletCfgData records.
/// Its Read, Write and Clone each loop over that map and hand every value to the matching
/// BulletCfgData method.
/// </summary>
public class BulletCfg : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
	public CoreSystem.Basis.Map<short, BulletCfgData> bullets_data_ = new CoreSystem.Basis.Map<short, BulletCfgData>(0);
	public BulletCfg()
	{
	}

	public BulletCfg(BulletCfg src)
	{
		this.Clone(src);
	}

	/// <summary>
	/// Builds a deep copy of src's map: every value is a new BulletCfgData filled by its Clone, so
	/// the two containers share no records. src must not be null.
	/// </summary>
	public void Clone(BulletCfg src)
	{

		this.bullets_data_.Reset(src.bullets_data_.Count);
		var __enumerator1 = (src.bullets_data_).GetEnumerator();
		while (__enumerator1.MoveNext())
		{
			short __key2 = 0;
			BulletCfgData __value3 = new BulletCfgData();
			__key2 = (short)(__enumerator1.Current).Key;
			__value3.Clone((__enumerator1.Current).Value);
			this.bullets_data_[__key2] = __value3;
		}
	}

	/// <summary>
	/// Reads field 1 as an I16-keyed map of BulletCfgData structs. Any other field, and a field 1
	/// that arrives with a type other than Map, is skipped.
	/// </summary>
	public virtual void Read(Thrift.Protocol.TProtocol iprot)
	{
		iprot.ReadStructBegin();
		while (true)
		{
			Thrift.Protocol.TField field = iprot.ReadFieldBegin();
			if (field.Type == Thrift.Protocol.TType.Stop)
				break;
			switch (field.ID)
			{
				case 1:
					System.Diagnostics.Debug.Assert(field.ID == 1);
					if (field.Type == Thrift.Protocol.TType.Map)
					{
						{
							this.bullets_data_.Clear();
							Thrift.Protocol.TMap _map4 = iprot.ReadMapBegin();
							this.bullets_data_.Reset(_map4.Count);
							for (int _i5 = 0; _i5 < _map4.Count; ++_i5)
							{
								short _key6 = 0;
								BulletCfgData _val7 = new BulletCfgData();
								// Each key is read as I16 and its value struct follows at once,
								// the same order in which Write emits them.
								_key6 = (short)iprot.ReadI16();
								_val7.Read(iprot);
								this.bullets_data_[_key6] = _val7;
							}
							iprot.ReadMapEnd();
						}
					}
					else
					{
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;

				// Unknown IDs are skipped by type, so the loop can still reach the Stop header.
				default:
					Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	public virtual void Write(Thrift.Protocol.TProtocol oprot)
	{
		Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("BulletCfg");
		oprot.WriteStructBegin(struc);
		Thrift.Protocol.TField field = new Thrift.Protocol.TField();
		// A null map writes no field 1 at all, only the Stop header, and reading that back into a
		// new instance leaves its map empty.
		if (this.bullets_data_ != null)
		{
			field.Name = "bullets_data_";
			field.Type = Thrift.Protocol.TType.Map;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			{
				// Example: a map of two records gives a header of I16, Struct and count 2,
				// followed by each key and then its struct.
				oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I16, Thrift.Protocol.TType.Struct, this.bullets_data_.Count));
				var _element8Enumerator = (this.bullets_data_).GetEnumerator();
				while (_element8Enumerator.MoveNext())
				{
					oprot.WriteI16((short)(_element8Enumerator.Current).Key);
					(_element8Enumerator.Current).Value.Write(oprot);
				}
				oprot.WriteMapEnd();
			}
			oprot.WriteFieldEnd();
		}
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}

	public override string ToString()
	{
		System.Text.StringBuilder __sb = new System.Text.StringBuilder("BulletCfg(");
		__sb.Append("bullets_data_: ");
		__sb.Append(this.bullets_data_);
		__sb.Append(")");
		return __sb.ToString();
	}
}
/// <summary>
/// Three scalar fields: an int at ID 1 and two longs at IDs 2 and 3. With no strings or maps, Clone
/// is a plain field copy and Write always emits all three.
/// </summary>
public class BusinessBaseData : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase
{
	public int version_ = 0;
	public long start_time_ = 0L;
	public long fin_time_ = 0L;
	public BusinessBaseData()
	{
	}

	public BusinessBaseData(BusinessBaseData src)
	{
		this.Clone(src);
	}

	/// <summary>
	/// Copies the three values directly; src must not be null.
	/// </summary>
	public void Clone(BusinessBaseData src)
	{
		this.version_ = src.version_;
		this.start_time_ = src.start_time_;
		this.fin_time_ = src.fin_time_;
	}

	/// <summary>
	/// Uses the same loop as the other Read methods: known IDs with the right type are stored and
	/// all others are skipped. Example: a stream holding only ID 2 as I64 with the value 100 sets
	/// start_time_ to 100 and leaves version_ and fin_time_ as they were.
	/// </summary>
	public virtual void Read(Thrift.Protocol.TProtocol iprot)
	{
		iprot.ReadStructBegin();
		while (true)
		{
			Thrift.Protocol.TField field = iprot.ReadFieldBegin();
			if (field.Type == Thrift.Protocol.TType.Stop)
				break;
			switch (field.ID)
			{
				case 1:
					System.Diagnostics.Debug.Assert(field.ID == 1);
					if (field.Type == Thrift.Protocol.TType.I32)
					{
						this.version_ = (int)iprot.ReadI32();
					}
					else
					{
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 2:
					System.Diagnostics.Debug.Assert(field.ID == 2);
					if (field.Type == Thrift.Protocol.TType.I64)
					{
						// A type mismatch, such as start_time_ sent as I32, is skipped rather than
						// widened, so the field keeps its value.
						this.start_time_ = (long)iprot.ReadI64();
					}
					else
					{
						Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 3:
					System.Diagnostics.Debug.Assert(field.ID == 3);
					if (field.Type == Thrift.Protocol.TType.I64)
					{
						this.fin_time_ = (long)iprot.ReadI64();
					}
					else
					{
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

	/// <summary>
	/// Writes all three fields unconditionally in ID order, followed by the Stop header.
	/// </summary>
	public virtual void Write(Thrift.Protocol.TProtocol oprot)
	{
		Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("BusinessBaseData");
		oprot.WriteStructBegin(struc);
		Thrift.Protocol.TField field = new Thrift.Protocol.TField();
		field.Name = "version_";
		field.Type = Thrift.Protocol.TType.I32;
		field.ID = 1;
		oprot.WriteFieldBegin(field);
		oprot.WriteI32(this.version_);
		oprot.WriteFieldEnd();
		field.Name = "start_time_";
		field.Type = Thrift.Protocol.TType.I64;
		field.ID = 2;
		oprot.WriteFieldBegin(field);
		oprot.WriteI64(this.start_time_);
		oprot.WriteFieldEnd();
		field.Name = "fin_time_";
		field.Type = Thrift.Protocol.TType.I64;
		field.ID = 3;
		oprot.WriteFieldBegin(field);
		oprot.WriteI64(this.fin_time_);
		oprot.WriteFieldEnd();
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}

	/// <summary>
	/// A text form that gives the three values in declaration order.
	/// </summary>
	public override string ToString()
	{
		System.Text.StringBuilder __sb = new System.Text.StringBuilder("BusinessBaseData(");
		__sb.Append("version_: ");
		__sb.Append(this.version_);
		__sb.Append(",start_time_: ");
		__sb.Append(this.start_time_);
		__sb.Append(",fin_time_: ");
		__sb.Append(this.fin_time_);
		__sb.Append(")");
		return __sb.ToString();
	}
}
