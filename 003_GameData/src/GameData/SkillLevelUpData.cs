/*
 * Stores three numbers: a double multiplier, an int and a short, with Thrift read, write and copy.
 * All three are value fields, so Clone is a plain field copy and Write emits fields 1 to 3 in
 * order every time. Read matches each field by ID and type and skips anything else.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;
using GameCommon;


namespace GameData
{
	public class SkillLevelUpData : TBase
	{
    /// <summary>
    /// $ 技能伤害的倍率
    /// </summary>
		public double hurt_rate_ = 1;

    /// <summary>
    /// $ 技能升级需要的银币数
    /// </summary>
		public int need_silver_ = 0;

    /// <summary>
    /// $ 技能升级需要角色等级
    /// </summary>
		public short need_level_ = 0;

		public SkillLevelUpData()
		{
			// Repeats the field initializers' defaults; both set hurt_rate_ to 1 and the other two
			// fields to 0.
			hurt_rate_ = 1;
			need_silver_ = 0;
			need_level_ = 0;
		}
		public SkillLevelUpData(SkillLevelUpData src)
		{
			Clone(src);
		}

		public void Clone(SkillLevelUpData src)
		{
			hurt_rate_ = src.hurt_rate_;
			need_silver_ = src.need_silver_;
			need_level_ = src.need_level_;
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
						// The type must be Double: an I32 field 1 is skipped, leaving hurt_rate_
						// at its prior value, for example 1 on a fresh object.
						if (field.Type == TType.Double) {
							hurt_rate_ = iprot.ReadDouble();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						if (field.Type == TType.I32) {
							need_silver_ = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						// Carried as I16, so only values from -32768 to 32767 fit.
						if (field.Type == TType.I16) {
							need_level_ = iprot.ReadI16();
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
		/// No null checks are needed here, since every field is a value type and is always written.
		/// </summary>
		public virtual void Write(TProtocol oprot) {
			TStruct struc = new TStruct("SkillLevelUpData");
			oprot.WriteStructBegin(struc);
			TField field = new TField();
			field.Name = "hurt_rate_";
			field.Type = TType.Double;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteDouble(hurt_rate_);
			oprot.WriteFieldEnd();
			field.Name = "need_silver_";
			field.Type = TType.I32;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(need_silver_);
			oprot.WriteFieldEnd();
			field.Name = "need_level_";
			field.Type = TType.I16;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteI16(need_level_);
			oprot.WriteFieldEnd();
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			StringBuilder builder = new StringBuilder("SkillLevelUpData(");
			builder.Append("hurt_rate_: ");
			builder.Append(hurt_rate_);
			builder.Append(",need_silver_: ");
			builder.Append(need_silver_);
			builder.Append(",need_level_: ");
			builder.Append(need_level_);
			builder.Append(")");
			return builder.ToString();
		}
	}

}
