/*
 * Holds the SkillUpgradeCfgData table keyed by int and moves it to and from a Thrift protocol.
 * Read fills the map from field 1, creating a new SkillUpgradeCfgData for each key and letting it
 * read its own six fields from the same stream. Write emits the map header and then each key and
 * entry, and Clone deep-copies every entry into new objects.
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
	//外部配置--技能升级表
	public class SkillUpgradeCfg : TBase
	{
		/// <summary>
		/// Wire field 1, a map of I32 keys to structs.
		/// </summary>
		public Map<int, SkillUpgradeCfgData> upgrade_data_ = new Map<int, SkillUpgradeCfgData>(0);

		public SkillUpgradeCfg()
		{
		}
		public SkillUpgradeCfg(SkillUpgradeCfg src)
		{
			Clone(src);
		}

		public void Clone(SkillUpgradeCfg src)
		{
			// Every copied entry is a fresh SkillUpgradeCfgData filled by its Clone, so the copy
			// shares no entry objects with src.
			upgrade_data_.Reset(src.upgrade_data_.Count);
			Map<int, SkillUpgradeCfgData>.Enumerator __enum1 = src.upgrade_data_.GetEnumerator();
			while (__enum1.MoveNext())
			{
				int __key2 = 0;
				SkillUpgradeCfgData __value3 = new SkillUpgradeCfgData();
{
				KeyValuePair<int, SkillUpgradeCfgData> __enum4 = __enum1.Current;
				__key2 = __enum4.Key;
				__value3.Clone(__enum1.Current.Value);
				}
				upgrade_data_[__key2] = __value3;
			}
		}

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
		// A field 1 of another type is skipped, and the table keeps its contents from before Read.
		if (field.Type == TType.Map) {
			upgrade_data_.Clear();
			TMap _map5 = iprot.ReadMapBegin();
			upgrade_data_.Reset(_map5.Count);
			for( int _i6 = 0; _i6 < _map5.Count; ++_i6)
			{
				int _key7 = 0;
				SkillUpgradeCfgData _val8 = new SkillUpgradeCfgData();
				_key7 = iprot.ReadI32();
				// The entry consumes its whole body, up to its own Stop, before the next key is
				// read.
				_val8.Read(iprot);
				upgrade_data_[_key7] = _val8;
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
			TStruct struc = new TStruct("SkillUpgradeCfg");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			// When the table is null only Stop is written, and a reader of that output keeps its
			// own table unchanged.
			if (upgrade_data_ != null) {
				field.Name = "upgrade_data_";
				field.Type = TType.Map;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, upgrade_data_.Count));
				Map<int, SkillUpgradeCfgData>.Enumerator __enum9 = upgrade_data_.GetEnumerator();
				while (__enum9.MoveNext())
				{
					oprot.WriteI32(__enum9.Current.Key);
					__enum9.Current.Value.Write(oprot);
				}
				oprot.WriteMapEnd();
				oprot.WriteFieldEnd();
			}
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			StringBuilder builder = new StringBuilder("SkillUpgradeCfg(");
			builder.Append("upgrade_data_: ");
			builder.Append(upgrade_data_);
			builder.Append(")");
			return builder.ToString();
		}
	}

}
