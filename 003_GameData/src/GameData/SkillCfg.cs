/*
 * Holds the SkillCfgData table keyed by int and carries it over a Thrift protocol. Read takes
 * field 1 as a map, constructing one SkillCfgData per pair and handing the entry's body to that
 * object's own Read on the same stream, so each entry must be fully consumed before the next key
 * is read. Write follows the same order, and Clone deep-copies every entry into new objects.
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
	//外部配置--技能表
	public class SkillCfg : TBase
	{
		/// <summary>
		/// Wire field 1, a map of I32 keys to structs.
		/// </summary>
		public Map<int, SkillCfgData> skills_data_ = new Map<int, SkillCfgData>(0);

		public SkillCfg()
		{
		}
		public SkillCfg(SkillCfg src)
		{
			Clone(src);
		}

		public void Clone(SkillCfg src)
		{
			// Each copied entry is a new SkillCfgData filled by its Clone, so later edits to the
			// source's entries do not reach this table.
			skills_data_.Reset(src.skills_data_.Count);
			Map<int, SkillCfgData>.Enumerator __enum1 = src.skills_data_.GetEnumerator();
			while (__enum1.MoveNext())
			{
				int __key2 = 0;
				SkillCfgData __value3 = new SkillCfgData();
{
				KeyValuePair<int, SkillCfgData> __enum4 = __enum1.Current;
				__key2 = __enum4.Key;
				__value3.Clone(__enum1.Current.Value);
				}
				skills_data_[__key2] = __value3;
			}
		}

		public virtual void Read (TProtocol iprot)
		{
			TField field;
			iprot.ReadStructBegin();
			while (true)
			{
				field = iprot.ReadFieldBegin();
				// Stop is the only way out of this loop; unknown field IDs are skipped so that
				// data with extra fields still loads.
				if (field.Type == TType.Stop) { 
					break;
				}
				switch (field.ID)
				{
					case 1:
		if (field.Type == TType.Map) {
			skills_data_.Clear();
			TMap _map5 = iprot.ReadMapBegin();
			skills_data_.Reset(_map5.Count);
			for( int _i6 = 0; _i6 < _map5.Count; ++_i6)
			{
				int _key7 = 0;
				SkillCfgData _val8 = new SkillCfgData();
				_key7 = iprot.ReadI32();
				_val8.Read(iprot);
				skills_data_[_key7] = _val8;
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
			TStruct struc = new TStruct("SkillCfg");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			// A null table is left out entirely; the output is then just a Stop field, which Read
			// accepts while leaving the reader's table as it was.
			if (skills_data_ != null) {
				field.Name = "skills_data_";
				field.Type = TType.Map;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				// The header's count comes from the same map iterated below in one pass, so it
				// matches the number of pairs written.
				oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, skills_data_.Count));
				Map<int, SkillCfgData>.Enumerator __enum9 = skills_data_.GetEnumerator();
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
			StringBuilder builder = new StringBuilder("SkillCfg(");
			builder.Append("skills_data_: ");
			builder.Append(skills_data_);
			builder.Append(")");
			return builder.ToString();
		}
	}

}
