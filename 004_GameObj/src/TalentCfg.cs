// Thrift-generated form, written from its callers: talent table
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Root of the talent table: an int-keyed map of TalentCfgData plus one TalentLevelUpCfgData. Each
/// value reads and writes its own nested struct.
/// </summary>
public class TalentCfg : TBase
{
  /// <summary>
  /// Starts empty, so writing an unread object still emits field 1 with a count of 0.
  /// </summary>
  public Map<int, TalentCfgData> talent_ = new Map<int, TalentCfgData>(0);
  public TalentLevelUpCfgData talent_level_up_cfg = new TalentLevelUpCfgData();

  public TalentCfg() {
  }

  public virtual void Read(TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true) {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      switch (field.ID) {
        case 1:
          if (field.Type == TType.Map) {
            // The map is rebuilt from scratch, so entries held before this Read are dropped rather
            // than merged.
            talent_ = new Map<int, TalentCfgData>(0);
            TMap _map1 = iprot.ReadMapBegin();
            // The loop runs exactly as many times as the header count. For example, a count of 3
            // reads three pairs, each an I32 key followed by a full TalentCfgData struct.
            for (int _i2 = 0; _i2 < _map1.Count; ++_i2)
            {
              int _key3;
              TalentCfgData _val4;
              _key3 = iprot.ReadI32();
              _val4 = new TalentCfgData();
              _val4.Read(iprot);
              // Entries are stored through the Map indexer in stream order.
              talent_[_key3] = _val4;
            }
            iprot.ReadMapEnd();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Struct) {
            // Replaced with a new instance before reading, so nothing from an earlier Read
            // survives.
            talent_level_up_cfg = new TalentLevelUpCfgData();
            talent_level_up_cfg.Read(iprot);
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
    TStruct struc = new TStruct("TalentCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (talent_ != null) {
      field.Name = "talent_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // The header declares I32 keys, Struct values and the current count. The loop must write
      // exactly that many pairs for a reader to stay in step.
      oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, talent_.Count));
      foreach (KeyValuePair<int, TalentCfgData> _iter5 in talent_)
      {
        oprot.WriteI32(_iter5.Key);
        _iter5.Value.Write(oprot);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    // Field 2 is omitted only when null. A reader then keeps its own default instance.
    if (talent_level_up_cfg != null) {
      field.Name = "talent_level_up_cfg";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      talent_level_up_cfg.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
