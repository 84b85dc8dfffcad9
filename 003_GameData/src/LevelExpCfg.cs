/*
 * Holds a table of LevelExpCfgData entries keyed by a 16-bit id and moves it through Thrift. Read
 * fills data_ from a protocol stream, Write emits it as field 1, and Clone (or the copy
 * constructor) builds a copy by cloning each value into a new instance. Read and Write must agree
 * on field ID 1 and on the I16-key-to-struct map layout, or a round trip will not work.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

using CoreSystem.Basis;

public class LevelExpCfg : TBase
{
    /// <summary>
    /// Each value is a LevelExpCfgData owned by this table; Clone and Read always create fresh
    /// instances for it rather than reusing outside references.
    /// </summary>
    public CoreSystem.Basis.Map<short, LevelExpCfgData> data_;

    public LevelExpCfg() {
        this.data_ = new CoreSystem.Basis.Map<short, LevelExpCfgData>(0);
    }

    public LevelExpCfg(LevelExpCfg src) : this()
    {
        this.Clone(src);
    }

    public void Clone(LevelExpCfg src)
    {
        // The source count is passed to Reset before the loop. Each entry then gets its own new
        // LevelExpCfgData filled by that type's Clone, rather than sharing the source's reference.
        this.data_.Reset(src.data_.Count);
        foreach(KeyValuePair<short, LevelExpCfgData> pair in src.data_)
        {
            short key = 0;
            LevelExpCfgData val = new LevelExpCfgData();

            key = pair.Key;
            val.Clone(pair.Value);

            this.data_[key] = val;
        }
    }

    public virtual void Read(TProtocol iprot)
    {
        iprot.ReadStructBegin();
        // Reads fields until the Stop marker. Field 1 arriving as a Map replaces data_. Any other
        // ID, or a field 1 of another wire type, is skipped, so fields this reader does not know
        // do not break parsing.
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
				            // Clearing first makes a repeated Read replace entries rather than
				            // merge them. If field 1 never arrives, data_ keeps its previous
				            // contents.
				            this.data_.Clear(); 
				            TMap _map50 = iprot.ReadMapBegin();
				            this.data_.Reset(_map50.Count);
				            for( int _i51 = 0; _i51 < _map50.Count; ++_i51)
				            {
					            short _key52 = 0;
					            LevelExpCfgData _val53 = new LevelExpCfgData();
					            _key52 = iprot.ReadI16();
					            _val53.Read(iprot);
					            this.data_[_key52] = _val53;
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
        TStruct struc = new TStruct("LevelExpCfg");
        oprot.WriteStructBegin(struc);
        TField field = new TField();

        // When data_ is null the field is left out entirely, and a reader then keeps its own data_
        // unchanged.
        if(this.data_ != null)
        {
            field.Name = "data_";
            field.Type = TType.Map;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            {
                oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, this.data_.Count));
                foreach (KeyValuePair<short, LevelExpCfgData> _iter55 in this.data_)
                {
                    oprot.WriteI16((short)(_iter55.Key));
                    _iter55.Value.Write(oprot);
                }
                oprot.WriteMapEnd();
            }
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    public override string ToString() {
    	System.Text.StringBuilder __sb = new System.Text.StringBuilder("LevelExpCfg(");
        __sb.Append("data_: ");
        __sb.Append(this.data_);
        __sb.Append(")");
        return __sb.ToString();
    }

}
