/*
 * Defines four Thrift-serializable structs for creature data: a state id with a time, five
 * immunity values, eleven block values, and hide flags with hide values. Each struct follows the
 * same pattern. A copy constructor delegates to Clone, which copies every value-type field. Write
 * emits every field in ID order and ends with a stop marker. Read loops over incoming fields until
 * that marker and dispatches on the field ID. It accepts a field only when its wire type matches
 * the expected one and skips anything else. ToString renders the same fields in the same order for
 * logging.
 */
using System;

using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

using CoreSystem.Basis;

/// <summary>
/// Pairs an sbyte state id, sent as I8 under ID 1, with an int time, sent as I32 under ID 2.
/// </summary>
public class CreatureBaseGameStateData : TBase
{
    /// <summary>
    /// Declared as sbyte, so it holds values from -128 to 127, and Read and Write both use the
    /// signed byte calls.
    /// </summary>
    public sbyte state_id_ = 0;
    public int state_time_ = 0;

    public CreatureBaseGameStateData() {
    }

    public CreatureBaseGameStateData(CreatureBaseGameStateData src) {
        Clone(src);
    }


    /// <summary>
    /// Both fields are value types, so after the copy the two instances change independently; src
    /// must be non-null.
    /// </summary>
    public void Clone(CreatureBaseGameStateData src) {
        state_id_ = src.state_id_;
        state_time_ = src.state_time_;
    }

    /// <summary>
    /// Fields may arrive in any order because each pass of the loop dispatches on the ID alone.
    /// Fields absent from the stream keep whatever value this instance already held.
    /// </summary>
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
                {
                    // The ID alone is not enough: if a writer sent field 1 as I32, it is skipped
                    // and state_id_ keeps its previous value.
                    if (field.Type == TType.I8) {
                        state_id_ = iprot.ReadByte();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 2:
                {
                    if (field.Type == TType.I32) {
                        state_time_ = iprot.ReadI32();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                default: 
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            // Runs for matched, mismatched and unknown fields alike, so every ReadFieldBegin is
            // paired with an end call.
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Both fields are written even when they are 0, so a reader that gets this struct always
    /// overwrites both of its values.
    /// </summary>
    public virtual void Write(TProtocol oprot) {
        TStruct struc = new TStruct("CreatureBaseGameStateData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "state_id_";
        field.Type = TType.I8;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(state_id_);
        oprot.WriteFieldEnd();
        field.Name = "state_time_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(state_time_);
        oprot.WriteFieldEnd();
        // Must come before WriteStructEnd; Read only stops when it sees a field of type Stop.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    /// <summary>
    /// For state_id_ 3 and state_time_ 120, this produces "CreatureBaseGameStateData(state_id_:
    /// 3,state_time_: 120)".
    /// </summary>
    public override string ToString() {
        StringBuilder __sb = new StringBuilder("CreatureBaseGameStateData(");
        __sb.Append("state_id_: ");
        __sb.Append(state_id_);
        __sb.Append(",state_time_: ");
        __sb.Append(state_time_);
        __sb.Append(")");
        return __sb.ToString();
    }
}

/// <summary>
/// Five short values under IDs 1 to 5, all carried as I16 on the wire.
/// </summary>
public class CreatureImmunityData : TBase
{
    /// <summary>
    /// A short, so it ranges from -32768 to 32767, like the four fields below it.
    /// </summary>
    public short hurt_immunity_count_ = 0;
    // 当前表示免疫中立Buff值
    public short normal_buff_immunity_count_ = 0;
    // 当前表示免疫负面Buff值
    public short harmful_buff_immunity_count_ = 0;
    // 当前表示免疫正面Buff值
    public short beneficial_buff_immunity_count_ = 0;
    // 当前表示免疫异常状态值
    public short abnormal_immunity_count_ = 0;

    public CreatureImmunityData() {
    }

    public CreatureImmunityData(CreatureImmunityData src) {
        Clone(src);
    }


    /// <summary>
    /// Copies all five shorts one by one; a field added to the class has to be added here too, or
    /// copies will leave it at 0.
    /// </summary>
    public void Clone(CreatureImmunityData src) {
        hurt_immunity_count_ = src.hurt_immunity_count_;
        normal_buff_immunity_count_ = src.normal_buff_immunity_count_;
        harmful_buff_immunity_count_ = src.harmful_buff_immunity_count_;
        beneficial_buff_immunity_count_ = src.beneficial_buff_immunity_count_;
        abnormal_immunity_count_ = src.abnormal_immunity_count_;
    }

    /// <summary>
    /// Each of the five cases checks for I16 before reading; any other type for a known ID is
    /// skipped instead of read.
    /// </summary>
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
                {
                    // For example, a stream carrying field 1 as I16 with value 2 sets
                    // hurt_immunity_count_ to 2, while the same field sent as I32 leaves it at its
                    // prior value.
                    if (field.Type == TType.I16) {
                        hurt_immunity_count_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 2:
                {
                    if (field.Type == TType.I16) {
                        normal_buff_immunity_count_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 3:
                {
                    if (field.Type == TType.I16) {
                        harmful_buff_immunity_count_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 4:
                {
                    if (field.Type == TType.I16) {
                        beneficial_buff_immunity_count_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 5:
                {
                    if (field.Type == TType.I16) {
                        abnormal_immunity_count_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                // IDs outside 1 to 5, such as a field 6 from a writer with more fields, are
                // skipped, so extra fields do not break reading.
                default: 
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// All five values go out in ID order, with no check for 0; the same TField object is rewritten
    /// before each field.
    /// </summary>
    public virtual void Write(TProtocol oprot) {
        TStruct struc = new TStruct("CreatureImmunityData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "hurt_immunity_count_";
        field.Type = TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // WriteI16 takes a short, so the wire value has exactly the range the field can hold.
        oprot.WriteI16(hurt_immunity_count_);
        oprot.WriteFieldEnd();
        field.Name = "normal_buff_immunity_count_";
        field.Type = TType.I16;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(normal_buff_immunity_count_);
        oprot.WriteFieldEnd();
        field.Name = "harmful_buff_immunity_count_";
        field.Type = TType.I16;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(harmful_buff_immunity_count_);
        oprot.WriteFieldEnd();
        field.Name = "beneficial_buff_immunity_count_";
        field.Type = TType.I16;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(beneficial_buff_immunity_count_);
        oprot.WriteFieldEnd();
        field.Name = "abnormal_immunity_count_";
        field.Type = TType.I16;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(abnormal_immunity_count_);
        oprot.WriteFieldEnd();
        // Ends the field list so that Read on the other side leaves its loop.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    /// <summary>
    /// Lists the five fields in declaration order, separated by commas, with no space after each
    /// comma.
    /// </summary>
    public override string ToString() {
        StringBuilder __sb = new StringBuilder("CreatureImmunityData(");
        __sb.Append("hurt_immunity_count_: ");
        __sb.Append(hurt_immunity_count_);
        __sb.Append(",normal_buff_immunity_count_: ");
        __sb.Append(normal_buff_immunity_count_);
        __sb.Append(",harmful_buff_immunity_count_: ");
        __sb.Append(harmful_buff_immunity_count_);
        __sb.Append(",beneficial_buff_immunity_count_: ");
        __sb.Append(beneficial_buff_immunity_count_);
        __sb.Append(",abnormal_immunity_count_: ");
        __sb.Append(abnormal_immunity_count_);
        __sb.Append(")");
        return __sb.ToString();
    }
}

/// <summary>
/// Eleven short values under IDs 1 to 11, all carried as I16; the fields are declared, read,
/// written and printed in the same order.
/// </summary>
public class CreatureLimitData : TBase
{
    /// <summary>
    /// Like every field in this class it is a short with range -32768 to 32767, sent under its own
    /// ID.
    /// </summary>
    public short skill_block_count_ = 0;
    public short move_block_count_ = 0;
    public short normal_move_block_count_ = 0;
    public short transmit_block_count_ = 0;
    public short force_move_count_ = 0;
    public short use_item_block_count_ = 0;
    // 武器操作
    public short weapon_operation_block_count_ = 0;
    public short ride_block_count_ = 0;
    // 编队操作
    public short team_operation_block_count_ = 0;
    public short recovery_block_count_ = 0;
    public short self_recovery_block_count_ = 0;

    public CreatureLimitData() {
    }

    public CreatureLimitData(CreatureLimitData src) {
        Clone(src);
    }


    /// <summary>
    /// Each assignment is independent of the others, so their order does not matter; src must be
    /// non-null.
    /// </summary>
    public void Clone(CreatureLimitData src) {
        skill_block_count_ = src.skill_block_count_;
        move_block_count_ = src.move_block_count_;
        normal_move_block_count_ = src.normal_move_block_count_;
        transmit_block_count_ = src.transmit_block_count_;
        force_move_count_ = src.force_move_count_;
        use_item_block_count_ = src.use_item_block_count_;
        weapon_operation_block_count_ = src.weapon_operation_block_count_;
        ride_block_count_ = src.ride_block_count_;
        team_operation_block_count_ = src.team_operation_block_count_;
        recovery_block_count_ = src.recovery_block_count_;
        self_recovery_block_count_ = src.self_recovery_block_count_;
    }

    /// <summary>
    /// Dispatches on IDs 1 to 11. Values absent from the stream or sent with a type other than I16
    /// keep their current values, so reading into a reused instance can mix old and new values.
    /// </summary>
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
                {
                    if (field.Type == TType.I16) {
                        skill_block_count_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 2:
                {
                    if (field.Type == TType.I16) {
                        move_block_count_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 3:
                {
                    if (field.Type == TType.I16) {
                        normal_move_block_count_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 4:
                {
                    if (field.Type == TType.I16) {
                        transmit_block_count_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 5:
                {
                    if (field.Type == TType.I16) {
                        force_move_count_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 6:
                {
                    if (field.Type == TType.I16) {
                        use_item_block_count_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 7:
                {
                    if (field.Type == TType.I16) {
                        weapon_operation_block_count_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 8:
                {
                    if (field.Type == TType.I16) {
                        ride_block_count_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 9:
                {
                    if (field.Type == TType.I16) {
                        team_operation_block_count_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                // IDs 10 and 11 work the same as the single-digit ones; the ID in this case must
                // equal the one Write assigns to recovery_block_count_.
                case 10:
                {
                    if (field.Type == TType.I16) {
                        recovery_block_count_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 11:
                {
                    if (field.Type == TType.I16) {
                        self_recovery_block_count_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                // Unknown IDs, such as 12, are skipped as whole values of their declared type, so
                // the stream stays aligned.
                default: 
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes all eleven fields in ID order; the Type set on the field must match the write call
    /// that follows, here I16 with WriteI16 each time.
    /// </summary>
    public virtual void Write(TProtocol oprot) {
        TStruct struc = new TStruct("CreatureLimitData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "skill_block_count_";
        field.Type = TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(skill_block_count_);
        oprot.WriteFieldEnd();
        field.Name = "move_block_count_";
        field.Type = TType.I16;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(move_block_count_);
        oprot.WriteFieldEnd();
        field.Name = "normal_move_block_count_";
        field.Type = TType.I16;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(normal_move_block_count_);
        oprot.WriteFieldEnd();
        field.Name = "transmit_block_count_";
        field.Type = TType.I16;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(transmit_block_count_);
        oprot.WriteFieldEnd();
        field.Name = "force_move_count_";
        field.Type = TType.I16;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(force_move_count_);
        oprot.WriteFieldEnd();
        field.Name = "use_item_block_count_";
        field.Type = TType.I16;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(use_item_block_count_);
        oprot.WriteFieldEnd();
        field.Name = "weapon_operation_block_count_";
        field.Type = TType.I16;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(weapon_operation_block_count_);
        oprot.WriteFieldEnd();
        field.Name = "ride_block_count_";
        field.Type = TType.I16;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(ride_block_count_);
        oprot.WriteFieldEnd();
        field.Name = "team_operation_block_count_";
        field.Type = TType.I16;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(team_operation_block_count_);
        oprot.WriteFieldEnd();
        field.Name = "recovery_block_count_";
        field.Type = TType.I16;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(recovery_block_count_);
        oprot.WriteFieldEnd();
        field.Name = "self_recovery_block_count_";
        field.Type = TType.I16;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(self_recovery_block_count_);
        oprot.WriteFieldEnd();
        // Without this marker Read would not stop after field 11.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints all eleven fields, so the output grows long; the names match the names written into
    /// TField by Write.
    /// </summary>
    public override string ToString() {
        StringBuilder __sb = new StringBuilder("CreatureLimitData(");
        __sb.Append("skill_block_count_: ");
        __sb.Append(skill_block_count_);
        __sb.Append(",move_block_count_: ");
        __sb.Append(move_block_count_);
        __sb.Append(",normal_move_block_count_: ");
        __sb.Append(normal_move_block_count_);
        __sb.Append(",transmit_block_count_: ");
        __sb.Append(transmit_block_count_);
        __sb.Append(",force_move_count_: ");
        __sb.Append(force_move_count_);
        __sb.Append(",use_item_block_count_: ");
        __sb.Append(use_item_block_count_);
        __sb.Append(",weapon_operation_block_count_: ");
        __sb.Append(weapon_operation_block_count_);
        __sb.Append(",ride_block_count_: ");
        __sb.Append(ride_block_count_);
        __sb.Append(",team_operation_block_count_: ");
        __sb.Append(team_operation_block_count_);
        __sb.Append(",recovery_block_count_: ");
        __sb.Append(recovery_block_count_);
        __sb.Append(",self_recovery_block_count_: ");
        __sb.Append(self_recovery_block_count_);
        __sb.Append(")");
        return __sb.ToString();
    }
}

/// <summary>
/// Mixes widths: three sbyte fields under IDs 1 to 3 sent as I8, then four shorts under IDs 4 to 7
/// sent as I16.
/// </summary>
public class CreatureVisiableData : TBase
{
    /// <summary>
    /// An sbyte, so its range is -128 to 127; the next two fields share this width.
    /// </summary>
    public sbyte hide_flag_ = 0;
    public sbyte hide_visable_level_ = 0;
    public sbyte hide_defense_flag_ = 0;
    // 当前高级隐身值
    public short advanced_hide_count_ = 0;
    // 当前普通隐身值
    public short normal_hide_count_ = 0;
    // 当前高级隐藏物值
    public short advanced_hide_defense_count_ = 0;
    // 当前普通隐藏物值
    public short normal_hide_defense_count_ = 0;

    public CreatureVisiableData() {
    }

    public CreatureVisiableData(CreatureVisiableData src) {
        Clone(src);
    }


    /// <summary>
    /// Copies all seven values; as all are value types, src and this instance share no state
    /// afterwards.
    /// </summary>
    public void Clone(CreatureVisiableData src) {
        hide_flag_ = src.hide_flag_;
        hide_visable_level_ = src.hide_visable_level_;
        hide_defense_flag_ = src.hide_defense_flag_;
        advanced_hide_count_ = src.advanced_hide_count_;
        normal_hide_count_ = src.normal_hide_count_;
        advanced_hide_defense_count_ = src.advanced_hide_defense_count_;
        normal_hide_defense_count_ = src.normal_hide_defense_count_;
    }

    /// <summary>
    /// The expected type depends on the ID: I8 for 1 to 3 and I16 for 4 to 7. Fields missing from
    /// the stream keep their current values.
    /// </summary>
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
                {
                    // Field 1 sent as I16 instead of I8 does not match this check; it is skipped,
                    // and hide_flag_ is not changed.
                    if (field.Type == TType.I8) {
                        hide_flag_ = iprot.ReadByte();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 2:
                {
                    if (field.Type == TType.I8) {
                        hide_visable_level_ = iprot.ReadByte();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 3:
                {
                    if (field.Type == TType.I8) {
                        hide_defense_flag_ = iprot.ReadByte();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 4:
                {
                    // From ID 4 the check switches to I16; a field 4 sent as I8 would be skipped,
                    // not widened.
                    if (field.Type == TType.I16) {
                        advanced_hide_count_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 5:
                {
                    if (field.Type == TType.I16) {
                        normal_hide_count_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 6:
                {
                    if (field.Type == TType.I16) {
                        advanced_hide_defense_count_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 7:
                {
                    if (field.Type == TType.I16) {
                        normal_hide_defense_count_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                // Skips any ID other than 1 to 7.
                default: 
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Uses WriteByte for the first three fields and WriteI16 for the last four. The Type set
    /// before each WriteFieldBegin has to match the call, or readers will skip the field or lose
    /// their place.
    /// </summary>
    public virtual void Write(TProtocol oprot) {
        TStruct struc = new TStruct("CreatureVisiableData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "hide_flag_";
        field.Type = TType.I8;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(hide_flag_);
        oprot.WriteFieldEnd();
        field.Name = "hide_visable_level_";
        field.Type = TType.I8;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(hide_visable_level_);
        oprot.WriteFieldEnd();
        field.Name = "hide_defense_flag_";
        field.Type = TType.I8;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(hide_defense_flag_);
        oprot.WriteFieldEnd();
        field.Name = "advanced_hide_count_";
        field.Type = TType.I16;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(advanced_hide_count_);
        oprot.WriteFieldEnd();
        field.Name = "normal_hide_count_";
        field.Type = TType.I16;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(normal_hide_count_);
        oprot.WriteFieldEnd();
        field.Name = "advanced_hide_defense_count_";
        field.Type = TType.I16;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(advanced_hide_defense_count_);
        oprot.WriteFieldEnd();
        field.Name = "normal_hide_defense_count_";
        field.Type = TType.I16;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(normal_hide_defense_count_);
        oprot.WriteFieldEnd();
        // Read on the other side needs this stop marker to leave its loop.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    /// <summary>
    /// sbyte values print as signed numbers, so a hide_flag_ of -1 shows as "hide_flag_: -1".
    /// </summary>
    public override string ToString() {
        StringBuilder __sb = new StringBuilder("CreatureVisiableData(");
        __sb.Append("hide_flag_: ");
        __sb.Append(hide_flag_);
        __sb.Append(",hide_visable_level_: ");
        __sb.Append(hide_visable_level_);
        __sb.Append(",hide_defense_flag_: ");
        __sb.Append(hide_defense_flag_);
        __sb.Append(",advanced_hide_count_: ");
        __sb.Append(advanced_hide_count_);
        __sb.Append(",normal_hide_count_: ");
        __sb.Append(normal_hide_count_);
        __sb.Append(",advanced_hide_defense_count_: ");
        __sb.Append(advanced_hide_defense_count_);
        __sb.Append(",normal_hide_defense_count_: ");
        __sb.Append(normal_hide_defense_count_);
        __sb.Append(")");
        return __sb.ToString();
    }
}
