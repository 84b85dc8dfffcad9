/*
 * Holds a map from int keys to BoxPoolInfo records and converts it to and from a Thrift protocol
 * as field 1, a map of I32 keys to Struct values. Read, Write and Clone each delegate to
 * BoxPoolInfo for the values, so one call here also moves every inner map and total_odds_ field.
 */
using System;
using System.Text;
using Thrift.Protocol;
using CoreSystem.Basis;
public class TreasureBoxCfg : TBase
{
  public Map<int, BoxPoolInfo> poolID_map_ = new Map<int, BoxPoolInfo>(0);

  public TreasureBoxCfg()
  {
  }

  public TreasureBoxCfg(TreasureBoxCfg src)
  {
    this.Clone(src);
  }

  public void Clone(TreasureBoxCfg src)
  {
    this.poolID_map_.Reset(src.poolID_map_.Count);
    Map<int, BoxPoolInfo>.Enumerator enumerator = src.poolID_map_.GetEnumerator();
    while (enumerator.MoveNext())
    {
      int key = 0;
      // A new BoxPoolInfo per entry, filled by its Clone, keeps the copy from sharing any
      // BoxPoolInfo object with src.
      BoxPoolInfo boxPoolInfo = new BoxPoolInfo();
      key = enumerator.Current.Key;
      boxPoolInfo.Clone(enumerator.Current.Value);
      this.poolID_map_[key] = boxPoolInfo;
    }
  }

  public virtual void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField tfield = iprot.ReadFieldBegin();
      if (tfield.Type == Thrift.Protocol.TType.Stop)
      {
        break;
      }
      // Only field 1 of type Map is read; other IDs or types are skipped, and if field 1 never
      // arrives the map keeps what it held before.
      switch (tfield.ID)
      {
        case 1:
          if (tfield.Type == Thrift.Protocol.TType.Map)
          {
            this.poolID_map_.Clear();
            TMap tmap = iprot.ReadMapBegin();
            this.poolID_map_.Reset(tmap.Count);
            for (int i = 0; i < tmap.Count; i++)
            {
              int key = 0;
              BoxPoolInfo boxPoolInfo = new BoxPoolInfo();
              // Key before value matches Write, which emits each I32 key and then the BoxPoolInfo
              // struct.
              key = iprot.ReadI32();
              boxPoolInfo.Read(iprot);
              this.poolID_map_[key] = boxPoolInfo;
            }
            iprot.ReadMapEnd();
          }
          else
          {
            TProtocolUtil.Skip(iprot, tfield.Type);
          }
          break;
        default:
          TProtocolUtil.Skip(iprot, tfield.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot)
  {
    TStruct structure = new TStruct("TreasureBoxCfg");
    oprot.WriteStructBegin(structure);
    TField field = default(TField);
    if (this.poolID_map_ != null)
    {
      field.Name = "poolID_map_";
      field.Type = Thrift.Protocol.TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // The header records the entry count up front, so the loop below must write exactly that
      // many key and value pairs.
      oprot.WriteMapBegin(new TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Struct, this.poolID_map_.Count));
      Map<int, BoxPoolInfo>.Enumerator enumerator = this.poolID_map_.GetEnumerator();
      while (enumerator.MoveNext())
      {
        oprot.WriteI32(enumerator.Current.Key);
        enumerator.Current.Value.Write(oprot);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString()
  {
    StringBuilder sb = new StringBuilder("TreasureBoxCfg(");
    sb.Append("poolID_map_: ");
    sb.Append(this.poolID_map_);
    sb.Append(")");
    return sb.ToString();
  }
}
