// Thrift-generated form, written from its callers: animation resources per model resource id, and the type bits of fight, boss and assist animations
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class AniResCfg : TBase
{
  /// <summary>
  /// Maps each int key to a list of animation entries. A key may map to an empty list.
  /// </summary>
  public Map<int, List<AniResCfgData>> ani_res_data_ = new Map<int, List<AniResCfgData>>(0);
  /// <summary>
  /// The three type fields default to 0, and Write always sends them.
  /// </summary>
  public int fight_ani_type_ = 0;
  public int boss_ani_type_ = 0;
  public int assist_ani_type_ = 0;

  public AniResCfg() {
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
          // A fresh map replaces the old one, so reading a second time does not keep stale keys.
          if (field.Type == TType.Map) {
            ani_res_data_ = new Map<int, List<AniResCfgData>>(0);
            TMap _map1 = iprot.ReadMapBegin();
            for (int _i2 = 0; _i2 < _map1.Count; ++_i2)
            {
              int _key3;
              List<AniResCfgData> _val4;
              _key3 = iprot.ReadI32();
              // Each key gets a new list. The list is filled with exactly as many nested
              // AniResCfgData structs as its list header announces, read in order.
              _val4 = new List<AniResCfgData>();
              TList _list5 = iprot.ReadListBegin();
              for (int _i6 = 0; _i6 < _list5.Count; ++_i6)
              {
                AniResCfgData _elem7;
                _elem7 = new AniResCfgData();
                _elem7.Read(iprot);
                _val4.Add(_elem7);
              }
              iprot.ReadListEnd();
              // The entry is stored only after ReadListEnd has consumed the whole list, so the
              // next key read starts at the right place.
              ani_res_data_[_key3] = _val4;
            }
            iprot.ReadMapEnd();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            fight_ani_type_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            boss_ani_type_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            assist_ani_type_ = iprot.ReadI32();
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
    TStruct struc = new TStruct("AniResCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // The whole map field is left out when it is null. A reader then keeps its own empty map.
    if (ani_res_data_ != null) {
      field.Name = "ani_res_data_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteMapBegin(new TMap(TType.I32, TType.List, ani_res_data_.Count));
      foreach (KeyValuePair<int, List<AniResCfgData>> _iter8 in ani_res_data_)
      {
        oprot.WriteI32(_iter8.Key);
        // Each list header carries the element count the reader loops on. For example, key 7 with
        // two entries writes I32 7, a list header (Struct, 2), two struct bodies and the list end.
        oprot.WriteListBegin(new TList(TType.Struct, _iter8.Value.Count));
        foreach (AniResCfgData _iter9 in _iter8.Value)
        {
          _iter9.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    // Fields 2 to 4 are written unconditionally, even when they are 0.
    field.Name = "fight_ani_type_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(fight_ani_type_);
    oprot.WriteFieldEnd();
    field.Name = "boss_ani_type_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(boss_ani_type_);
    oprot.WriteFieldEnd();
    field.Name = "assist_ani_type_";
    field.Type = TType.I32;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(assist_ani_type_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
