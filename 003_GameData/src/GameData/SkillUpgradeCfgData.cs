/*
 * Holds one upgrade step: a skill id, a required level, an item id and count, a silver amount and
 * a next skill id, with Thrift read, write and copy. Read matches fields 1 to 6 by ID and type,
 * skipping unknown IDs and mismatched types. Write always emits all six in ID order. Every field
 * is a value type, so Clone is a plain field copy with nothing shared.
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
	/// <summary>
	/// All six fields start at 0 through their initializers; the parameterless constructor sets
	/// nothing more.
	/// </summary>
	public class SkillUpgradeCfgData : TBase
	{
    /// <summary>
    /// $ 技能ID
    /// </summary>
		public int skill_id_ = 0;

    /// <summary>
    /// $ 人需要达到的等级，16位整型
    /// </summary>
		public short need_level_ = 0;

    /// <summary>
    /// $ 需要消耗道具的ID
    /// </summary>
		public int need_item_id_ = 0;

    /// <summary>
    /// $ 需要消耗道具的数量
    /// </summary>
		public int need_item_count_ = 0;

    /// <summary>
    /// $ 需要消耗的银币数
    /// </summary>
		public int need_silver_ = 0;

    /// <summary>
    /// $ 下一个进阶后的skillID
    /// </summary>
		public int next_skill_id_ = 0;

		public SkillUpgradeCfgData()
		{
		}
		public SkillUpgradeCfgData(SkillUpgradeCfgData src)
		{
			Clone(src);
		}

		/// <summary>
		/// A null src throws NullReferenceException on the first field read.
		/// </summary>
		public void Clone(SkillUpgradeCfgData src)
		{
			skill_id_ = src.skill_id_;
			need_level_ = src.need_level_;
			need_item_id_ = src.need_item_id_;
			need_item_count_ = src.need_item_count_;
			need_silver_ = src.need_silver_;
			next_skill_id_ = src.next_skill_id_;
		}

		public virtual void Read (TProtocol iprot)
		{
			TField field;
			iprot.ReadStructBegin();
			while (true)
			{
				// Fields absent from the stream keep their prior values: a stream with only fields
				// 1, 2 and 6 leaves need_item_id_, need_item_count_ and need_silver_ at 0 on a
				// fresh object.
				field = iprot.ReadFieldBegin();
				if (field.Type == TType.Stop) { 
					break;
				}
				switch (field.ID)
				{
					case 1:
						if (field.Type == TType.I32) {
							skill_id_ = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 2:
						// need_level_ must arrive as I16; an I32 field 2 is skipped, not narrowed,
						// so need_level_ is left unchanged.
						if (field.Type == TType.I16) {
							need_level_ = iprot.ReadI16();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 3:
						if (field.Type == TType.I32) {
							need_item_id_ = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 4:
						if (field.Type == TType.I32) {
							need_item_count_ = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 5:
						if (field.Type == TType.I32) {
							need_silver_ = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					case 6:
						if (field.Type == TType.I32) {
							next_skill_id_ = iprot.ReadI32();
						} else { 
							TProtocolUtil.Skip(iprot, field.Type);
						}
						break;
					// IDs above 6, such as 7, are skipped whole, so streams carrying extra fields
					// still load.
					default: 
						TProtocolUtil.Skip(iprot, field.Type);
						break;
				}
				iprot.ReadFieldEnd();
			}
			iprot.ReadStructEnd();
		}

		public virtual void Write(TProtocol oprot) {
			TStruct struc = new TStruct("SkillUpgradeCfgData");
			oprot.WriteStructBegin(struc);
			// One TField object is reused for all six fields, each time set to a new name, type
			// and ID before WriteFieldBegin.
			TField field = new TField();
			field.Name = "skill_id_";
			field.Type = TType.I32;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(skill_id_);
			oprot.WriteFieldEnd();
			field.Name = "need_level_";
			field.Type = TType.I16;
			field.ID = 2;
			oprot.WriteFieldBegin(field);
			oprot.WriteI16(need_level_);
			oprot.WriteFieldEnd();
			field.Name = "need_item_id_";
			field.Type = TType.I32;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(need_item_id_);
			oprot.WriteFieldEnd();
			field.Name = "need_item_count_";
			field.Type = TType.I32;
			field.ID = 4;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(need_item_count_);
			oprot.WriteFieldEnd();
			field.Name = "need_silver_";
			field.Type = TType.I32;
			field.ID = 5;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(need_silver_);
			oprot.WriteFieldEnd();
			field.Name = "next_skill_id_";
			field.Type = TType.I32;
			field.ID = 6;
			oprot.WriteFieldBegin(field);
			oprot.WriteI32(next_skill_id_);
			oprot.WriteFieldEnd();
			// Since every field is written, reading this output back sets all six fields, with
			// none left at defaults.
			oprot.WriteFieldStop();
			oprot.WriteStructEnd();
		}

		public override string ToString()
		{
			StringBuilder builder = new StringBuilder("SkillUpgradeCfgData(");
			builder.Append("skill_id_: ");
			builder.Append(skill_id_);
			builder.Append(",need_level_: ");
			builder.Append(need_level_);
			builder.Append(",need_item_id_: ");
			builder.Append(need_item_id_);
			builder.Append(",need_item_count_: ");
			builder.Append(need_item_count_);
			builder.Append(",need_silver_: ");
			builder.Append(need_silver_);
			builder.Append(",next_skill_id_: ");
			builder.Append(next_skill_id_);
			builder.Append(")");
			return builder.ToString();
		}
	}

}
