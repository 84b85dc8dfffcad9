/*
 * Holds a map from 16-bit keys to 16-bit amounts and moves it over a Thrift protocol as field 1.
 * Read clears the map before filling it from the wire. Write emits a map header with both wire
 * types and the count, followed by each key and value pair. Clone rebuilds the map from another
 * Reward. ActivityCfgData embeds one as its reward field and copies it through Clone.
 */
using System;
using System.Text;
using CoreSystem.Basis;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;


public class Reward : TBase
{
    /// <summary>
    /// Created non-null so Clone and Read can use it directly. Write omits the field only if it has
    /// been set to null.
    /// </summary>
    public Map<Int16, Int16> rewards = new Map<Int16, Int16>(0);

    public Reward()
    {
    }

    public Reward(Reward src)
    {
        Clone(src);
    }

    public void Clone(Reward src)
    {
        // Keys and values are Int16, so every entry is copied by value.
        rewards.Reset(src.rewards.Count);
        foreach (var item in src.rewards)
        {
            Int16 key = 0;
            Int16 value = 0;
            key = item.Key;
            value = item.Value;
            this.rewards[key] = value;
        }
    }

    public virtual void Read (TProtocol iprot)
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
                            // Cleared so a reused Reward doesn't keep entries from an earlier
                            // read.
                            rewards.Clear();
                            TMap _map73 = iprot.ReadMapBegin();
                            rewards.Reset(_map73.Count);
                            for( int _i74 = 0; _i74 < _map73.Count; ++_i74)
                            {
                                Int16 _key75 = 0;
                                Int16 _val76 = 0;
                                // Key first, then value, the same order Write uses.
                                _key75 = (Int16)iprot.ReadI16();
                                _val76 = (Int16)iprot.ReadI16();
                                rewards[_key75] = _val76;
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
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    public virtual void Write(TProtocol oprot) {
        TStruct struc = new TStruct("Reward");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        if (rewards != null) {
            field.Name = "rewards";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            {
                // Both key and value are declared as I16 so the reader knows how to decode each
                // pair.
                oprot.WriteMapBegin(new TMap(TType.I16, TType.I16, rewards.Count));
                foreach (var _iter77 in rewards)
                {
                    oprot.WriteI16((Int16)(_iter77.Key));
                    oprot.WriteI16((Int16)(_iter77.Value));
                }
                oprot.WriteMapEnd();
            }
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    public override string ToString() {
        StringBuilder __sb = new StringBuilder("Reward(");
        __sb.Append("rewards: ");
        // Appends whatever ToString the Map type gives.
        __sb.Append(rewards);
        __sb.Append(")");
        return __sb.ToString();
    }

}
