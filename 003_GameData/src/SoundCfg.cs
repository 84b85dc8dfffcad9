/*
 * Holds one map from sbyte keys to strings and carries it to and from a Thrift protocol stream as
 * field 1 of type Map. Clone copies each entry into this map. Read replaces the map's contents
 * when field 1 arrives with the Map type. Write sends the entries with I8 keys and string values,
 * and omits the field when the map is null.
 */
using System;
using System.Collections.Generic;

using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

using CoreSystem.Basis;

public class SoundCfg : TBase
{
    /// <summary>
    /// Keyed by sbyte, so at most 256 distinct keys from -128 to 127 can appear.
    /// </summary>
    public Map<sbyte, string> sounds_cfg_ = new Map<sbyte, string>(0);

    public SoundCfg() {
    }

    public SoundCfg(SoundCfg src) {
        Clone(src);
    }


    /// <summary>
    /// Each value goes through string.Copy, which gives a separate string instance and throws
    /// ArgumentNullException for a null value; src must be non-null.
    /// </summary>
    public void Clone(SoundCfg src) {
        sounds_cfg_.Reset(src.sounds_cfg_.Count);
        foreach (KeyValuePair<sbyte, string> _iter1 in src.sounds_cfg_)         {
            sbyte _key2 = 0;
            string _val3 = "";
            _key2 = _iter1.Key;
            _val3 = string.Copy(_iter1.Value);
            sounds_cfg_[_key2] = _val3;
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
                {
                    if (field.Type == TType.Map) {
                        {
                            // The map is cleared only when field 1 arrives with the Map type;
                            // otherwise the previous entries remain.
                            sounds_cfg_.Clear();
                            TMap _map4 = iprot.ReadMapBegin();
                            sounds_cfg_.Reset(_map4.Count);
                            // Reads exactly the count from the map header, a key with ReadByte
                            // then a value with ReadString, the same order in which Write emits
                            // them.
                            for( int _i5 = 0; _i5 <_map4.Count; ++_i5)
                            {
                                sbyte _key6 = 0;
                                string _val7 = "";
                                _key6 = iprot.ReadByte();
                                _val7 = iprot.ReadString();
                                sounds_cfg_[_key6] = _val7;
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

    public virtual void Write(TProtocol oprot) {
        TStruct struc = new TStruct("SoundCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // When the map is null, field 1 is not written at all, and a reader of this struct keeps
        // whatever map it already held.
        if (sounds_cfg_ != null) {
            field.Name = "sounds_cfg_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            {
                // The header states the key type, the value type and the entry count; Read trusts
                // this count, so the loop below must write that many pairs.
                oprot.WriteMapBegin(new TMap(TType.I8, TType.String, sounds_cfg_.Count));
                foreach (KeyValuePair<sbyte, string> _iter8 in sounds_cfg_)                 {
                    oprot.WriteByte(_iter8.Key);
                    oprot.WriteString(_iter8.Value);
                }
                oprot.WriteMapEnd();
            }
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    public override string ToString() {
        StringBuilder __sb = new StringBuilder("SoundCfg(");
        __sb.Append("sounds_cfg_: ");
        __sb.Append( sounds_cfg_);
        __sb.Append(")");
        return __sb.ToString();
    }
}
