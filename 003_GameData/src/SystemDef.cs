/*
 * Holds constant game-system configuration as Thrift structs that are read from and written to a
 * TProtocol. ConstSystemData is the root and owns one instance each of the rank, hegemony and
 * servant sub-configs, plus a short list and a long-to-string map. Every class follows one
 * pattern: field initializers allocate nested objects, the copy constructor and Clone fill those
 * existing objects from a source, Read walks tagged fields until a Stop marker, and Write emits
 * them in ascending ID order. A root Read or Write recurses into the nested structs' own Read and
 * Write, so the wire layout mirrors how these classes nest.
 */
using Thrift.Protocol;
using System;
using System.Collections.Generic;
using System.Text;

using Vector_short = System.Collections.Generic.List<short>;

/// <summary>
/// Pairs a TimeLimit with a 16-bit count. On the wire the TimeLimit is field 1 (Struct) and the
/// count is field 2 (I16).
/// </summary>
public class DragonTowerRankUpdateCfg : TBase, TAbstractBase
{
	/// <summary>
	/// Allocated by its initializer so Clone and Read can fill it in place; both call methods on it
	/// and expect it to be non-null.
	/// </summary>
	public TimeLimit  update_time_  = new TimeLimit();
	/// <summary>
	/// Travels as I16, so its range is that of short, -32768 to 32767.
	/// </summary>
	public short rank_count_;

	public DragonTowerRankUpdateCfg()
	{
		rank_count_ = 0;
	}

	/// <summary>
	/// Field initializers run before this body, so update_time_ already exists when Clone copies
	/// into it. A null src throws NullReferenceException.
	/// </summary>
	public DragonTowerRankUpdateCfg(DragonTowerRankUpdateCfg src)
	{
		Clone(src);
	}

	/// <summary>
	/// Copies into the existing update_time_ through its Clone rather than assigning the source's
	/// reference, so this object keeps its own TimeLimit instance.
	/// </summary>
	public void Clone(DragonTowerRankUpdateCfg src)
	{
		update_time_.Clone(src.update_time_);
		rank_count_ = src.rank_count_;
	}

	/// <summary>
	/// Mutates this instance. A field absent from the stream keeps its current value, so reading
	/// into a reused object leaves such fields as they were. The loop ends at the Stop field that
	/// Write emits last.
	/// </summary>
	public virtual void Read(TProtocol iprot)
	{
		iprot.ReadStructBegin();
		while (true)
		{
			TField field = iprot.ReadFieldBegin();
			if (field.Type == TType.Stop)
			{
				break;
			}
			// Dispatch is by numeric ID alone. A known ID that arrives with another wire type is
			// skipped, not rejected, and the field stays unchanged.
			switch (field.ID)
			{
				case 1:
					if (field.Type == TType.Struct)
					{
						update_time_.Read(iprot);
					}
					else
					{
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 2:
					if (field.Type == TType.I16)
					{
						rank_count_ = iprot.ReadI16();
					}
					else
					{
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				// Unknown IDs are skipped, so streams that carry extra fields still parse.
				default:
					TProtocolUtil.Skip(iprot, field.Type);
					break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	public virtual void Write(TProtocol oprot)
	{
		// Read matches fields by ID and type only; the names set here are not checked on input.
		TStruct struc = new TStruct("DragonTowerRankUpdateCfg");
		oprot.WriteStructBegin(struc);
		TField field = new TField();

        // update_time_ is null only if something reassigned it from outside. In that case field 1
        // is omitted and a reader keeps its own value.
        if (update_time_ != null)
        {
            field.Name = "update_time_";
            field.Type = TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            update_time_.Write(oprot);
            oprot.WriteFieldEnd();
        }

		// A value-type field, so it is always written, including when it is zero.
		field.Name = "rank_count_";
		field.Type = TType.I16;
		field.ID = 2;
		oprot.WriteFieldBegin(field);
		oprot.WriteI16(rank_count_);
		oprot.WriteFieldEnd();

		// The Stop marker is what breaks the loop in Read. Without it, a reader would run on into
		// the bytes that follow this struct.
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}

	/// <summary>
	/// Produces e.g. DragonTowerRankUpdateCfg(update_time_: ...,rank_count_: 5); a null
	/// update_time_ prints as &lt;null&gt;.
	/// </summary>
	public override string ToString()
	{
		StringBuilder __sb = new StringBuilder("DragonTowerRankUpdateCfg(");
		__sb.Append("update_time_: ");
		__sb.Append(update_time_ != null ? update_time_.ToString() : "<null>");
		__sb.Append(",rank_count_: ");
		__sb.Append(rank_count_);

		__sb.Append(")");
		return __sb.ToString();
	}
}


/// <summary>
/// Same fields, IDs and wire types as DragonTowerRankUpdateCfg but a separate C# type and struct
/// name, so ConstSystemData holds one of each independently.
/// </summary>
public class PvpRankUpdateCfg : TBase, TAbstractBase
{
	public TimeLimit  update_time_  = new TimeLimit();
	public short rank_count_;

	public PvpRankUpdateCfg()
	{
		rank_count_ = 0;
	}

	/// <summary>
	/// Relies on the initializer-allocated update_time_, as the other copy constructors do; a null
	/// src throws.
	/// </summary>
	public PvpRankUpdateCfg(PvpRankUpdateCfg src)
	{
		Clone(src);
	}

	/// <summary>
	/// Writes into this object's own update_time_ via its Clone instead of taking the source's
	/// reference.
	/// </summary>
	public void Clone(PvpRankUpdateCfg src)
	{
		update_time_.Clone(src.update_time_);
		rank_count_ = src.rank_count_;
	}

	/// <summary>
	/// Leaves fields missing from the stream unchanged; IDs 1 and 2 are accepted only with types
	/// Struct and I16.
	/// </summary>
	public virtual void Read(TProtocol iprot)
	{
		iprot.ReadStructBegin();
		while (true)
		{
			TField field = iprot.ReadFieldBegin();
			if (field.Type == TType.Stop)
			{
				break;
			}
			switch (field.ID)
			{
				case 1:
					if (field.Type == TType.Struct)
					{
						update_time_.Read(iprot);
					}
					else
					{
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 2:
					if (field.Type == TType.I16)
					{
						rank_count_ = iprot.ReadI16();
					}
					else
					{
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				// Any other ID, including ones from a newer writer, is skipped whole by
				// TProtocolUtil.Skip.
				default:
					TProtocolUtil.Skip(iprot, field.Type);
					break;
			}
			iprot.ReadFieldEnd();
		}
		iprot.ReadStructEnd();
	}

	/// <summary>
	/// Emits field 1 only when update_time_ is non-null; field 2 and the Stop marker are always
	/// written.
	/// </summary>
	public virtual void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("PvpRankUpdateCfg");
		oprot.WriteStructBegin(struc);
		TField field = new TField();

        if (update_time_ != null)
        {
            field.Name = "update_time_";
            field.Type = TType.Struct;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            update_time_.Write(oprot);
            oprot.WriteFieldEnd();
        }

		field.Name = "rank_count_";
		field.Type = TType.I16;
		field.ID = 2;
		oprot.WriteFieldBegin(field);
		oprot.WriteI16(rank_count_);
		oprot.WriteFieldEnd();

		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}

	/// <summary>
	/// One-line debug form, the struct name followed by each field; a null update_time_ shows
	/// &lt;null&gt;.
	/// </summary>
	public override string ToString()
	{
		StringBuilder __sb = new StringBuilder("PvpRankUpdateCfg(");
		__sb.Append("update_time_: ");
		__sb.Append(update_time_ != null ? update_time_.ToString() : "<null>");
		__sb.Append(",rank_count_: ");
		__sb.Append(rank_count_);

		__sb.Append(")");
		return __sb.ToString();
	}
}


/// <summary>
/// Two 16-bit point values and a map from sbyte to HegemonyBuildCfgData, under field IDs 19, 20 and
/// 21. Those numbers, not declaration order, are what the reader and writer must agree on.
/// </summary>
public class HegemonyMatchCfg : TBase, TAbstractBase
{
	public short match_up_point_;
	public short match_down_point_;
	/// <summary>
	/// Created with argument 0; Clone and Read each call Reset with the incoming entry count before
	/// adding entries.
	/// </summary>
	public CoreSystem.Basis.Map<sbyte, HegemonyBuildCfgData>  build_data_  = new CoreSystem.Basis.Map<sbyte, HegemonyBuildCfgData>(0);

	public HegemonyMatchCfg()
	{
		match_up_point_ = 0;
		match_down_point_ = 0;
	}

	public HegemonyMatchCfg(HegemonyMatchCfg src)
	{
		Clone(src);
	}

	/// <summary>
	/// Each value is a fresh HegemonyBuildCfgData filled by its Clone, so the two maps do not share
	/// value objects. E.g. a source with keys 1 and 3 yields two new objects stored under keys 1
	/// and 3.
	/// </summary>
	public void Clone(HegemonyMatchCfg src)
	{
		match_up_point_ = src.match_up_point_;
		match_down_point_ = src.match_down_point_;
		build_data_.Reset(src.build_data_.Count);
		foreach (KeyValuePair<sbyte, HegemonyBuildCfgData> _kvp in src.build_data_)
		{
			sbyte _key = 0;
			HegemonyBuildCfgData _val = new HegemonyBuildCfgData();
			_key = _kvp.Key;
			_val.Clone(_kvp.Value);
			build_data_[_key] = _val;
		}
	}

	public virtual void Read(TProtocol iprot)
	{
		iprot.ReadStructBegin();
		while (true)
		{
			TField field = iprot.ReadFieldBegin();
			if (field.Type == TType.Stop)
			{
				break;
			}
			switch (field.ID)
			{
				// Thrift IDs need not start at 1 or be contiguous; 19 parses exactly like any
				// other ID.
				case 19:
					if (field.Type == TType.I16)
					{
						match_up_point_ = iprot.ReadI16();
					}
					else
					{
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 20:
					if (field.Type == TType.I16)
					{
						match_down_point_ = iprot.ReadI16();
					}
					else
					{
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 21:
					if (field.Type == TType.Map)
					{
						// Clear is called only here in Read; Clone calls Reset alone.
						build_data_.Clear();
						TMap _map6 = iprot.ReadMapBegin();
						build_data_.Reset(_map6.Count);
						// Trusts the count from the map header. For each entry it reads an sbyte
						// key, then a whole nested struct, in the same key-then-value order that
						// Write uses.
						for (int _i7 = 0; _i7 < _map6.Count; ++_i7)
						{
							sbyte _key8 = 0;
							HegemonyBuildCfgData _val9 = new HegemonyBuildCfgData();
							// ReadByte returns sbyte in this Thrift library, so it fits the key
							// type without a cast.
							_key8 = iprot.ReadByte();
							_val9.Read(iprot);
							build_data_[_key8] = _val9;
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

	public virtual void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("HegemonyMatchCfg");
		oprot.WriteStructBegin(struc);
		TField field = new TField();

		field.Name = "match_up_point_";
		field.Type = TType.I16;
		field.ID = 19;
		oprot.WriteFieldBegin(field);
		oprot.WriteI16(match_up_point_);
		oprot.WriteFieldEnd();

		field.Name = "match_down_point_";
		field.Type = TType.I16;
		field.ID = 20;
		oprot.WriteFieldBegin(field);
		oprot.WriteI16(match_down_point_);
		oprot.WriteFieldEnd();

        // build_data_ is non-null unless reassigned from outside, so an empty map is still
        // written, as a zero-count header.
        if (build_data_ != null)
        {
            field.Name = "build_data_";
            field.Type = TType.Map;
            field.ID = 21;
            oprot.WriteFieldBegin(field);
            {
                // The header declares Byte keys, Struct values and Count. Exactly Count entries
                // must follow, or a reader loses its place in the stream.
                oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, build_data_.Count));
                // Entries go out in the map's enumeration order; Read does not depend on that
                // order.
                foreach (KeyValuePair<sbyte, HegemonyBuildCfgData> _iter10 in build_data_)
                {
                    oprot.WriteByte(_iter10.Key);
                    _iter10.Value.Write(oprot);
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
		StringBuilder __sb = new StringBuilder("HegemonyMatchCfg(");
		__sb.Append("match_up_point_: ");
		__sb.Append(match_up_point_);
		__sb.Append(",match_down_point_: ");
		__sb.Append(match_down_point_);
		__sb.Append(",build_data_: ");
		// The cast to object selects StringBuilder.Append(object), which appends the map's own
		// ToString.
		__sb.Append((object)build_data_);

		__sb.Append(")");
		return __sb.ToString();
	}
}


/// <summary>
/// Two maps from sbyte to lists of shorts, two 64-bit values and an sbyte-to-sbyte map, under field
/// IDs 10, 11, 20, 21 and 22.
/// </summary>
public class ConstServantMiscData : TBase, TAbstractBase
{
	public CoreSystem.Basis.Map<sbyte, Vector_short>  servant_employ_lib_  = new CoreSystem.Basis.Map<sbyte, Vector_short>(0);
	public CoreSystem.Basis.Map<sbyte, Vector_short>  servant_rand_employ_lib_  = new CoreSystem.Basis.Map<sbyte, Vector_short>(0);
	/// <summary>
	/// Travels as I64; zero on a new object and always serialized.
	/// </summary>
	public long update_begin_time_;
	public long update_interval_time_;
	public CoreSystem.Basis.Map<sbyte, sbyte>  servant_employ_rand_count_  = new CoreSystem.Basis.Map<sbyte, sbyte>(0);

	public ConstServantMiscData()
	{
		update_begin_time_ = 0;
		update_interval_time_ = 0;
	}

	public ConstServantMiscData(ConstServantMiscData src)
	{
		Clone(src);
	}

	/// <summary>
	/// Rebuilds each list element by element into a new List&lt;short&gt;, so this object never
	/// shares list instances with src. E.g. a source entry {2: [5, 7]} becomes a new two-element
	/// list [5, 7] under key 2.
	/// </summary>
	public void Clone(ConstServantMiscData src)
	{
		servant_employ_lib_.Reset(src.servant_employ_lib_.Count);
		foreach (KeyValuePair<sbyte, Vector_short> _kvp in src.servant_employ_lib_)
		{
			sbyte _key = 0;
			Vector_short _val = new Vector_short();
			_key = _kvp.Key;
			_val.Clear();
			// Pre-sizing to the source count avoids regrowth during the adds. The list is still
			// empty here, so the Capacity setter cannot fail for being below Count.
			_val.Capacity = _kvp.Value.Count;
			for (int _i1 = 0; _i1 < _kvp.Value.Count; ++_i1)
			{
				short _list3 = 0;
				_list3 = _kvp.Value[_i1];
				_val.Add(_list3);
			}
			servant_employ_lib_[_key] = _val;
		}
		// Same rebuild as the first map, applied to the second one.
		servant_rand_employ_lib_.Reset(src.servant_rand_employ_lib_.Count);
		foreach (KeyValuePair<sbyte, Vector_short> _kvp in src.servant_rand_employ_lib_)
		{
			sbyte _key = 0;
			Vector_short _val = new Vector_short();
			_key = _kvp.Key;
			_val.Clear();
			_val.Capacity = _kvp.Value.Count;
			for (int _i1 = 0; _i1 < _kvp.Value.Count; ++_i1)
			{
				short _list3 = 0;
				_list3 = _kvp.Value[_i1];
				_val.Add(_list3);
			}
			servant_rand_employ_lib_[_key] = _val;
		}
		update_begin_time_ = src.update_begin_time_;
		update_interval_time_ = src.update_interval_time_;
		servant_employ_rand_count_.Reset(src.servant_employ_rand_count_.Count);
		// Keys and values are sbyte value types, so plain assignment copies them.
		foreach (KeyValuePair<sbyte, sbyte> _kvp in src.servant_employ_rand_count_)
		{
			sbyte _key = 0;
			sbyte _val = 0;
			_key = _kvp.Key;
			_val = _kvp.Value;
			servant_employ_rand_count_[_key] = _val;
		}
	}

	public virtual void Read(TProtocol iprot)
	{
		iprot.ReadStructBegin();
		while (true)
		{
			TField field = iprot.ReadFieldBegin();
			if (field.Type == TType.Stop)
			{
				break;
			}
			switch (field.ID)
			{
				// Each map entry is a byte key followed by a nested list header, its I16 elements
				// and ListEnd. The inner list must be read completely before the next key.
				case 10:
					if (field.Type == TType.Map)
					{
						servant_employ_lib_.Clear();
						TMap _map12 = iprot.ReadMapBegin();
						servant_employ_lib_.Reset(_map12.Count);
						for (int _i13 = 0; _i13 < _map12.Count; ++_i13)
						{
							sbyte _key14 = 0;
							Vector_short _val15 = new Vector_short();
							_key14 = iprot.ReadByte();
							_val15.Clear();
							TList _list17 = iprot.ReadListBegin();
							// A negative count from a corrupt stream would make the Capacity
							// setter throw ArgumentOutOfRangeException.
							_val15.Capacity = _list17.Count;
							for (int _i18 = 0; _i18 < _list17.Count; ++_i18)
							{
								short _elem19 = 0;
								_elem19 = iprot.ReadI16();
								_val15.Add(_elem19);
							}
							iprot.ReadListEnd();
							servant_employ_lib_[_key14] = _val15;
						}
						iprot.ReadMapEnd();
					}
					else
					{
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				// Same shape as field 10, but the data goes into the second map.
				case 11:
					if (field.Type == TType.Map)
					{
						servant_rand_employ_lib_.Clear();
						TMap _map20 = iprot.ReadMapBegin();
						servant_rand_employ_lib_.Reset(_map20.Count);
						for (int _i21 = 0; _i21 < _map20.Count; ++_i21)
						{
							sbyte _key22 = 0;
							Vector_short _val23 = new Vector_short();
							_key22 = iprot.ReadByte();
							_val23.Clear();
							TList _list25 = iprot.ReadListBegin();
							_val23.Capacity = _list25.Count;
							for (int _i26 = 0; _i26 < _list25.Count; ++_i26)
							{
								short _elem27 = 0;
								_elem27 = iprot.ReadI16();
								_val23.Add(_elem27);
							}
							iprot.ReadListEnd();
							servant_rand_employ_lib_[_key22] = _val23;
						}
						iprot.ReadMapEnd();
					}
					else
					{
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				// A field 20 of any other type is skipped, keeping the earlier value (zero on a
				// fresh object).
				case 20:
					if (field.Type == TType.I64)
					{
						update_begin_time_ = iprot.ReadI64();
					}
					else
					{
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 21:
					if (field.Type == TType.I64)
					{
						update_interval_time_ = iprot.ReadI64();
					}
					else
					{
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				// Both key and value travel as single bytes, so each is limited to -128 to 127.
				case 22:
					if (field.Type == TType.Map)
					{
						servant_employ_rand_count_.Clear();
						TMap _map28 = iprot.ReadMapBegin();
						servant_employ_rand_count_.Reset(_map28.Count);
						for (int _i29 = 0; _i29 < _map28.Count; ++_i29)
						{
							sbyte _key30 = 0;
							sbyte _val31 = 0;
							_key30 = iprot.ReadByte();
							_val31 = iprot.ReadByte();
							servant_employ_rand_count_[_key30] = _val31;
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

	public virtual void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("ConstServantMiscData");
		oprot.WriteStructBegin(struc);
		TField field = new TField();

        if (servant_employ_lib_ != null)
        {
            field.Name = "servant_employ_lib_";
            field.Type = TType.Map;
            field.ID = 10;
            oprot.WriteFieldBegin(field);
            {
                // The header gives List as the value type. Each value then carries its own list
                // header with the I16 element type and its length.
                oprot.WriteMapBegin(new TMap(TType.Byte, TType.List, servant_employ_lib_.Count));
                foreach (KeyValuePair<sbyte, Vector_short> _iter32 in servant_employ_lib_)
                {
                    oprot.WriteByte(_iter32.Key);
                    {
                        oprot.WriteListBegin(new TList(TType.I16, _iter32.Value.Count));
                        for (int _i33 = 0; _i33 < _iter32.Value.Count; ++_i33)
                        {
                            oprot.WriteI16(_iter32.Value[_i33]);
                        }
                        oprot.WriteListEnd();
                    }
                }
                oprot.WriteMapEnd();
            }
            oprot.WriteFieldEnd();
        }

        if (servant_rand_employ_lib_ != null)
        {
            field.Name = "servant_rand_employ_lib_";
            field.Type = TType.Map;
            field.ID = 11;
            oprot.WriteFieldBegin(field);
            {
                oprot.WriteMapBegin(new TMap(TType.Byte, TType.List, servant_rand_employ_lib_.Count));
                foreach (KeyValuePair<sbyte, Vector_short> _iter34 in servant_rand_employ_lib_)
                {
                    oprot.WriteByte(_iter34.Key);
                    {
                        oprot.WriteListBegin(new TList(TType.I16, _iter34.Value.Count));
                        for (int _i35 = 0; _i35 < _iter34.Value.Count; ++_i35)
                        {
                            oprot.WriteI16(_iter34.Value[_i35]);
                        }
                        oprot.WriteListEnd();
                    }
                }
                oprot.WriteMapEnd();
            }
            oprot.WriteFieldEnd();
        }

		// The two I64 fields are always written, between the maps, keeping the ascending order 10,
		// 11, 20, 21, 22.
		field.Name = "update_begin_time_";
		field.Type = TType.I64;
		field.ID = 20;
		oprot.WriteFieldBegin(field);
		oprot.WriteI64(update_begin_time_);
		oprot.WriteFieldEnd();

		field.Name = "update_interval_time_";
		field.Type = TType.I64;
		field.ID = 21;
		oprot.WriteFieldBegin(field);
		oprot.WriteI64(update_interval_time_);
		oprot.WriteFieldEnd();

        if (servant_employ_rand_count_ != null)
        {
            field.Name = "servant_employ_rand_count_";
            field.Type = TType.Map;
            field.ID = 22;
            oprot.WriteFieldBegin(field);
            {
                // Both key and value types are declared as Byte, matching the two ReadByte calls
                // in Read.
                oprot.WriteMapBegin(new TMap(TType.Byte, TType.Byte, servant_employ_rand_count_.Count));
                foreach (KeyValuePair<sbyte, sbyte> _iter36 in servant_employ_rand_count_)
                {
                    oprot.WriteByte(_iter36.Key);
                    oprot.WriteByte(_iter36.Value);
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
		StringBuilder __sb = new StringBuilder("ConstServantMiscData(");
		__sb.Append("servant_employ_lib_: ");
		// Appends each map's own ToString through the object overload.
		__sb.Append((object)servant_employ_lib_);
		__sb.Append(",servant_rand_employ_lib_: ");
		__sb.Append((object)servant_rand_employ_lib_);
		__sb.Append(",update_begin_time_: ");
		__sb.Append(update_begin_time_);
		__sb.Append(",update_interval_time_: ");
		__sb.Append(update_interval_time_);
		__sb.Append(",servant_employ_rand_count_: ");
		__sb.Append((object)servant_employ_rand_count_);

		__sb.Append(")");
		return __sb.ToString();
	}
}


/// <summary>
/// Root of the constant configuration: a short list (field 1), the dragon, PvP and hegemony
/// sub-configs (fields 2 to 4), a long-to-string map (field 5) and the servant data (field 6).
/// </summary>
public class ConstSystemData : TBase, TAbstractBase
{
	public Vector_short  random_table_  = new Vector_short();
	public DragonTowerRankUpdateCfg  dragon_rank_  = new DragonTowerRankUpdateCfg();
	public PvpRankUpdateCfg  pvp_rank_  = new PvpRankUpdateCfg();
	public HegemonyMatchCfg  hegemony_match_  = new HegemonyMatchCfg();
	public CoreSystem.Basis.Map<long, string>  system_tips_  = new CoreSystem.Basis.Map<long, string>(0);
	public ConstServantMiscData  servant_misc_  = new ConstServantMiscData();

	/// <summary>
	/// Nothing to set: every field is a reference type initialized where it is declared.
	/// </summary>
	public ConstSystemData()
	{
	}

	public ConstSystemData(ConstSystemData src)
	{
		Clone(src);
	}

	/// <summary>
	/// Nested structs are copied through their own Clone into this object's existing instances.
	/// References already held to dragon_rank_ and the other sub-configs therefore stay attached to
	/// this object afterwards.
	/// </summary>
	public void Clone(ConstSystemData src)
	{
		// Clearing first keeps Count at zero, so the Capacity assignment that follows is valid for
		// any source length.
		random_table_.Clear();
		random_table_.Capacity = src.random_table_.Count;
		for (int _i1 = 0; _i1 < src.random_table_.Count; ++_i1)
		{
			short _list0 = 0;
			_list0 = src.random_table_[_i1];
			random_table_.Add(_list0);
		}
		dragon_rank_.Clone(src.dragon_rank_);
		pvp_rank_.Clone(src.pvp_rank_);
		hegemony_match_.Clone(src.hegemony_match_);
		system_tips_.Reset(src.system_tips_.Count);
		foreach (KeyValuePair<long, string> _kvp in src.system_tips_)
		{
			long _key = 0;
			string _val = "";
			_key = _kvp.Key;
			// string.Copy makes a new string with the same text; a null value in the source map
			// throws ArgumentNullException here.
			_val = string.Copy(_kvp.Value);
			system_tips_[_key] = _val;
		}
		servant_misc_.Clone(src.servant_misc_);
	}

	public virtual void Read(TProtocol iprot)
	{
		iprot.ReadStructBegin();
		while (true)
		{
			TField field = iprot.ReadFieldBegin();
			if (field.Type == TType.Stop)
			{
				break;
			}
			switch (field.ID)
			{
				// Replaces the list wholesale: it is cleared, pre-sized to the header count, then
				// filled with that many I16 values.
				case 1:
					if (field.Type == TType.List)
					{
						random_table_.Clear();
						TList _list2 = iprot.ReadListBegin();
						random_table_.Capacity = _list2.Count;
						for (int _i3 = 0; _i3 < _list2.Count; ++_i3)
						{
							short _elem4 = 0;
							_elem4 = iprot.ReadI16();
							random_table_.Add(_elem4);
						}
						iprot.ReadListEnd();
					}
					else
					{
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 2:
					if (field.Type == TType.Struct)
					{
						// Reads into the existing instance, not a new one, so sub-fields missing
						// from the stream keep their earlier values.
						dragon_rank_.Read(iprot);
					}
					else
					{
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 3:
					if (field.Type == TType.Struct)
					{
						pvp_rank_.Read(iprot);
					}
					else
					{
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 4:
					if (field.Type == TType.Struct)
					{
						hegemony_match_.Read(iprot);
					}
					else
					{
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				// Each entry is an I64 key followed by a string value.
				case 5:
					if (field.Type == TType.Map)
					{
						system_tips_.Clear();
						TMap _map5 = iprot.ReadMapBegin();
						system_tips_.Reset(_map5.Count);
						for (int _i6 = 0; _i6 < _map5.Count; ++_i6)
						{
							long _key7 = 0;
							string _val8 = "";
							_key7 = iprot.ReadI64();
							_val8 = iprot.ReadString();
							system_tips_[_key7] = _val8;
						}
						iprot.ReadMapEnd();
					}
					else
					{
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 6:
					if (field.Type == TType.Struct)
					{
						servant_misc_.Read(iprot);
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

	public virtual void Write(TProtocol oprot)
	{
		TStruct struc = new TStruct("ConstSystemData");
		oprot.WriteStructBegin(struc);
		TField field = new TField();

        // The default instance is always written, even when empty, as a zero-length I16 list.
        if (random_table_ != null)
        {
            field.Name = "random_table_";
            field.Type = TType.List;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            {
                oprot.WriteListBegin(new TList(TType.I16, random_table_.Count));
                for (int _i9 = 0; _i9 < random_table_.Count; ++_i9)
                {
                    oprot.WriteI16(random_table_[_i9]);
                }
                oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
        }

        // Each sub-config writes its own field header here and then delegates its body to its
        // Write, which ends with its own Stop marker.
        if (dragon_rank_ != null)
        {
            field.Name = "dragon_rank_";
            field.Type = TType.Struct;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            dragon_rank_.Write(oprot);
            oprot.WriteFieldEnd();
        }

        if (pvp_rank_ != null)
        {
            field.Name = "pvp_rank_";
            field.Type = TType.Struct;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            pvp_rank_.Write(oprot);
            oprot.WriteFieldEnd();
        }

        if (hegemony_match_ != null)
        {
            field.Name = "hegemony_match_";
            field.Type = TType.Struct;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            hegemony_match_.Write(oprot);
            oprot.WriteFieldEnd();
        }

        if (system_tips_ != null)
        {
            field.Name = "system_tips_";
            field.Type = TType.Map;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            {
                // The header declares I64 keys and String values to match the ReadI64 and
                // ReadString calls in Read.
                oprot.WriteMapBegin(new TMap(TType.I64, TType.String, system_tips_.Count));
                foreach (KeyValuePair<long, string> _iter10 in system_tips_)
                {
                    oprot.WriteI64(_iter10.Key);
                    oprot.WriteString(_iter10.Value);
                }
                oprot.WriteMapEnd();
            }
            oprot.WriteFieldEnd();
        }

        if (servant_misc_ != null)
        {
            field.Name = "servant_misc_";
            field.Type = TType.Struct;
            field.ID = 6;
            oprot.WriteFieldBegin(field);
            servant_misc_.Write(oprot);
            oprot.WriteFieldEnd();
        }

		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}

	public override string ToString()
	{
		StringBuilder __sb = new StringBuilder("ConstSystemData(");
		__sb.Append("random_table_: ");
		// The cast selects Append(object), which calls List<short>.ToString; in .NET that yields
		// the type name, not the elements.
		__sb.Append((object)random_table_);
		__sb.Append(",dragon_rank_: ");
		__sb.Append(dragon_rank_ != null ? dragon_rank_.ToString() : "<null>");
		__sb.Append(",pvp_rank_: ");
		__sb.Append(pvp_rank_ != null ? pvp_rank_.ToString() : "<null>");
		__sb.Append(",hegemony_match_: ");
		__sb.Append(hegemony_match_ != null ? hegemony_match_.ToString() : "<null>");
		__sb.Append(",system_tips_: ");
		__sb.Append((object)system_tips_);
		__sb.Append(",servant_misc_: ");
		// Nested configs print through their own ToString, so the output nests the same way the
		// objects do.
		__sb.Append(servant_misc_ != null ? servant_misc_.ToString() : "<null>");

		__sb.Append(")");
		return __sb.ToString();
	}
}
