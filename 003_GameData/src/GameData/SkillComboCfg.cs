/*
 * Holds the SkillComboCfgData table keyed by int and converts it to and from a Thrift protocol.
 * Read matches field 1 as a map, reads an I32 key, then lets a new SkillComboCfgData read its own
 * body before storing it under that key. Write emits the header, then key and entry pairs in the
 * map's enumeration order, ending with Stop. Clone makes a deep copy so that the copy and the
 * source own separate entry objects.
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
	//外部配置--技能连击配置表
	public class SkillComboCfg : TBase
	{
		/// <summary>
		/// Wire field 1, a map of I32 keys to structs; both Read and Write rely on this ID and
		/// type.
		/// </summary>
		public Map<int, SkillComboCfgData> skill_combos_data_ = new Map<int, SkillComboCfgData>(0);

		public SkillComboCfg()
		{
		}
		public SkillComboCfg(SkillComboCfg src)
		{
			Clone(src);
		}

		public void Clone(SkillComboCfg src)
		{
			// A null src throws NullReferenceException when its map is read.
			skill_combos_data_.Reset(src.skill_combos_data_.Count);
			Map<int, SkillComboCfgData>.Enumerator __enum1 = src.skill_combos_data_.GetEnumerator();
			while (__enum1.MoveNext())
			{
				int __key2 = 0;
				SkillComboCfgData __value3 = new SkillComboCfgData();
{
				KeyValuePair<int, SkillComboCfgData> __enum4 = __enum1.Current;
				__key2 = __enum4.Key;
				__value3.Clone(__enum1.Current.Value);
				}
				skill_combos_data_[__key2] = __value3;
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
		// A field 1 whose type is not Map is skipped whole, leaving the table untouched.
		if (field.Type == TType.Map) {
			skill_combos_data_.Clear();
			TMap _map5 = iprot.ReadMapBegin();
			skill_combos_data_.Reset(_map5.Count);
			for( int _i6 = 0; _i6 < _map5.Count; ++_i6)
			{
				int _key7 = 0;
				SkillComboCfgData _val8 = new SkillComboCfgData();
				_key7 = iprot.ReadI32();
				// The new entry is stored only after its Read returns, so an exception inside it
				// leaves this key out of the table.
				_val8.Read(iprot);
				skill_combos_data_[_key7] = _val8;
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
			TStruct struc = new TStruct("SkillComboCfg");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			if (skill_combos_data_ != null) {
				field.Name = "skill_combos_data_";
				field.Type = TType.Map;
				field.ID = 1;
				oprot.WriteFieldBegin(field);
				// The header declares key type, value type and count before any pair; a reader
				// uses that count to know how many pairs follow.
				oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, skill_combos_data_.Count));
				Map<int, SkillComboCfgData>.Enumerator __enum9 = skill_combos_data_.GetEnumerator();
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
			StringBuilder builder = new StringBuilder("SkillComboCfg(");
			builder.Append("skill_combos_data_: ");
			builder.Append(skill_combos_data_);
			builder.Append(")");
			return builder.ToString();
		}
	}

}
