/*
 * Holds a servant's state on top of the creature data it inherits, and converts that state to and
 * from Thrift protocol streams. Read and Write each handle the inherited part first, through the
 * base class, and then a separate struct of this class's own fields. A stream written by Write is
 * therefore two structs back to back and must be read in that same order. Clone copies the
 * inherited part and the scalar fields, then rebuilds the three maps with new value objects; the
 * copy constructor builds on it. ToString joins the inherited text and this class's fields into
 * one line.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

using CoreSystem.Basis;

using item_id_t = System.Int64;
using money_t = System.Int64;
using skill_id_t = System.Int32;

/// <summary>
/// 从者信息数据结构
/// </summary>
public class ServantInfo : CreatureInfo, TBase{
    /// <summary>
    /// 从者职业
    /// </summary>
    public sbyte job_ = (sbyte)0;

    /// <summary>
    /// 从者状态
    /// </summary>
    public sbyte status_ = (sbyte)0;

    /// <summary>
    /// 从者契约等级
    /// </summary>
    public sbyte gradation_ = (sbyte)0;

    /// <summary>
    /// 从者品阶
    /// </summary>
    public sbyte grade_ = (sbyte)0;

    /// <summary>
    /// 从者的主人ID
    /// </summary>
    public long owner_id_ = 0;

    /// <summary>
    /// 从者类型
    /// </summary>
    public short class_id_ = (short)0;

    /// <summary>
    /// 装备信息
    /// </summary>
    public Map<sbyte, ItemDataBase> equips_ = new Map<sbyte, ItemDataBase>(0);

    /// <summary>
    /// 技能信息
    /// </summary>
    public Map<int, LearnedSkill> learned_skills_ = new Map<int, LearnedSkill>(0);

    /// <summary>
    /// 天赋信息
    /// </summary>
    public Map<sbyte, ItemDataBase> learned_talents_ = new Map<sbyte, ItemDataBase>(0);

    /// <summary>
    /// Sets the same defaults as the field initializers: zero for every scalar and a new, empty map
    /// for equipment, skills and talents, so all three maps are non-null after construction.
    /// </summary>
    public ServantInfo() {
        job_ = (sbyte)0;
        status_ = (sbyte)0;
        gradation_ = (sbyte)0;
        grade_ = (sbyte)0;
        owner_id_ = (long)0;
        class_id_ = (short)0;
        equips_ = new Map<sbyte, ItemDataBase>(0);
        learned_skills_ = new Map<int, LearnedSkill>(0);
        learned_talents_ = new Map<sbyte, ItemDataBase>(0);
    }

    /// <summary>
    /// Runs the default constructor first so the three maps exist before Clone fills them; src must
    /// not be null, since Clone reads its fields directly.
    /// </summary>
    public ServantInfo(ServantInfo src) : this() {
        this.Clone(src);
    }

    public void Clone (ServantInfo src)
    {
        // The inherited part is copied first through the base class's Clone, then this class's own
        // fields.
        base.Clone(src);
        this.job_ = src.job_;
        this.status_ = src.status_;
        this.gradation_ = src.gradation_;
        this.grade_ = src.grade_;
        this.owner_id_ = src.owner_id_;
        this.class_id_ = src.class_id_;
        // Reset is given the source's entry count before the copy loop. Each value below is a new
        // ItemDataBase filled by its own Clone, so the two maps never share value objects.
        this.equips_.Reset(src.equips_.Count);
        
        Map<sbyte,ItemDataBase>.Enumerator equips_it___ = src.equips_.GetEnumerator();
        sbyte equips_key___;
        ItemDataBase equips_value___;
        while (equips_it___.MoveNext())
        {
            // A new value object is made on every pass; reusing one object across passes would
            // leave every key pointing at the same instance, holding only the last entry's data.
            equips_key___ = (sbyte)0;
            equips_value___ = new ItemDataBase();
        
            equips_key___ = equips_it___.Current.Key;
            equips_value___.Clone(equips_it___.Current.Value);
            this.equips_[equips_key___] = equips_value___;
        }
        // Same deep-copy pattern for skills: int keys are copied as they are, and each
        // LearnedSkill is a fresh instance cloned from the source entry.
        this.learned_skills_.Reset(src.learned_skills_.Count);
        
        Map<int,LearnedSkill>.Enumerator learned_skills_it___ = src.learned_skills_.GetEnumerator();
        int learned_skills_key___;
        LearnedSkill learned_skills_value___;
        while (learned_skills_it___.MoveNext())
        {
            learned_skills_key___ = 0;
            learned_skills_value___ = new LearnedSkill();
        
            learned_skills_key___ = learned_skills_it___.Current.Key;
            learned_skills_value___.Clone(learned_skills_it___.Current.Value);
            this.learned_skills_[learned_skills_key___] = learned_skills_value___;
        }
        // Same deep-copy pattern for talents, keyed by sbyte with fresh ItemDataBase values.
        this.learned_talents_.Reset(src.learned_talents_.Count);
        
        Map<sbyte,ItemDataBase>.Enumerator learned_talents_it___ = src.learned_talents_.GetEnumerator();
        sbyte learned_talents_key___;
        ItemDataBase learned_talents_value___;
        while (learned_talents_it___.MoveNext())
        {
            learned_talents_key___ = (sbyte)0;
            learned_talents_value___ = new ItemDataBase();
        
            learned_talents_key___ = learned_talents_it___.Current.Key;
            learned_talents_value___.Clone(learned_talents_it___.Current.Value);
            this.learned_talents_[learned_talents_key___] = learned_talents_value___;
        }
    }
    
    /// <summary>
    /// Fills this object from iprot: the base class reads the inherited struct first, then this
    /// loop reads field headers until the Stop marker. Field ids 1, 2, 8, 9, 11, 12, 13, 14 and 15
    /// map to the fields below. Any other id, or a known id with an unexpected wire type, is
    /// skipped with TProtocolUtil.Skip, and the matching field keeps the value it had before Read.
    /// </summary>
    public override void Read (TProtocol iprot)
    {

        base.Read(iprot);
        TField field;
        iprot.ReadStructBegin();
        while (true)
        {
            field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop)
            { 
                break;
            }
            switch (field.ID)
            {
                case 1:
                    // Only a Byte-typed field 1 is taken; for example, field 1 sent as I32 goes to
                    // the skip branch and job_ stays as it was.
                    if (field.Type == TType.Byte) {
                        {
                            job_ = iprot.ReadByte();
                        }
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.Byte) {
                        {
                            status_ = iprot.ReadByte();
                        }
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 8:
                    if (field.Type == TType.Byte) {
                        {
                            gradation_ = iprot.ReadByte();
                        }
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 9:
                    if (field.Type == TType.Byte) {
                        {
                            grade_ = iprot.ReadByte();
                        }
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 11:
                    // owner_id_ needs an I64 field and class_id_ below needs an I16 field; any
                    // other wire type is skipped rather than converted.
                    if (field.Type == TType.I64) {
                        {
                            owner_id_ = iprot.ReadI64();
                        }
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 12:
                    if (field.Type == TType.I16) {
                        {
                            class_id_ = iprot.ReadI16();
                        }
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 13:
                    if (field.Type == TType.Map) {
                        {
                            // The map is cleared before reading, so entries left by an earlier
                            // Read or Clone do not survive. If field 13 is absent from the stream,
                            // this branch never runs and the old entries remain. The loop runs
                            // exactly the count from the map header, reading a byte key and then a
                            // whole ItemDataBase struct for each entry.
                            equips_.Clear();
                            TMap _map17 = iprot.ReadMapBegin();
                            this.equips_.Reset(_map17.Count);
                            for ( int _i18 = 0; _i18 < _map17.Count; ++_i18)
                            {
                                sbyte _key19;
                                // A fresh ItemDataBase per entry is needed because each one is
                                // stored by reference in the map.
                                ItemDataBase _val20 = new ItemDataBase();
                                _key19 = iprot.ReadByte();
                                _val20.Read(iprot);
                                equips_[_key19] = _val20;
                            }
                            iprot.ReadMapEnd();
                        }
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 14:
                    if (field.Type == TType.Map) {
                        {
                            // Keys are read as I32 into skill_id_t, which is the same Int32 type
                            // as the map's int key; values are full LearnedSkill structs.
                            learned_skills_.Clear();
                            TMap _map21 = iprot.ReadMapBegin();
                            this.learned_skills_.Reset(_map21.Count);
                            for ( int _i22 = 0; _i22 < _map21.Count; ++_i22)
                            {
                                skill_id_t _key23;
                                LearnedSkill _val24 = new LearnedSkill();
                                _key23 = iprot.ReadI32();
                                _val24.Read(iprot);
                                learned_skills_[_key23] = _val24;
                            }
                            iprot.ReadMapEnd();
                        }
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 15:
                    if (field.Type == TType.Map) {
                        {
                            // Talents use the same layout as equipment: byte keys and ItemDataBase
                            // struct values, with the map cleared first.
                            learned_talents_.Clear();
                            TMap _map25 = iprot.ReadMapBegin();
                            this.learned_talents_.Reset(_map25.Count);
                            for ( int _i26 = 0; _i26 < _map25.Count; ++_i26)
                            {
                                sbyte _key27;
                                ItemDataBase _val28 = new ItemDataBase();
                                _key27 = iprot.ReadByte();
                                _val28.Read(iprot);
                                learned_talents_[_key27] = _val28;
                            }
                            iprot.ReadMapEnd();
                        }
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                default: 
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            // ReadFieldEnd runs after every field, whether it was taken or skipped, so the
            // protocol is positioned at the next field header.
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes the inherited struct through the base class, then this class's struct. The six scalar
    /// fields are always written, even when zero. Each map is written only when it is non-null, so
    /// a null map is absent from the stream and a reader keeps whatever that map held before.
    /// </summary>
    public override void Write(TProtocol oprot) {
        base.Write(oprot);
        TStruct struc = new TStruct("ServantInfo");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        field.Name = "job_";
        field.Type = TType.Byte;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(job_);
        oprot.WriteFieldEnd();
        field.Name = "status_";
        field.Type = TType.Byte;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(status_);
        oprot.WriteFieldEnd();
        field.Name = "gradation_";
        field.Type = TType.Byte;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(gradation_);
        oprot.WriteFieldEnd();
        field.Name = "grade_";
        field.Type = TType.Byte;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(grade_);
        oprot.WriteFieldEnd();
        field.Name = "owner_id_";
        field.Type = TType.I64;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(owner_id_);
        oprot.WriteFieldEnd();
        field.Name = "class_id_";
        field.Type = TType.I16;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(class_id_);
        oprot.WriteFieldEnd();
        if (equips_ != null) {
            field.Name = "equips_";
            field.Type = TType.Map;
            field.ID = 13;
            oprot.WriteFieldBegin(field);
            {
                // The header carries key type Byte, value type Struct and the entry count. The
                // count must match the entries written after it, because Read loops exactly that
                // many times.
                oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, equips_.Count));
                Map<sbyte,ItemDataBase>.Enumerator equips_pair___ = equips_.GetEnumerator();
                while (equips_pair___.MoveNext())
                {
                    oprot.WriteByte(equips_pair___.Current.Key);
                    {
                        KeyValuePair<sbyte, ItemDataBase> _iter26 = equips_pair___.Current;
                        _iter26.Value.Write(oprot);
                    }
                }
                oprot.WriteMapEnd();
            }
            oprot.WriteFieldEnd();
        }
        if (learned_skills_ != null) {
            field.Name = "learned_skills_";
            field.Type = TType.Map;
            field.ID = 14;
            oprot.WriteFieldBegin(field);
            {
                // Skills are written with I32 keys, matching the ReadI32 used for field 14 in
                // Read.
                oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, learned_skills_.Count));
                Map<int,LearnedSkill>.Enumerator learned_skills_pair___ = learned_skills_.GetEnumerator();
                while (learned_skills_pair___.MoveNext())
                {
                    oprot.WriteI32(learned_skills_pair___.Current.Key);
                    learned_skills_pair___.Current.Value.Write(oprot);
                }
                oprot.WriteMapEnd();
            }
            oprot.WriteFieldEnd();
        }
        if (learned_talents_ != null) {
            field.Name = "learned_talents_";
            field.Type = TType.Map;
            field.ID = 15;
            oprot.WriteFieldBegin(field);
            {
                // Talents are written with Byte keys and Struct values, the same layout Read
                // expects for field 15.
                oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, learned_talents_.Count));
                Map<sbyte,ItemDataBase>.Enumerator learned_talents_pair___ = learned_talents_.GetEnumerator();
                while (learned_talents_pair___.MoveNext())
                {
                    oprot.WriteByte(learned_talents_pair___.Current.Key);
                    learned_talents_pair___.Current.Value.Write(oprot);
                }
                oprot.WriteMapEnd();
            }
            oprot.WriteFieldEnd();
        }
        // The Stop marker ends the field loop in Read; WriteStructEnd then closes this class's
        // struct.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    /// <summary>
    /// Builds one line of text: the base class's text follows "ServantInfo(" with no separator,
    /// then each field as name and value. The maps are appended through their own ToString.
    /// </summary>
    public override string ToString() {
        StringBuilder __sb = new StringBuilder("ServantInfo(");
        __sb.Append(base.ToString());
        __sb.Append("job_: ");
        __sb.Append(job_);
        __sb.Append(",status_: ");
        __sb.Append(status_);
        __sb.Append(",gradation_: ");
        __sb.Append(gradation_);
        __sb.Append(",grade_: ");
        __sb.Append(grade_);
        __sb.Append(",owner_id_: ");
        __sb.Append(owner_id_);
        __sb.Append(",class_id_: ");
        __sb.Append(class_id_);
        __sb.Append(",equips_: ");
        __sb.Append(equips_);
        __sb.Append(",learned_skills_: ");
        __sb.Append(learned_skills_);
        __sb.Append(",learned_talents_: ");
        __sb.Append(learned_talents_);
        __sb.Append(")");
        return __sb.ToString();
    }
}
