/*
 * Stores a respawn count, a stone value and a table of RespawnExpendData entries keyed by a 16-bit
 * number, with copying, Thrift reading and writing, and a text form. Clone and Read build a fresh
 * RespawnExpendData for every table entry, so no entry object is shared between instances or
 * between keys. Write sends fields 1 and 2 every time and field 3 only when the table is non-null.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// 重置场景信息
/// </summary>
public class DragonTowerRespawnData : TBase
{

  /// <summary>
  /// Both shorts travel as I16, so their values are limited to the range -32768 to 32767.
  /// </summary>
  public short max_respawn_count_ = 0;
  public short respawn_reward_stone_ = 0;

  public CoreSystem.Basis.Map<short, RespawnExpendData> respawn_expends_ = new CoreSystem.Basis.Map<short, RespawnExpendData>(0);

  public DragonTowerRespawnData()
  {
  }

  public DragonTowerRespawnData(DragonTowerRespawnData src)
  {
    Clone(src);
  }

  public void Clone(DragonTowerRespawnData src)
  {
    this.max_respawn_count_ = src.max_respawn_count_;
    this.respawn_reward_stone_ = src.respawn_reward_stone_;
    // The table is reset with the source count and refilled key by key. Each value is copied into
    // a new object instead of being aliased.
    respawn_expends_.Reset(src.respawn_expends_.Count);
    {
      CoreSystem.Basis.Map<short, RespawnExpendData>.Enumerator __enum = src.respawn_expends_.GetEnumerator();
      short _k772 = 0;
      RespawnExpendData _v773 = new RespawnExpendData();;
      while (__enum.MoveNext()) 
      {
        _k772 = 0;
        // Without a new object on each pass, every key would hold the same instance, which would
        // end up with the last costs copied.
        _v773 = new RespawnExpendData();
        _k772 = __enum.Current.Key;
        _v773.Clone(__enum.Current.Value);
        respawn_expends_[_k772] = _v773;
      }
    }
  }

  /// <summary>
  /// Fields not found in the stream keep their current values. Reading into an instance that is
  /// already in use can therefore mix old and new data, except for field 3, which empties the table
  /// before refilling it.
  /// </summary>
  public virtual void Read (TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I16) {
            max_respawn_count_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I16) {
            respawn_reward_stone_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Map) {
            {
              respawn_expends_.Clear();
              TMap _map774 = iprot.ReadMapBegin();
              respawn_expends_.Reset(_map774.Count);
              for(int _i775 = 0; _i775 < _map774.Count; ++_i775)
              {
                short _key776 = 0;
                RespawnExpendData _val777 = new RespawnExpendData();
                _key776 = iprot.ReadI16();
                // The nested Read consumes a whole RespawnExpendData struct, including its stop
                // marker, before the next key is read.
                _val777.Read(iprot);
                respawn_expends_[_key776] = _val777;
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
    TStruct struc = new TStruct("DragonTowerRespawnData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "max_respawn_count_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(max_respawn_count_);
    oprot.WriteFieldEnd();
    field.Name = "respawn_reward_stone_";
    field.Type = TType.I16;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(respawn_reward_stone_);
    oprot.WriteFieldEnd();
    if (respawn_expends_ != null) {
      field.Name = "respawn_expends_";
      field.Type = TType.Map;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      {
        // For example, two entries write the header (I16, Struct, 2) and then key, struct, key,
        // struct.
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, respawn_expends_.Count));
        {
          CoreSystem.Basis.Map<short, RespawnExpendData>.Enumerator __enum = respawn_expends_.GetEnumerator();
          while (__enum.MoveNext()) 
          {
            oprot.WriteI16(__enum.Current.Key);
            __enum.Current.Value.Write(oprot);
          }
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("DragonTowerRespawnData(");
    __sb.Append("max_respawn_count_: ");
    __sb.Append(max_respawn_count_);
    __sb.Append(",respawn_reward_stone_: ");
    __sb.Append(respawn_reward_stone_);
    __sb.Append(",respawn_expends_: ");
    __sb.Append(respawn_expends_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
