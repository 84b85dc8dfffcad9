/*
 * Holds a table of AI configuration entries keyed by integer and serializes it with Thrift as a
 * single map field, ID 1, of I32 keys to AiCfgData structs. Clone and Read both rebuild the table
 * from new AiCfgData objects, each filled by that type's own Clone or Read. As a result, no value
 * object is shared with the source.
 */
using System;
using System.Text;
using CoreSystem.Basis;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;


public class AiCfg : TBase
{
  public CoreSystem.Basis.Map<int, AiCfgData> ai_datas_ = new CoreSystem.Basis.Map<int, AiCfgData>(0);

  public AiCfg() {
  }

  public AiCfg(AiCfg src) {
    Clone(src);
  }

  public void Clone(AiCfg src) {
    // Reset is given the source's entry count before the entries are copied one at a time. Each
    // value is a new AiCfgData deep-copied through AiCfgData.Clone.
    ai_datas_.Reset(src.ai_datas_.Count);
    CoreSystem.Basis.Map<System.Int32, AiCfgData>.Enumerator _iter410 = src.ai_datas_.GetEnumerator();
    while (_iter410.MoveNext())
    {
      int _key412 = 0;
      AiCfgData _val413 = new AiCfgData();
      _key412 = _iter410.Current.Key;
      _val413.Clone(_iter410.Current.Value);
      this.ai_datas_[_key412] = _val413;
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
          if (field.Type == TType.Map) {
            {
              // Clearing first means a received field 1 replaces the table instead of merging into
              // it. If field 1 never arrives, or arrives with a non-map type, the existing entries
              // stay.
              ai_datas_.Clear();
              TMap _map414 = iprot.ReadMapBegin();
              ai_datas_.Reset(_map414.Count);
              // Runs exactly the header's count of times, reading an I32 key and then a whole
              // nested AiCfgData struct, in the same order Write emits them.
              for( int _i415 = 0; _i415 < _map414.Count; ++_i415)
              {
                int _key416 = 0;
                AiCfgData _val417 = new AiCfgData();
                _key416 = iprot.ReadI32();
                _val417 = new AiCfgData();
                _val417.Read(iprot);
                ai_datas_[_key416] = _val417;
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
    TStruct struc = new TStruct("AiCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (ai_datas_ != null) {
      field.Name = "ai_datas_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // The header records key type, value type and Count, and the reader loops on that Count.
        // The enumeration below must therefore yield exactly Count pairs.
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, ai_datas_.Count));
        CoreSystem.Basis.Map<System.Int32, AiCfgData>.Enumerator _iter418 = ai_datas_.GetEnumerator();
        while (_iter418.MoveNext())
        {
          oprot.WriteI32(_iter418.Current.Key);
          _iter418.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("AiCfg(");
    __sb.Append("ai_datas_: ");
    __sb.Append(ai_datas_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
