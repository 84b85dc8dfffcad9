/*
 * Holds a table of PowerStoreCfgData entries keyed by int and moves it to and from a Thrift
 * protocol. Read walks the struct's fields and fills the map from field 1, building a new entry
 * for each key and letting that entry read its own fields from the same stream. Write emits the
 * same layout: the map header, then each key followed by its entry. Clone builds a deep copy,
 * cloning each entry into a fresh object so the copy shares no entry objects with the source.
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
	//外部配置--蓄力技能配置表
	public class PowerStoreCfg : TBase
	{
		/// <summary>
		/// Wire field 1, a map of I32 keys to structs. Read and Write must agree on this ID and
		/// type, so changing either makes data already written unreadable into this field.
		/// </summary>
		public Map<int, PowerStoreCfgData> power_store_data_ = new Map<int, PowerStoreCfgData>(0);

		public PowerStoreCfg()
		{
		}
		public PowerStoreCfg(PowerStoreCfg src)
		{
			Clone(src);
		}

		/// <summary>
		/// A null src throws NullReferenceException as soon as its map is read.
		/// </summary>
		public void Clone(PowerStoreCfg src)
		{
			power_store_data_.Reset(src.power_store_data_.Count);
			Map<int, PowerStoreCfgData>.Enumerator __enum1 = src.power_store_data_.GetEnumerator();
			while (__enum1.MoveNext())
			{
				int __key2 = 0;
				PowerStoreCfgData __value3 = new PowerStoreCfgData();
{
				KeyValuePair<int, PowerStoreCfgData> __enum4 = __enum1.Current;
				__key2 = __enum4.Key;
				__value3.Clone(__enum1.Current.Value);
				}
				power_store_data_[__key2] = __value3;
			}
		}

		public virtual void Read (TProtocol iprot)
		{
			TField field;
			iprot.ReadStructBegin();
			while (true)
			{
				field = iprot.ReadFieldBegin();
				// A Stop field ends the struct; every other field, known or not, is fully consumed
				// before the loop reads the next one.
				if (field.Type == TType.Stop) { 
					break;
				}
				switch (field.ID)
				{
					case 1:
		// A field 1 of any type other than Map is skipped, and the table keeps whatever it held
		// before Read.
		if (field.Type == TType.Map) {
			power_store_data_.Clear();
			TMap _map5 = iprot.ReadMapBegin();
			power_store_data_.Reset(_map5.Count);
			for( int _i6 = 0; _i6 < _map5.Count; ++_i6)
			{
				int _key7 = 0;
				PowerStoreCfgData _val8 = new PowerStoreCfgData();
				_key7 = iprot.ReadI32();
				// The entry reads its whole body here, so the stream is positioned at the next key
				// when the loop continues.
				_val8.Read(iprot);
				power_store_data_[_key7] = _val8;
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
			TStruct struc = new TStruct("PowerStoreCfg");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			if (power_store_data_ != null) {
				field.Name = "power_store_data_";
				field.Type = TType.Map;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, power_store_data_.Count));
				Map<int, PowerStoreCfgData>.Enumerator __enum9 = power_store_data_.GetEnumerator();
				while (__enum9.MoveNext())
				{
					oprot.WriteI32(__enum9.Current.Key);
					__enum9.Current.Value.Write(oprot);
				}
				oprot.WriteMapEnd();
				oprot.WriteFieldEnd();
			}
			// The Stop marker is written even when the map is null, so a reader always finds the
			// end of the struct.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			StringBuilder builder = new StringBuilder("PowerStoreCfg(");
			builder.Append("power_store_data_: ");
			builder.Append(power_store_data_);
			builder.Append(")");
			return builder.ToString();
		}
	}

}
