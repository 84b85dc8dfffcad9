/*
 * Describes one combo entry: an int id, a name string and a map from sbyte keys to int values,
 * with Thrift read, write and copy. Read fills fields 1 to 3 by matching both ID and type, Write
 * emits them in the same order, and the string and map are written only when non-null. Clone
 * copies the id, takes a copy of the name and copies every map pair into this object's own map.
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
	public class SkillComboCfgData : TBase
	{
    /// <summary>
    /// 技能Combo ID
    /// </summary>
		public int id_ = 0;

    /// <summary>
    /// Combo名称
    /// </summary>
		public string name_ = "";

    /// <summary>
    /// Wire field 3: keys travel as single bytes (-128 to 127) and values as I32.
    /// </summary>
    public Map<sbyte, int> next_skills_ = new Map<sbyte, int>(0);

		public SkillComboCfgData()
		{
		}
		public SkillComboCfgData(SkillComboCfgData src)
		{
			Clone(src);
		}

		public void Clone(SkillComboCfgData src)
		{
			id_ = src.id_;
			// String.Copy throws ArgumentNullException when src.name_ is null, so a source whose
			// name was set to null cannot be cloned.
			name_ = System.String.Copy(src.name_);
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
				field = iprot.ReadFieldBegin();
				if (field.Type == TType.Stop) { 
					break;
				}
				switch (field.ID)
				{
					case 1:
						if (field.Type == TType.I32) {
							id_ = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						// If field 2 is absent, name_ keeps the value it held before Read.
						if (field.Type == TType.String) {
							name_ = iprot.ReadString();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
		if (field.Type == TType.Map) {
			next_skills_.Clear();
			TMap _map5 = iprot.ReadMapBegin();
			next_skills_.Reset(_map5.Count);
			for( int _i6 = 0; _i6 < _map5.Count; ++_i6)
			{
				sbyte _key7 = 0;
				int _val8 = 0;
				// Each pair is read as a byte key then an I32 value, the same order Write uses.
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
			TStruct struc = new TStruct("SkillComboCfgData");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			field.Name = "id_";
			field.Type = TType.I32;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(id_);
			oprot.WriteFieldEnd();
			// A null name_ is omitted from the output, so a reader then keeps its own prior name_
			// for this entry.
			if (name_ != null) {
				field.Name = "name_";
				field.Type = TType.String;
				field.ID = 2;
				oprot.WriteFieldBegin(field);
				oprot.WriteString(name_);
				oprot.WriteFieldEnd();
			}
			if (next_skills_ != null) {
				field.Name = "next_skills_";
				field.Type = TType.Map;
				field.ID = 3;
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
			StringBuilder builder = new StringBuilder("SkillComboCfgData(");
			builder.Append("id_: ");
			builder.Append(id_);
			builder.Append(",name_: ");
			// StringBuilder.Append with a null string appends nothing, so a null name_ shows as an
			// empty value here.
			builder.Append(name_);
			builder.Append(",next_skills_: ");
			builder.Append(next_skills_);
			builder.Append(")");
			return builder.ToString();
		}
	}

}
