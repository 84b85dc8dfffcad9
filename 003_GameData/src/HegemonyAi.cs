/*
 * Defines Thrift-serializable records: a list of names, an AI config built from short-keyed pools
 * and a two-level match table, one servant's stats with skills and talents, a timed practice slot,
 * and a camp that maps slot keys to practice slots. Every type has the same four parts: a copy
 * constructor that hands off to Clone for a deep copy, Read that walks fields until the Stop
 * marker and dispatches on field ID and wire type, Write that emits the same IDs, and ToString for
 * logs. Nested records are handled by calling the child's own Clone, Read or Write, so
 * HegemonyAiCfg and BaseCamp drive the smaller records they hold. Read and Write must agree on
 * every ID and wire type; on a mismatch the reader skips the value and the member keeps its
 * previous content.
 */
using System.Text;
using System.Collections.Generic;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;
using GameData;

using HegemonyAiNamePool_KEY = System.Int32;
using HegemonyAiCfg_KEY = System.Int32;
using ServantGuardData_KEY = System.Int32;
using PracticePos_KEY = System.Int32;
using BaseCamp_KEY = System.Int32;
/// <summary>
/// Holds a plain list of strings carried as Thrift field 1; HegemonyAiCfg embeds one as its
/// name_pool_ field and reads, writes and clones it through the methods below.
/// </summary>
public class HegemonyAiNamePool : TBase {
    /// <summary>
    /// Starts empty rather than null, so Write emits field 1 unless a caller sets this to null;
    /// Read and Clone reuse this list object instead of replacing it.
    /// </summary>
    public List<string> name_ = new List<string>();
    public HegemonyAiNamePool() {
    }
    /// <summary>
    /// Field initializers run before this body, so Clone fills a fresh empty list.
    /// </summary>
    public HegemonyAiNamePool(HegemonyAiNamePool src) {
        Clone(src);
    }
    /// <summary>
    /// Deep copy done in place: the existing list is emptied and refilled, so anything else holding
    /// this list object sees the new names. The source and its list must be non-null.
    /// </summary>
    public void Clone(HegemonyAiNamePool src) {
        name_.Clear();
        // Presizing to the source count avoids regrowth while adding; after Clear the count is
        // zero, so any non-negative capacity is accepted.
        name_.Capacity = src.name_.Count;
        for(int _i0 = 0; _i0 < src.name_.Count; ++_i0) {
            string _value_i0 = default(string);
            // String.Copy makes a distinct string instance with the same text; a null entry in the
            // source makes it throw ArgumentNullException, so the source list must hold no nulls.
            _value_i0 = System.String.Copy(src.name_[_i0]);
            name_.Add(_value_i0);
        }
    }
    /// <summary>
    /// Loops over fields until the Stop marker, fills name_ from field 1 when its wire type is
    /// List, and skips every other field, so a stream carrying extra fields still reads.
    /// </summary>
    public virtual void Read(TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true) {
            TField field = iprot.ReadFieldBegin();
            // The Stop marker ends this struct; without the break the loop would go on reading the
            // bytes that follow it as field headers.
            if (field.Type == TType.Stop) { 
                break;
            }
            switch (field.ID) {
                case 1: {
                    if (field.Type == TType.List) {
                        {
                            // Old names are dropped only once a well-typed field 1 arrives; if the
                            // stream lacks the field, or sends it with another type, the previous
                            // list stays. Entries are appended in wire order, so duplicates are
                            // kept.
                            name_.Clear();
                            TList _list0_ = iprot.ReadListBegin();
                            // A negative count from a malformed stream makes the Capacity setter
                            // throw ArgumentOutOfRangeException before any element is read.
                            name_.Capacity = _list0_.Count;
                            for(int _i0 = 0; _i0 < _list0_.Count; ++_i0) {
                                string _value_i0 = default(string);
                                _value_i0 = iprot.ReadString();
                                name_.Add(_value_i0);
                            }
                            iprot.ReadListEnd();
                        }
                    } else { 
                        // Skip consumes the whole value of the unexpected type, so the next
                        // ReadFieldBegin starts on a field boundary.
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                default: 
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            // ReadFieldEnd follows every field, skipped ones included, to keep the protocol's
            // state balanced.
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }
    /// <summary>
    /// Writes the list as field 1 with String elements, then the Stop marker; a null list writes no
    /// field 1, and a reader then leaves its own list untouched.
    /// </summary>
    public virtual void Write(TProtocol oprot) {
        TStruct _struct_ = new TStruct("HegemonyAiNamePool");
        oprot.WriteStructBegin(_struct_);
        TField _field_ = new TField();
        if (name_ != null) {
            _field_.Name = "name_";
            _field_.Type = TType.List;
            _field_.ID = 1;
            oprot.WriteFieldBegin(_field_);
            {
                // The element count goes into the header ahead of the items, so the list must not
                // change during this loop; e.g. three names write the header (String, 3) followed
                // by three strings.
                oprot.WriteListBegin(new TList(TType.String, name_.Count));
                foreach (string _iter6_ in name_) {
                    oprot.WriteString(_iter6_);
                }
                oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
    public override string ToString() {
        StringBuilder __sb = new StringBuilder("HegemonyAiNamePool(");
        __sb.Append("name_: ");
        __sb.Append(name_);
        __sb.Append(")");
        return __sb.ToString();
    }
}
/// <summary>
/// Config root: a two-level match table, three short-keyed pools, the name pool and two shorts,
/// carried as Thrift fields 22 to 26, 28 and 29.
/// </summary>
public class HegemonyAiCfg : TBase {
    /// <summary>
    /// The outer short key selects an inner map, and the inner short key selects one
    /// HegemonyMatchAiData.
    /// </summary>
    public Map<System.Int16, Map<System.Int16, HegemonyMatchAiData>> hegemony_ai_data_ = new Map<System.Int16, Map<System.Int16, HegemonyMatchAiData>>(0);
    public Map<System.Int16, HegemonyAiAttrPool> attr_pool_ = new Map<System.Int16, HegemonyAiAttrPool>(0);
    public Map<System.Int16, HegemonyAiResourcePool> resource_pool_ = new Map<System.Int16, HegemonyAiResourcePool>(0);
    public Map<System.Int16, HegemonyAiServantPool> servant_pool_ = new Map<System.Int16, HegemonyAiServantPool>(0);
    /// <summary>
    /// Non-null by default; Clone and Read write into this existing object rather than replacing
    /// it, so it must stay non-null for those calls.
    /// </summary>
    public HegemonyAiNamePool name_pool_ = new HegemonyAiNamePool();
    /// <summary>
    /// Plain shorts that Write always emits; 0 is both the default and what remains if Read never
    /// sees fields 28 or 29.
    /// </summary>
    public System.Int16 upper_ai_level_ = 0;
    public System.Int16 upper_ai_level_count_ = 0;
    public HegemonyAiCfg() {
    }
    public HegemonyAiCfg(HegemonyAiCfg src) {
        Clone(src);
    }
    /// <summary>
    /// Each map gets Reset with the source count, and every source entry is then assigned by key
    /// with a newly created value cloned from the source's, so no value object is shared between
    /// the two configs. The source, its maps and their values must be non-null.
    /// </summary>
    public void Clone(HegemonyAiCfg src) {
        hegemony_ai_data_.Reset(src.hegemony_ai_data_.Count);
        foreach(var item in src.hegemony_ai_data_) {
            System.Int16 _key_item = default(System.Int16);
            // A new inner map per outer key keeps the copy's inner maps independent of the
            // source's, and each inner value is copied through HegemonyMatchAiData.Clone.
            Map<System.Int16, HegemonyMatchAiData> _value_item = new Map<System.Int16, HegemonyMatchAiData>(0);
            _key_item = item.Key;
            _value_item.Reset(item.Value.Count);
            foreach(var _item1 in item.Value) {
                System.Int16 _key__item1 = default(System.Int16);
                HegemonyMatchAiData _value__item1 = new HegemonyMatchAiData();
                _key__item1 = _item1.Key;
                _value__item1.Clone(_item1.Value);
                _value_item[_key__item1] =  _value__item1;
            }
            hegemony_ai_data_[_key_item] = _value_item;
        }
        attr_pool_.Reset(src.attr_pool_.Count);
        foreach(var item in src.attr_pool_) {
            System.Int16 _key_item = default(System.Int16);
            HegemonyAiAttrPool _value_item = new HegemonyAiAttrPool();
            _key_item = item.Key;
            _value_item.Clone(item.Value);
            attr_pool_[_key_item] = _value_item;
        }
        resource_pool_.Reset(src.resource_pool_.Count);
        foreach(var item in src.resource_pool_) {
            System.Int16 _key_item = default(System.Int16);
            HegemonyAiResourcePool _value_item = new HegemonyAiResourcePool();
            _key_item = item.Key;
            _value_item.Clone(item.Value);
            resource_pool_[_key_item] = _value_item;
        }
        servant_pool_.Reset(src.servant_pool_.Count);
        foreach(var item in src.servant_pool_) {
            System.Int16 _key_item = default(System.Int16);
            HegemonyAiServantPool _value_item = new HegemonyAiServantPool();
            _key_item = item.Key;
            _value_item.Clone(item.Value);
            servant_pool_[_key_item] = _value_item;
        }
        // The name pool is cloned in place, unlike the map values, which are new objects.
        name_pool_.Clone(src.name_pool_);
        upper_ai_level_ = src.upper_ai_level_;
        upper_ai_level_count_ = src.upper_ai_level_count_;
    }
    /// <summary>
    /// Dispatches on field IDs 22 to 26, 28 and 29; each collection is cleared and refilled only
    /// when its wire type matches, and any unknown ID or wrong type is skipped, leaving that member
    /// as it was.
    /// </summary>
    public virtual void Read(TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true) {
            TField field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop) { 
                break;
            }
            switch (field.ID) {
                case 22: {
                    if (field.Type == TType.Map) {
                        {
                            // For each outer entry the reader takes a short key, then a whole
                            // inner map header and its (short key, struct) pairs, before moving to
                            // the next outer key; this order must mirror Write.
                            hegemony_ai_data_.Clear();
                            TMap _map7_ = iprot.ReadMapBegin();
                            hegemony_ai_data_.Reset(_map7_.Count);
                            for(int _i8 = 0; _i8 < _map7_.Count; ++_i8) {
                                System.Int16 _key9 = default(System.Int16);
                                Map<System.Int16, HegemonyMatchAiData> _val10 = new Map<System.Int16, HegemonyMatchAiData>(0);
                                _key9 = iprot.ReadI16();
                                _val10.Clear();
                                {
                                    TMap _map11_ = iprot.ReadMapBegin();
                                    _val10.Reset(_map11_.Count);
                                    for(int _i12 = 0; _i12 < _map11_.Count; ++_i12) {
                                        System.Int16 _key13 = default(System.Int16);
                                        // Each value is a fresh object filled by its own Read, so
                                        // entries read earlier are not overwritten through a
                                        // shared instance.
                                        HegemonyMatchAiData _val14 = new HegemonyMatchAiData();
                                        _key13 = iprot.ReadI16();
                                        _val14.Read(iprot);
                                        _val10[_key13] =  _val14;
                                    }
                                    iprot.ReadMapEnd();
                                }
                                hegemony_ai_data_[_key9] =  _val10;
                            }
                            iprot.ReadMapEnd();
                        }
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 23: {
                    if (field.Type == TType.Map) {
                        {
                            attr_pool_.Clear();
                            TMap _map15_ = iprot.ReadMapBegin();
                            attr_pool_.Reset(_map15_.Count);
                            for(int _i16 = 0; _i16 < _map15_.Count; ++_i16) {
                                System.Int16 _key17 = default(System.Int16);
                                HegemonyAiAttrPool _val18 = new HegemonyAiAttrPool();
                                _key17 = iprot.ReadI16();
                                _val18.Read(iprot);
                                attr_pool_[_key17] =  _val18;
                            }
                            iprot.ReadMapEnd();
                        }
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 24: {
                    if (field.Type == TType.Map) {
                        {
                            resource_pool_.Clear();
                            TMap _map19_ = iprot.ReadMapBegin();
                            resource_pool_.Reset(_map19_.Count);
                            for(int _i20 = 0; _i20 < _map19_.Count; ++_i20) {
                                System.Int16 _key21 = default(System.Int16);
                                HegemonyAiResourcePool _val22 = new HegemonyAiResourcePool();
                                _key21 = iprot.ReadI16();
                                _val22.Read(iprot);
                                resource_pool_[_key21] =  _val22;
                            }
                            iprot.ReadMapEnd();
                        }
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 25: {
                    if (field.Type == TType.Map) {
                        {
                            servant_pool_.Clear();
                            TMap _map23_ = iprot.ReadMapBegin();
                            servant_pool_.Reset(_map23_.Count);
                            for(int _i24 = 0; _i24 < _map23_.Count; ++_i24) {
                                System.Int16 _key25 = default(System.Int16);
                                HegemonyAiServantPool _val26 = new HegemonyAiServantPool();
                                _key25 = iprot.ReadI16();
                                _val26.Read(iprot);
                                servant_pool_[_key25] =  _val26;
                            }
                            iprot.ReadMapEnd();
                        }
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 26: {
                    if (field.Type == TType.Struct) {
                        // Reads into the existing name pool, so its old names survive if the
                        // nested struct lacks its field 1.
                        name_pool_.Read(iprot);
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 28: {
                    // The level must arrive as I16; any other type under ID 28 is skipped and the
                    // member keeps its old value.
                    if (field.Type == TType.I16) {
                        upper_ai_level_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 29: {
                    if (field.Type == TType.I16) {
                        upper_ai_level_count_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                default: 
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }
    /// <summary>
    /// Emits each non-null map or struct field, then the two shorts unconditionally, then Stop. One
    /// TField object is reused, and Name, Type and ID are all overwritten before each
    /// WriteFieldBegin, so every field block must set all three.
    /// </summary>
    public virtual void Write(TProtocol oprot) {
        TStruct _struct_ = new TStruct("HegemonyAiCfg");
        oprot.WriteStructBegin(_struct_);
        TField _field_ = new TField();
        if (hegemony_ai_data_ != null) {
            _field_.Name = "hegemony_ai_data_";
            _field_.Type = TType.Map;
            _field_.ID = 22;
            oprot.WriteFieldBegin(_field_);
            {
                // Worked layout: two outer keys each holding three entries write the header (I16,
                // Map, 2), then for each outer key its short, an inner header (I16, Struct, 3),
                // three short/struct pairs and an inner map end, and finally the outer map end.
                oprot.WriteMapBegin(new TMap(TType.I16, TType.Map, hegemony_ai_data_.Count));
                // Values are fetched by indexing with each key, and each map's Count is written
                // before its entries, so neither level may change while this runs.
                foreach (System.Int16 _iter27_ in hegemony_ai_data_.Keys) {
                    oprot.WriteI16(_iter27_);
                    {
                        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, hegemony_ai_data_[_iter27_].Count));
                        foreach (System.Int16 _iter28_ in hegemony_ai_data_[_iter27_].Keys) {
                            oprot.WriteI16(_iter28_);
                            hegemony_ai_data_[_iter27_][_iter28_].Write(oprot);
                        }
                        oprot.WriteMapEnd();
                    }
                }
                oprot.WriteMapEnd();
            }
            oprot.WriteFieldEnd();
        }
        if (attr_pool_ != null) {
            _field_.Name = "attr_pool_";
            _field_.Type = TType.Map;
            _field_.ID = 23;
            oprot.WriteFieldBegin(_field_);
            {
                oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, attr_pool_.Count));
                foreach (System.Int16 _iter29_ in attr_pool_.Keys) {
                    oprot.WriteI16(_iter29_);
                    attr_pool_[_iter29_].Write(oprot);
                }
                oprot.WriteMapEnd();
            }
            oprot.WriteFieldEnd();
        }
        if (resource_pool_ != null) {
            _field_.Name = "resource_pool_";
            _field_.Type = TType.Map;
            _field_.ID = 24;
            oprot.WriteFieldBegin(_field_);
            {
                oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, resource_pool_.Count));
                foreach (System.Int16 _iter30_ in resource_pool_.Keys) {
                    oprot.WriteI16(_iter30_);
                    resource_pool_[_iter30_].Write(oprot);
                }
                oprot.WriteMapEnd();
            }
            oprot.WriteFieldEnd();
        }
        if (servant_pool_ != null) {
            _field_.Name = "servant_pool_";
            _field_.Type = TType.Map;
            _field_.ID = 25;
            oprot.WriteFieldBegin(_field_);
            {
                oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, servant_pool_.Count));
                foreach (System.Int16 _iter31_ in servant_pool_.Keys) {
                    oprot.WriteI16(_iter31_);
                    servant_pool_[_iter31_].Write(oprot);
                }
                oprot.WriteMapEnd();
            }
            oprot.WriteFieldEnd();
        }
        if (name_pool_ != null) {
            _field_.Name = "name_pool_";
            _field_.Type = TType.Struct;
            _field_.ID = 26;
            oprot.WriteFieldBegin(_field_);
            name_pool_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        // Shorts have no null state, so these two fields are written every time, even when 0.
        _field_.Name = "upper_ai_level_";
        _field_.Type = TType.I16;
        _field_.ID = 28;
        oprot.WriteFieldBegin(_field_);
        oprot.WriteI16(upper_ai_level_);
        oprot.WriteFieldEnd();
        _field_.Name = "upper_ai_level_count_";
        _field_.Type = TType.I16;
        _field_.ID = 29;
        oprot.WriteFieldBegin(_field_);
        oprot.WriteI16(upper_ai_level_count_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
    /// <summary>
    /// Builds a one-line summary for logs; the maps are appended through their own ToString, while
    /// the name pool is guarded and shown as &lt;null&gt; when missing.
    /// </summary>
    public override string ToString() {
        StringBuilder __sb = new StringBuilder("HegemonyAiCfg(");
        __sb.Append("hegemony_ai_data_: ");
        __sb.Append(hegemony_ai_data_);
        __sb.Append(",attr_pool_: ");
        __sb.Append(attr_pool_);
        __sb.Append(",resource_pool_: ");
        __sb.Append(resource_pool_);
        __sb.Append(",servant_pool_: ");
        __sb.Append(servant_pool_);
        __sb.Append(",name_pool_: ");
        __sb.Append(name_pool_ == null ? "<null>" : name_pool_.ToString());
        __sb.Append(",upper_ai_level_: ");
        __sb.Append(upper_ai_level_);
        __sb.Append(",upper_ai_level_count_: ");
        __sb.Append(upper_ai_level_count_);
        __sb.Append(")");
        return __sb.ToString();
    }
}
/// <summary>
/// Snapshot of one servant: id, class, status and level as primitives (fields 1 to 4), attribute
/// values keyed by sbyte (field 20), learned skills keyed by int (field 216) and talents (field
/// 221).
/// </summary>
public class ServantGuardData : TBase {
    public System.Int64 guid_ = 0L;
    public System.Int16 classid_ = 0;
    public sbyte status_ = 0;
    public System.Int16 level_ = 0;
    /// <summary>
    /// Both key and value are value types, so copying entries needs no nested Clone.
    /// </summary>
    public Map<sbyte, System.Int32> attr_ = new Map<sbyte, System.Int32>(0);
    public Map<System.Int32, LearnedSkill> learned_skills_ = new Map<System.Int32, LearnedSkill>(0);
    /// <summary>
    /// Non-null default that Clone and Read fill in place.
    /// </summary>
    public LearnedTalentData talents_ = new LearnedTalentData();
    public ServantGuardData() {
    }
    public ServantGuardData(ServantGuardData src) {
        Clone(src);
    }
    /// <summary>
    /// Copies the four primitives, then refills attr_ entry by entry, refills learned_skills_ with
    /// new LearnedSkill objects cloned from the source, and clones talents_ in place; the source's
    /// maps and talents must be non-null.
    /// </summary>
    public void Clone(ServantGuardData src) {
        guid_ = src.guid_;
        classid_ = src.classid_;
        status_ = src.status_;
        level_ = src.level_;
        attr_.Reset(src.attr_.Count);
        foreach(var item in src.attr_) {
            sbyte _key_item = default(sbyte);
            System.Int32 _value_item = default(System.Int32);
            _key_item = item.Key;
            _value_item = item.Value;
            attr_[_key_item] = _value_item;
        }
        learned_skills_.Reset(src.learned_skills_.Count);
        foreach(var item in src.learned_skills_) {
            System.Int32 _key_item = default(System.Int32);
            LearnedSkill _value_item = new LearnedSkill();
            _key_item = item.Key;
            _value_item.Clone(item.Value);
            learned_skills_[_key_item] = _value_item;
        }
        talents_.Clone(src.talents_);
    }
    /// <summary>
    /// Each ID is matched with its expected wire type: I64 for 1, I16 for 2 and 4, Byte for 3, Map
    /// for 20 and 216, Struct for 221. Anything else is skipped, so a field sent with another type
    /// keeps this object's prior value.
    /// </summary>
    public virtual void Read(TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true) {
            TField field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop) { 
                break;
            }
            switch (field.ID) {
                case 1: {
                    if (field.Type == TType.I64) {
                        guid_ = iprot.ReadI64();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 2: {
                    if (field.Type == TType.I16) {
                        classid_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 3: {
                    if (field.Type == TType.Byte) {
                        // The protocol reads a Thrift byte as a signed sbyte, which matches
                        // status_ with no conversion.
                        status_ = iprot.ReadByte();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 4: {
                    if (field.Type == TType.I16) {
                        level_ = iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 20: {
                    if (field.Type == TType.Map) {
                        {
                            attr_.Clear();
                            TMap _map0_ = iprot.ReadMapBegin();
                            attr_.Reset(_map0_.Count);
                            for(int _i1 = 0; _i1 < _map0_.Count; ++_i1) {
                                sbyte _key2 = default(sbyte);
                                System.Int32 _val3 = default(System.Int32);
                                // Each attr_ entry is a Byte key followed by an I32 value, the
                                // same order Write emits them in.
                                _key2 = iprot.ReadByte();
                                _val3 = iprot.ReadI32();
                                attr_[_key2] =  _val3;
                            }
                            iprot.ReadMapEnd();
                        }
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 216: {
                    if (field.Type == TType.Map) {
                        {
                            learned_skills_.Clear();
                            TMap _map4_ = iprot.ReadMapBegin();
                            learned_skills_.Reset(_map4_.Count);
                            for(int _i5 = 0; _i5 < _map4_.Count; ++_i5) {
                                System.Int32 _key6 = default(System.Int32);
                                LearnedSkill _val7 = new LearnedSkill();
                                _key6 = iprot.ReadI32();
                                // Each skill is read into a new object, so entries share no state.
                                _val7.Read(iprot);
                                learned_skills_[_key6] =  _val7;
                            }
                            iprot.ReadMapEnd();
                        }
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 221: {
                    if (field.Type == TType.Struct) {
                        talents_.Read(iprot);
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                default: 
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }
    /// <summary>
    /// The primitives in fields 1 to 4 are always written; the two maps and talents are written
    /// only when non-null, then Stop closes the struct.
    /// </summary>
    public virtual void Write(TProtocol oprot) {
        TStruct _struct_ = new TStruct("ServantGuardData");
        oprot.WriteStructBegin(_struct_);
        TField _field_ = new TField();
        _field_.Name = "guid_";
        _field_.Type = TType.I64;
        _field_.ID = 1;
        oprot.WriteFieldBegin(_field_);
        oprot.WriteI64(guid_);
        oprot.WriteFieldEnd();
        _field_.Name = "classid_";
        _field_.Type = TType.I16;
        _field_.ID = 2;
        oprot.WriteFieldBegin(_field_);
        oprot.WriteI16(classid_);
        oprot.WriteFieldEnd();
        _field_.Name = "status_";
        _field_.Type = TType.Byte;
        _field_.ID = 3;
        oprot.WriteFieldBegin(_field_);
        oprot.WriteByte(status_);
        oprot.WriteFieldEnd();
        _field_.Name = "level_";
        _field_.Type = TType.I16;
        _field_.ID = 4;
        oprot.WriteFieldBegin(_field_);
        oprot.WriteI16(level_);
        oprot.WriteFieldEnd();
        if (attr_ != null) {
            _field_.Name = "attr_";
            _field_.Type = TType.Map;
            _field_.ID = 20;
            oprot.WriteFieldBegin(_field_);
            {
                // Example: attributes {1: 100, 2: 50} write the header (Byte, I32, 2) and then, in
                // the map's key order, 1, 100, 2, 50.
                oprot.WriteMapBegin(new TMap(TType.Byte, TType.I32, attr_.Count));
                foreach (sbyte _iter8_ in attr_.Keys) {
                    oprot.WriteByte(_iter8_);
                    oprot.WriteI32(attr_[_iter8_]);
                }
                oprot.WriteMapEnd();
            }
            oprot.WriteFieldEnd();
        }
        if (learned_skills_ != null) {
            _field_.Name = "learned_skills_";
            _field_.Type = TType.Map;
            _field_.ID = 216;
            oprot.WriteFieldBegin(_field_);
            {
                oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, learned_skills_.Count));
                foreach (System.Int32 _iter9_ in learned_skills_.Keys) {
                    oprot.WriteI32(_iter9_);
                    learned_skills_[_iter9_].Write(oprot);
                }
                oprot.WriteMapEnd();
            }
            oprot.WriteFieldEnd();
        }
        if (talents_ != null) {
            _field_.Name = "talents_";
            _field_.Type = TType.Struct;
            _field_.ID = 221;
            oprot.WriteFieldBegin(_field_);
            talents_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
    /// <summary>
    /// talents_ is guarded against null like name_pool_ in the config; the maps go through their
    /// own ToString.
    /// </summary>
    public override string ToString() {
        StringBuilder __sb = new StringBuilder("ServantGuardData(");
        __sb.Append("guid_: ");
        __sb.Append(guid_);
        __sb.Append(",classid_: ");
        __sb.Append(classid_);
        __sb.Append(",status_: ");
        __sb.Append(status_);
        __sb.Append(",level_: ");
        __sb.Append(level_);
        __sb.Append(",attr_: ");
        __sb.Append(attr_);
        __sb.Append(",learned_skills_: ");
        __sb.Append(learned_skills_);
        __sb.Append(",talents_: ");
        __sb.Append(talents_ == null ? "<null>" : talents_.ToString());
        __sb.Append(")");
        return __sb.ToString();
    }
}
/// <summary>
/// Record for one practice slot: a servant guid, a begin time and a status byte, carried as fields
/// 2, 3 and 4.
/// </summary>
public class PracticePos : TBase {
    public System.Int64 servant_guid_ = 0L;
    public System.Int64 begin_time_ = 0L;
    public sbyte status_ = 0;
    public PracticePos() {
    }
    public PracticePos(PracticePos src) {
        Clone(src);
    }
    /// <summary>
    /// Copying is plain assignment, since every field is a value type.
    /// </summary>
    public void Clone(PracticePos src) {
        servant_guid_ = src.servant_guid_;
        begin_time_ = src.begin_time_;
        status_ = src.status_;
    }
    /// <summary>
    /// Fields absent from the stream keep their current values, so reading into a reused object can
    /// mix old and new data, while a fresh object starts from zeros.
    /// </summary>
    public virtual void Read(TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true) {
            TField field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop) { 
                break;
            }
            switch (field.ID) {
                case 2: {
                    if (field.Type == TType.I64) {
                        servant_guid_ = iprot.ReadI64();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 3: {
                    if (field.Type == TType.I64) {
                        begin_time_ = iprot.ReadI64();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 4: {
                    if (field.Type == TType.Byte) {
                        status_ = iprot.ReadByte();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                default: 
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }
    /// <summary>
    /// All three fields are always written, in ID order 2, 3, 4, followed by Stop.
    /// </summary>
    public virtual void Write(TProtocol oprot) {
        TStruct _struct_ = new TStruct("PracticePos");
        oprot.WriteStructBegin(_struct_);
        TField _field_ = new TField();
        _field_.Name = "servant_guid_";
        _field_.Type = TType.I64;
        _field_.ID = 2;
        oprot.WriteFieldBegin(_field_);
        oprot.WriteI64(servant_guid_);
        oprot.WriteFieldEnd();
        _field_.Name = "begin_time_";
        _field_.Type = TType.I64;
        _field_.ID = 3;
        oprot.WriteFieldBegin(_field_);
        oprot.WriteI64(begin_time_);
        oprot.WriteFieldEnd();
        _field_.Name = "status_";
        _field_.Type = TType.Byte;
        _field_.ID = 4;
        oprot.WriteFieldBegin(_field_);
        oprot.WriteByte(status_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
    public override string ToString() {
        StringBuilder __sb = new StringBuilder("PracticePos(");
        __sb.Append("servant_guid_: ");
        __sb.Append(servant_guid_);
        __sb.Append(",begin_time_: ");
        __sb.Append(begin_time_);
        __sb.Append(",status_: ");
        __sb.Append(status_);
        __sb.Append(")");
        return __sb.ToString();
    }
}
/// <summary>
/// Maps an sbyte slot key to one PracticePos, carried as field 2.
/// </summary>
public class BaseCamp : TBase {
    public Map<sbyte, PracticePos> practice_pos_ = new Map<sbyte, PracticePos>(0);
    public BaseCamp() {
    }
    public BaseCamp(BaseCamp src) {
        Clone(src);
    }
    /// <summary>
    /// Gives each source entry a new PracticePos copy, so editing a slot in the copy leaves the
    /// source unchanged.
    /// </summary>
    public void Clone(BaseCamp src) {
        practice_pos_.Reset(src.practice_pos_.Count);
        foreach(var item in src.practice_pos_) {
            sbyte _key_item = default(sbyte);
            PracticePos _value_item = new PracticePos();
            _key_item = item.Key;
            _value_item.Clone(item.Value);
            practice_pos_[_key_item] = _value_item;
        }
    }
    /// <summary>
    /// Only field 2 with Map type is read; the map is cleared first and refilled with one new
    /// PracticePos per entry, each key read as a Byte before its struct.
    /// </summary>
    public virtual void Read(TProtocol iprot) {
        iprot.ReadStructBegin();
        while (true) {
            TField field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop) { 
                break;
            }
            switch (field.ID) {
                case 2: {
                    if (field.Type == TType.Map) {
                        {
                            practice_pos_.Clear();
                            TMap _map32_ = iprot.ReadMapBegin();
                            practice_pos_.Reset(_map32_.Count);
                            for(int _i33_ = 0; _i33_ < _map32_.Count; ++_i33_) {
                                sbyte _key34 = default(sbyte);
                                PracticePos _val35 = new PracticePos();
                                _key34 = iprot.ReadByte();
                                _val35.Read(iprot);
                                practice_pos_[_key34] =  _val35;
                            }
                            iprot.ReadMapEnd();
                        }
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                default: 
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }
    /// <summary>
    /// Writes a map header with Byte keys, Struct values and the entry count, then each key
    /// followed by its PracticePos; e.g. two slots write the header (Byte, Struct, 2) then key,
    /// struct, key, struct.
    /// </summary>
    public virtual void Write(TProtocol oprot) {
        TStruct _struct_ = new TStruct("BaseCamp");
        oprot.WriteStructBegin(_struct_);
        TField _field_ = new TField();
        if (practice_pos_ != null) {
            _field_.Name = "practice_pos_";
            _field_.Type = TType.Map;
            _field_.ID = 2;
            oprot.WriteFieldBegin(_field_);
            {
                oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, practice_pos_.Count));
                foreach (sbyte _iter36_ in practice_pos_.Keys) {
                    oprot.WriteByte(_iter36_);
                    practice_pos_[_iter36_].Write(oprot);
                }
                oprot.WriteMapEnd();
            }
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }
    public override string ToString() {
        StringBuilder __sb = new StringBuilder("BaseCamp(");
        __sb.Append("practice_pos_: ");
        __sb.Append(practice_pos_);
        __sb.Append(")");
        return __sb.ToString();
    }
}
