/*
 * Holds one power-store entry: an int id and a map from sbyte keys to int values, with Thrift
 * read, write and copy. Read fills fields 1 and 2 by matching ID and type, Write emits them in
 * that order, and Clone copies the id and every map pair into this object's own map. The table
 * class creates one of these per key and delegates each entry's wire body to it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;
using GameCommon;


namespace GameData
{
	public class PowerStoreCfgData : TBase
	{
    /// <summary>
    /// 蓄力技能ID
    /// </summary>
		public int id_ = 0;

    /// <summary>
    /// 蓄力后要切换的技能
    /// </summary>
    public Map<sbyte, int> next_skills_ = new Map<sbyte, int>(0);

		public PowerStoreCfgData()
		{
		}
		public PowerStoreCfgData(PowerStoreCfgData src)
		{
			Clone(src);
		}

		public void Clone(PowerStoreCfgData src)
		{
			// Keys and values here are primitives, so copying the pairs is enough for a full copy;
			// no nested Clone is needed.
			id_ = src.id_;
			next_skills_.Reset(src.next_skills_.Count);
			Map<sbyte, int>.Enumerator __enum1 = src.next_skills_.GetEnumerator();
			while (__enum1.MoveNext())
			{
				sbyte __key2 = 0;
				int __value3 = 0;
{
				KeyValuePair<sbyte, int> __enum4 = __enum1.Current;
				__key2 = __enum4.Key;
				__value3 = __enum1.Current.Value;
				}
				next_skills_[__key2] = __value3;
			}
		}

		public virtual void Read (TProtocol iprot)
		{
			TField field;
			iprot.ReadStructBegin();
			while (true)
			{
				// Fields absent from the stream keep whatever this object held before Read; on a
				// fresh object id_ stays 0 and the map stays empty.
				field = iprot.ReadFieldBegin();
				if (field.Type == TType.Stop) { 
					break;
				}
				switch (field.ID)
				{
					case 1:
						// A matching ID with the wrong type is skipped, not converted: an id sent
						// as I64 leaves id_ unchanged.
						if (field.Type == TType.I32) {
							id_ = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
		if (field.Type == TType.Map) {
			next_skills_.Clear();
			TMap _map5 = iprot.ReadMapBegin();
			next_skills_.Reset(_map5.Count);
			for( int _i6 = 0; _i6 < _map5.Count; ++_i6)
			{
				sbyte _key7 = 0;
				int _val8 = 0;
				_key7 = iprot.ReadByte();
				_val8 = iprot.ReadI32();
				next_skills_[_key7] = _val8;
			}
			iprot.ReadMapEnd();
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

		public virtual void Write(TProtocol oprot) {
			TStruct struc = new TStruct("PowerStoreCfgData");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			// id_ is written unconditionally, while the map is written only when non-null, so the
			// smallest output is field 1 followed by Stop.
			field.Name = "id_";
			field.Type = TType.I32;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(id_);
			oprot.WriteFieldEnd();
			if (next_skills_ != null) {
				field.Name = "next_skills_";
				field.Type = TType.Map;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteMapBegin(new TMap(TType.Byte, TType.I32, next_skills_.Count));
				Map<sbyte, int>.Enumerator __enum9 = next_skills_.GetEnumerator();
				while (__enum9.MoveNext())
				{
					oprot.WriteByte(__enum9.Current.Key);
					oprot.WriteI32(__enum9.Current.Value);
				}
				oprot.WriteMapEnd();
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			StringBuilder builder = new StringBuilder("PowerStoreCfgData(");
			builder.Append("id_: ");
			builder.Append(id_);
			builder.Append(",next_skills_: ");
			builder.Append(next_skills_);
			builder.Append(")");
			return builder.ToString();
		}
	}

}
