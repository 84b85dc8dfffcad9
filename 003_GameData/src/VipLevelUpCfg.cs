/*
 * Defines a per-level VIP configuration record, VipLevelUpCfgData, and a table, VipLevelUpCfg,
 * that maps a 16-bit key to such records; both are serialized with Thrift. Read walks the incoming
 * fields by numeric ID, storing those whose wire type matches and skipping the rest. Write emits
 * the same IDs with the same types, so the two must be changed together. Clone copies scalars
 * directly and rebuilds the list and map so the copy owns its own collections. VipLevelUpCfg.Read
 * and Write delegate each record to VipLevelUpCfgData.Read and Write inside an I16-to-struct map.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

using CoreSystem.Basis;

/// <summary>
/// A flat record of numeric settings plus a string list and an int-to-short map. Its field IDs come
/// in groups (1–5, 10–11, 21–22, 30–33, 40–43, 50–51, 60, 70–71, 101, 112–113). A new field needs
/// an unused ID, added consistently to the constructor, Clone, Read, Write and ToString.
/// </summary>
public class VipLevelUpCfgData : TBase
{
    /// <summary>
    /// Held as a 64-bit value and exchanged as a Thrift I64 under ID 1.
    /// </summary>
    public long need_exp_;
    public string event_str_;
    public int gift_item_id_;
    public int gift_gold_cost_;
    /// <summary>
    /// Text lines exchanged as a Thrift list of strings under ID 5. Both Read and Clone replace the
    /// contents rather than appending to them.
    /// </summary>
    public List<string> descs_;
    public short delta_power_;
    public short delta_energy_;
    public short delta_equip_enhance_level_min_;
    public short delta_equip_enhance_level_max_;
    public short delta_mission_reset_times_normal_;
    public short delta_mission_reset_times_elite_;
    public short delta_mission_reset_times_boss_;
    public short delta_activity_reset_times_;
    /// <summary>
    /// The rate fields are doubles sent as Thrift Double. The delta_ and count fields around them
    /// are shorts, so they can only hold values from -32768 to 32767.
    /// </summary>
    public double mission_silver_rate_normal_;
    public double mission_silver_rate_elite_;
    public double mission_silver_rate_boss_;
    public short delta_silver_exchange_times_;
    public short delta_servant_trade_val_min_;
    public short delta_servant_trade_val_max_;
    /// <summary>
    /// Maps an int key to a short count and is exchanged as a Thrift map of I32 to I16 under ID 60.
    /// </summary>
    public CoreSystem.Basis.Map<int, short> delta_items_use_count_;
    public double task_silver_rate_;
    public short hiring_space_count_;
    public double rate_hegemony_servant_exp_;
    public short mission_respawn_count_;
    public short tower_respawn_count_;

    /// <summary>
    /// Sets every scalar to zero, event_str_ to an empty string and both collections to new empty
    /// instances. As a result, Write emits every field of a freshly built object, including the
    /// three that are only written when non-null.
    /// </summary>
    public VipLevelUpCfgData() {
        this.need_exp_ = 0L;
        this.event_str_ = "";
        this.gift_item_id_ = 0;
        this.gift_gold_cost_ = 0;
        this.descs_ = new List<string>();
        this.delta_power_ = 0;
        this.delta_energy_ = 0;
        this.delta_equip_enhance_level_min_ = 0;
        this.delta_equip_enhance_level_max_ = 0;
        this.delta_mission_reset_times_normal_ = 0;
        this.delta_mission_reset_times_elite_ = 0;
        this.delta_mission_reset_times_boss_ = 0;
        this.delta_activity_reset_times_ = 0;
        this.mission_silver_rate_normal_ = 0;
        this.mission_silver_rate_elite_ = 0;
        this.mission_silver_rate_boss_ = 0;
        this.delta_silver_exchange_times_ = 0;
        this.delta_servant_trade_val_min_ = 0;
        this.delta_servant_trade_val_max_ = 0;
        this.delta_items_use_count_ = new CoreSystem.Basis.Map<int, short>(0);
        this.task_silver_rate_ = 0;
        this.hiring_space_count_ = 0;
        this.rate_hegemony_servant_exp_ = 0;
        this.mission_respawn_count_ = 0;
        this.tower_respawn_count_ = 0;
    }

    /// <summary>
    /// Runs the default constructor first so that descs_ and delta_items_use_count_ already exist
    /// when Clone fills them.
    /// </summary>
    public VipLevelUpCfgData(VipLevelUpCfgData src) : this()
    {
        this.Clone(src);
    }

    /// <summary>
    /// Overwrites every field from src. src must be non-null, and so must its event_str_ and every
    /// descs_ entry, since String.Copy throws ArgumentNullException on null.
    /// </summary>
    public void Clone(VipLevelUpCfgData src)
    {
        this.need_exp_ = src.need_exp_;
        // String.Copy makes a separate string instance instead of sharing the reference held by
        // src.
        this.event_str_ = String.Copy(src.event_str_);
        this.gift_item_id_ = src.gift_item_id_;
        this.gift_gold_cost_ = src.gift_gold_cost_;
        // Clear must come before setting Capacity, because List<T>.Capacity throws if set below
        // the current Count; after Clear the count is 0, so any source size works. Example: with 5
        // lines here and 2 in src, the list clears to 0, capacity becomes 2, and 2 copies are
        // added.
        this.descs_.Clear();
        this.descs_.Capacity = src.descs_.Count;
        for(int index = 0; index < src.descs_.Count; ++index)
        {
            string value = "";
            value = String.Copy(src.descs_[index]);
            this.descs_.Add(value);
        }
        this.delta_power_ = src.delta_power_;
        this.delta_energy_ = src.delta_energy_;
        this.delta_equip_enhance_level_min_ = src.delta_equip_enhance_level_min_;
        this.delta_equip_enhance_level_max_ = src.delta_equip_enhance_level_max_;
        this.delta_mission_reset_times_normal_ = src.delta_mission_reset_times_normal_;
        this.delta_mission_reset_times_elite_ = src.delta_mission_reset_times_elite_;
        this.delta_mission_reset_times_boss_ = src.delta_mission_reset_times_boss_;
        this.delta_activity_reset_times_ = src.delta_activity_reset_times_;
        this.mission_silver_rate_normal_ = src.mission_silver_rate_normal_;
        this.mission_silver_rate_elite_ = src.mission_silver_rate_elite_;
        this.mission_silver_rate_boss_ = src.mission_silver_rate_boss_;
        this.delta_silver_exchange_times_ = src.delta_silver_exchange_times_;
        this.delta_servant_trade_val_min_ = src.delta_servant_trade_val_min_;
        this.delta_servant_trade_val_max_ = src.delta_servant_trade_val_max_;
        // The map is sized from the source count and then filled entry by entry. Keys and values
        // are both value types, so plain assignment copies them.
        this.delta_items_use_count_.Reset(src.delta_items_use_count_.Count);
        foreach(KeyValuePair<int, short> pair in src.delta_items_use_count_)
        {
            int key = 0;
            short val = 0;

            key = pair.Key;
            val = pair.Value;

            this.delta_items_use_count_[key] = val;
        }
        this.task_silver_rate_ = src.task_silver_rate_;
        this.hiring_space_count_ = src.hiring_space_count_;
        this.rate_hegemony_servant_exp_ = src.rate_hegemony_servant_exp_;
        this.mission_respawn_count_ = src.mission_respawn_count_;
        this.tower_respawn_count_ = src.tower_respawn_count_;
    }

    /// <summary>
    /// Consumes one struct: it loops over field headers until Stop and dispatches on field ID. A
    /// field with an unknown ID, or with a wire type different from the expected one, is passed to
    /// TProtocolUtil.Skip, which consumes its bytes so the next header lines up. Fields absent from
    /// the stream keep whatever value they held before the call.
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
                    // Example: if field 1 arrives as I32 instead of I64, it is skipped and
                    // need_exp_ stays at its previous value, such as 0 from the constructor.
                    if (field.Type == TType.I64) {
                        this.need_exp_ = iprot.ReadI64();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.String) {
                        this.event_str_ = iprot.ReadString();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.I32) {
                        this.gift_item_id_ = iprot.ReadI32();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.I32) {
                        this.gift_gold_cost_ = iprot.ReadI32();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.List) 
		            {               
			            {
				            // The list is cleared, then its capacity is set from the header count
				            // before reading. A header count of 3 reads exactly 3 strings and then
				            // the list end; the Clear-then-Capacity order matters for the same
				            // reason as in Clone.
				            this.descs_.Clear(); 
				            TList _list54 = iprot.ReadListBegin();
				            this.descs_.Capacity = _list54.Count;
				            for( int _i55 = 0; _i55 < _list54.Count; ++_i55)
				            {
					            string _elem56 = "";
					            _elem56 = iprot.ReadString();
					            this.descs_.Add(_elem56);
				            }
				            iprot.ReadListEnd();
			            }
		            } 
		            else 
		            { 
			            TProtocolUtil.Skip(iprot, field.Type);
		            }
                    break;
                // IDs jump from 5 to 10 and later to 21, 30, 40, 50, 60, 70, 101 and 112. Any
                // field arriving with an ID in a gap falls through to the default skip.
                case 10:
                    if (field.Type == TType.I16) {
                        this.delta_power_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 11:
                    if (field.Type == TType.I16) {
                        this.delta_energy_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 21:
                    if (field.Type == TType.I16) {
                        this.delta_equip_enhance_level_min_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 22:
                    if (field.Type == TType.I16) {
                        this.delta_equip_enhance_level_max_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 30:
                    if (field.Type == TType.I16) {
                        this.delta_mission_reset_times_normal_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 31:
                    if (field.Type == TType.I16) {
                        this.delta_mission_reset_times_elite_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 32:
                    if (field.Type == TType.I16) {
                        this.delta_mission_reset_times_boss_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 33:
                    if (field.Type == TType.I16) {
                        this.delta_activity_reset_times_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 40:
                    if (field.Type == TType.Double) {
                        this.mission_silver_rate_normal_ = iprot.ReadDouble();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 41:
                    if (field.Type == TType.Double) {
                        this.mission_silver_rate_elite_ = iprot.ReadDouble();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 42:
                    if (field.Type == TType.Double) {
                        this.mission_silver_rate_boss_ = iprot.ReadDouble();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 43:
                    if (field.Type == TType.I16) {
                        this.delta_silver_exchange_times_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 50:
                    if (field.Type == TType.I16) {
                        this.delta_servant_trade_val_min_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 51:
                    if (field.Type == TType.I16) {
                        this.delta_servant_trade_val_max_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 60:
                    if (field.Type == TType.Map) 
		            {               
			            {
				            // Each map entry is read as an I32 key followed by an I16 value, the
				            // same order Write emits them. Reading them in a different order or
				            // with different widths would misalign every later byte of the struct.
				            this.delta_items_use_count_.Clear(); 
				            TMap _map56 = iprot.ReadMapBegin();
				            this.delta_items_use_count_.Reset(_map56.Count);
				            for( int _i57 = 0; _i57 < _map56.Count; ++_i57)
				            {
					            int _key58 = 0;
					            short _val59 = 0;
					            _key58 = iprot.ReadI32();
					            _val59 = iprot.ReadI16();
					            this.delta_items_use_count_[_key58] = _val59;
				            }
				            iprot.ReadMapEnd();
			            }
		            } 
		            else 
		            { 
			            TProtocolUtil.Skip(iprot, field.Type);
		            }
                    break;
                case 70:
                    if (field.Type == TType.Double) {
                        this.task_silver_rate_ = iprot.ReadDouble();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 71:
                    if (field.Type == TType.I16) {
                        this.hiring_space_count_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                // ID 101 is read as Double, and 112 and 113 as I16. These types must stay in step
                // with the ones Write declares for the same IDs, or the values are silently
                // skipped.
                case 101:
                    if (field.Type == TType.Double) {
                        this.rate_hegemony_servant_exp_ = iprot.ReadDouble();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 112:
                    if (field.Type == TType.I16) {
                        this.mission_respawn_count_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 113:
                    if (field.Type == TType.I16) {
                        this.tower_respawn_count_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                default: 
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            // ReadFieldEnd runs after every field, whether it was stored or skipped, keeping the
            // protocol balanced before the next header is read.
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes fields in ascending ID order with a single reused TField, whose Name, Type and ID are
    /// reset before each WriteFieldBegin. Scalars are always written. event_str_, descs_ and
    /// delta_items_use_count_ are written only when non-null, and a reader then keeps its own value
    /// for any that are omitted.
    /// </summary>
    public virtual void Write(TProtocol oprot) {
        TStruct struc = new TStruct("VipLevelUpCfgData");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "need_exp_";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(this.need_exp_);
        oprot.WriteFieldEnd();
        // A null event_str_ leaves out field 2 entirely instead of writing an empty string.
        if(this.event_str_ != null)
        {
            field.Name = "event_str_";
            field.Type = TType.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(this.event_str_);
            oprot.WriteFieldEnd();
        }
        field.Name = "gift_item_id_";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(this.gift_item_id_);
        oprot.WriteFieldEnd();
        field.Name = "gift_gold_cost_";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(this.gift_gold_cost_);
        oprot.WriteFieldEnd();
        if(this.descs_ != null)
        {
            field.Name = "descs_";
            field.Type = TType.List;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            {
                // The list header carries element type String and the element count, which the
                // reader uses to size descs_ and to bound its loop.
                oprot.WriteListBegin(new TList(TType.String, this.descs_.Count));
                foreach (string _iter60 in this.descs_)
                {
                    oprot.WriteString(_iter60);
                }
                oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
        }
        field.Name = "delta_power_";
        field.Type = TType.I16;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(this.delta_power_);
        oprot.WriteFieldEnd();
        field.Name = "delta_energy_";
        field.Type = TType.I16;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(this.delta_energy_);
        oprot.WriteFieldEnd();
        field.Name = "delta_equip_enhance_level_min_";
        field.Type = TType.I16;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(this.delta_equip_enhance_level_min_);
        oprot.WriteFieldEnd();
        field.Name = "delta_equip_enhance_level_max_";
        field.Type = TType.I16;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(this.delta_equip_enhance_level_max_);
        oprot.WriteFieldEnd();
        field.Name = "delta_mission_reset_times_normal_";
        field.Type = TType.I16;
        field.ID = 30;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(this.delta_mission_reset_times_normal_);
        oprot.WriteFieldEnd();
        field.Name = "delta_mission_reset_times_elite_";
        field.Type = TType.I16;
        field.ID = 31;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(this.delta_mission_reset_times_elite_);
        oprot.WriteFieldEnd();
        field.Name = "delta_mission_reset_times_boss_";
        field.Type = TType.I16;
        field.ID = 32;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(this.delta_mission_reset_times_boss_);
        oprot.WriteFieldEnd();
        field.Name = "delta_activity_reset_times_";
        field.Type = TType.I16;
        field.ID = 33;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(this.delta_activity_reset_times_);
        oprot.WriteFieldEnd();
        field.Name = "mission_silver_rate_normal_";
        field.Type = TType.Double;
        field.ID = 40;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(this.mission_silver_rate_normal_);
        oprot.WriteFieldEnd();
        field.Name = "mission_silver_rate_elite_";
        field.Type = TType.Double;
        field.ID = 41;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(this.mission_silver_rate_elite_);
        oprot.WriteFieldEnd();
        field.Name = "mission_silver_rate_boss_";
        field.Type = TType.Double;
        field.ID = 42;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(this.mission_silver_rate_boss_);
        oprot.WriteFieldEnd();
        field.Name = "delta_silver_exchange_times_";
        field.Type = TType.I16;
        field.ID = 43;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(this.delta_silver_exchange_times_);
        oprot.WriteFieldEnd();
        field.Name = "delta_servant_trade_val_min_";
        field.Type = TType.I16;
        field.ID = 50;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(this.delta_servant_trade_val_min_);
        oprot.WriteFieldEnd();
        field.Name = "delta_servant_trade_val_max_";
        field.Type = TType.I16;
        field.ID = 51;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(this.delta_servant_trade_val_max_);
        oprot.WriteFieldEnd();
        if(this.delta_items_use_count_ != null)
        {
            field.Name = "delta_items_use_count_";
            field.Type = TType.Map;
            field.ID = 60;
            oprot.WriteFieldBegin(field);
            {
                // The header declares I32 keys and I16 values along with the entry count; the
                // casts below match those declared types exactly.
                oprot.WriteMapBegin(new TMap(TType.I32, TType.I16, this.delta_items_use_count_.Count));
                foreach (KeyValuePair<int, short> _iter61 in this.delta_items_use_count_)
                {
                    oprot.WriteI32((int)(_iter61.Key));
                    oprot.WriteI16((short)(_iter61.Value));
                }
                oprot.WriteMapEnd();
            }
            oprot.WriteFieldEnd();
        }
        field.Name = "task_silver_rate_";
        field.Type = TType.Double;
        field.ID = 70;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(this.task_silver_rate_);
        oprot.WriteFieldEnd();
        field.Name = "hiring_space_count_";
        field.Type = TType.I16;
        field.ID = 71;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(this.hiring_space_count_);
        oprot.WriteFieldEnd();
        field.Name = "rate_hegemony_servant_exp_";
        field.Type = TType.Double;
        field.ID = 101;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(this.rate_hegemony_servant_exp_);
        oprot.WriteFieldEnd();
        field.Name = "mission_respawn_count_";
        field.Type = TType.I16;
        field.ID = 112;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(this.mission_respawn_count_);
        oprot.WriteFieldEnd();
        field.Name = "tower_respawn_count_";
        field.Type = TType.I16;
        field.ID = 113;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(this.tower_respawn_count_);
        oprot.WriteFieldEnd();
        // WriteFieldStop marks the end of the fields and is what ends the reader's loop in Read.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    /// <summary>
    /// Builds a one-line dump of each field as name: value, separated by commas. descs_ is appended
    /// through List&lt;string&gt;.ToString, which yields the type name rather than the elements.
    /// The map is appended through its own ToString.
    /// </summary>
    public override string ToString() {
    	System.Text.StringBuilder __sb = new System.Text.StringBuilder("VipLevelUpCfgData(");
        __sb.Append("need_exp_: ");
        __sb.Append(this.need_exp_);

        __sb.Append(",event_str_: ");
        __sb.Append(this.event_str_);
        __sb.Append(",gift_item_id_: ");
        __sb.Append(this.gift_item_id_);
        __sb.Append(",gift_gold_cost_: ");
        __sb.Append(this.gift_gold_cost_);
        __sb.Append(",descs_: ");
        __sb.Append(this.descs_);
        __sb.Append(",delta_power_: ");
        __sb.Append(this.delta_power_);
        __sb.Append(",delta_energy_: ");
        __sb.Append(this.delta_energy_);
        __sb.Append(",delta_equip_enhance_level_min_: ");
        __sb.Append(this.delta_equip_enhance_level_min_);
        __sb.Append(",delta_equip_enhance_level_max_: ");
        __sb.Append(this.delta_equip_enhance_level_max_);
        __sb.Append(",delta_mission_reset_times_normal_: ");
        __sb.Append(this.delta_mission_reset_times_normal_);
        __sb.Append(",delta_mission_reset_times_elite_: ");
        __sb.Append(this.delta_mission_reset_times_elite_);
        __sb.Append(",delta_mission_reset_times_boss_: ");
        __sb.Append(this.delta_mission_reset_times_boss_);
        __sb.Append(",delta_activity_reset_times_: ");
        __sb.Append(this.delta_activity_reset_times_);
        __sb.Append(",mission_silver_rate_normal_: ");
        __sb.Append(this.mission_silver_rate_normal_);
        __sb.Append(",mission_silver_rate_elite_: ");
        __sb.Append(this.mission_silver_rate_elite_);
        __sb.Append(",mission_silver_rate_boss_: ");
        __sb.Append(this.mission_silver_rate_boss_);
        __sb.Append(",delta_silver_exchange_times_: ");
        __sb.Append(this.delta_silver_exchange_times_);
        __sb.Append(",delta_servant_trade_val_min_: ");
        __sb.Append(this.delta_servant_trade_val_min_);
        __sb.Append(",delta_servant_trade_val_max_: ");
        __sb.Append(this.delta_servant_trade_val_max_);
        __sb.Append(",delta_items_use_count_: ");
        __sb.Append(this.delta_items_use_count_);
        __sb.Append(",task_silver_rate_: ");
        __sb.Append(this.task_silver_rate_);
        __sb.Append(",hiring_space_count_: ");
        __sb.Append(this.hiring_space_count_);
        __sb.Append(",rate_hegemony_servant_exp_: ");
        __sb.Append(this.rate_hegemony_servant_exp_);
        __sb.Append(",mission_respawn_count_: ");
        __sb.Append(this.mission_respawn_count_);
        __sb.Append(",tower_respawn_count_: ");
        __sb.Append(this.tower_respawn_count_);
        __sb.Append(")");
        return __sb.ToString();
    }

}

/// <summary>
/// A table of VipLevelUpCfgData records keyed by a short, exchanged as field 1, an I16-to-struct
/// map.
/// </summary>
public class VipLevelUpCfg : TBase
{
    public CoreSystem.Basis.Map<short, VipLevelUpCfgData> data_;

    public VipLevelUpCfg() {
        this.data_ = new CoreSystem.Basis.Map<short, VipLevelUpCfgData>(0);
    }

    public VipLevelUpCfg(VipLevelUpCfg src) : this()
    {
        this.Clone(src);
    }

    /// <summary>
    /// Creates a new VipLevelUpCfgData for each entry and clones into it, so this table shares no
    /// record instances with src. The null preconditions of VipLevelUpCfgData.Clone apply to every
    /// value.
    /// </summary>
    public void Clone(VipLevelUpCfg src)
    {
        this.data_.Reset(src.data_.Count);
        foreach(KeyValuePair<short, VipLevelUpCfgData> pair in src.data_)
        {
            short key = 0;
            VipLevelUpCfgData val = new VipLevelUpCfgData();

            key = pair.Key;
            val.Clone(pair.Value);

            this.data_[key] = val;
        }
    }

    /// <summary>
    /// Works like the record reader but has a single known field: ID 1 arriving as a Map fills
    /// data_, and anything else is skipped.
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
                    if (field.Type == TType.Map) 
		            {               
			            {
				            // Cleared first so a repeated Read replaces entries rather than
				            // merging them. Each value is a new record that reads its whole nested
				            // struct, including its own Stop marker, before the next key is read.
				            // Example: a header count of 2 reads key, record, key, record, then
				            // the map end.
				            this.data_.Clear(); 
				            TMap _map62 = iprot.ReadMapBegin();
				            this.data_.Reset(_map62.Count);
				            for( int _i63 = 0; _i63 < _map62.Count; ++_i63)
				            {
					            short _key64 = 0;
					            VipLevelUpCfgData _val65 = new VipLevelUpCfgData();
					            _key64 = iprot.ReadI16();
					            _val65.Read(iprot);
					            this.data_[_key64] = _val65;
				            }
				            iprot.ReadMapEnd();
			            }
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

    public virtual void Write(TProtocol oprot) {
        TStruct struc = new TStruct("VipLevelUpCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();

        // A null data_ leaves out field 1. Otherwise each record writes itself right after its I16
        // key, the order that Read expects.
        if(this.data_ != null)
        {
            field.Name = "data_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            {
                oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, this.data_.Count));
                foreach (KeyValuePair<short, VipLevelUpCfgData> _iter67 in this.data_)
                {
                    oprot.WriteI16((short)(_iter67.Key));
                    _iter67.Value.Write(oprot);
                }
                oprot.WriteMapEnd();
            }
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    /// <summary>
    /// Appends data_ through the map's own ToString, so the output depends on how that type renders
    /// its entries.
    /// </summary>
    public override string ToString() {
    	System.Text.StringBuilder __sb = new System.Text.StringBuilder("VipLevelUpCfg(");
        __sb.Append("data_: ");
        __sb.Append(this.data_);
        __sb.Append(")");
        return __sb.ToString();
    }

}
