/*
 * Carries a level, two long timestamps, a map from sbyte keys to double amounts and a map from
 * sbyte keys to nested ServantGuardData structs, and serializes them through Thrift. Clone copies
 * a source and builds a fresh ServantGuardData for each map entry. Read and Write use field IDs 1,
 * 2, 4, 6 and 13, and Read's default case skips every other ID. The servant map is the only
 * recursive part: each value is passed to ServantGuardData's own Read or Write right after its
 * key.
 */
using System;
using System.Text;
using CoreSystem.Basis;
using Thrift.Protocol;

public class HegemonyBuildData : TBase
{
  /// <summary>
  /// Starts at 1 rather than 0, and the parameterless constructor sets it again. A new instance
  /// therefore reports level 1 until Read or Clone overwrites it.
  /// </summary>
  public sbyte level_ = 1;

  public long last_update_time_ = 0L;

  public Map<sbyte, double> resources_warehouse_ = new Map<sbyte, double>(0);

  public long last_gain_time_ = 0L;

  public Map<sbyte, ServantGuardData> defend_servants_ = new Map<sbyte, ServantGuardData>(0);

  public HegemonyBuildData()
  {
    this.level_ = 1;
  }

  public HegemonyBuildData(HegemonyBuildData src)
  {
    this.Clone(src);
  }

  public void Clone(HegemonyBuildData src)
  {
    this.level_ = src.level_;
    this.last_update_time_ = src.last_update_time_;
    this.resources_warehouse_.Reset(src.resources_warehouse_.Count);
    Map<sbyte, double>.Enumerator warehouseEnumerator = src.resources_warehouse_.GetEnumerator();
    while (warehouseEnumerator.MoveNext())
    {
      sbyte key = warehouseEnumerator.Current.Key;
      this.resources_warehouse_[key] = warehouseEnumerator.Current.Value;
    }
    this.last_gain_time_ = src.last_gain_time_;
    // Each value gets its own new ServantGuardData, filled by Clone, so this map holds no object
    // taken from src's map.
    this.defend_servants_.Reset(src.defend_servants_.Count);
    Map<sbyte, ServantGuardData>.Enumerator servantEnumerator = src.defend_servants_.GetEnumerator();
    while (servantEnumerator.MoveNext())
    {
      ServantGuardData servantGuardData = new ServantGuardData();
      sbyte key = servantEnumerator.Current.Key;
      servantGuardData.Clone(servantEnumerator.Current.Value);
      this.defend_servants_[key] = servantGuardData;
    }
  }

  public virtual void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop)
        break;
      // Only IDs 1, 2, 4, 6 and 13 are recognized. For example, an incoming ID 3 or 5 falls to
      // default and is skipped whole, whatever its type.
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.Byte)
            this.level_ = iprot.ReadByte();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 2:
          if (field.Type == TType.I64)
            this.last_update_time_ = iprot.ReadI64();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 4:
          if (field.Type == TType.Map)
          {
            this.resources_warehouse_.Clear();
            TMap tmap = iprot.ReadMapBegin();
            this.resources_warehouse_.Reset(tmap.Count);
            for (int i = 0; i < tmap.Count; ++i)
            {
              sbyte key = iprot.ReadByte();
              // Values are doubles on the wire, so fractional amounts survive a round trip
              // unchanged.
              double num = iprot.ReadDouble();
              this.resources_warehouse_[key] = num;
            }
            iprot.ReadMapEnd();
          }
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 6:
          if (field.Type == TType.I64)
            this.last_gain_time_ = iprot.ReadI64();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 13:
          if (field.Type == TType.Map)
          {
            this.defend_servants_.Clear();
            TMap tmap = iprot.ReadMapBegin();
            this.defend_servants_.Reset(tmap.Count);
            for (int i = 0; i < tmap.Count; ++i)
            {
              ServantGuardData servantGuardData = new ServantGuardData();
              // The key is read before the struct body, matching Write's order of a byte key
              // followed by the nested struct. Swapping these two reads would misalign every later
              // entry.
              sbyte key = iprot.ReadByte();
              servantGuardData.Read(iprot);
              this.defend_servants_[key] = servantGuardData;
            }
            iprot.ReadMapEnd();
          }
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;
        default:
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot)
  {
    TStruct tstruct = new TStruct("HegemonyBuildData");
    oprot.WriteStructBegin(tstruct);
    TField field = new TField();
    field.Name = "level_";
    field.Type = TType.Byte;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(this.level_);
    oprot.WriteFieldEnd();
    field.Name = "last_update_time_";
    field.Type = TType.I64;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(this.last_update_time_);
    oprot.WriteFieldEnd();
    if (this.resources_warehouse_ != null)
    {
      field.Name = "resources_warehouse_";
      field.Type = TType.Map;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      // The header declares Byte keys, Double values and the current count. Read relies on that
      // count to know how many pairs follow.
      oprot.WriteMapBegin(new TMap(TType.Byte, TType.Double, this.resources_warehouse_.Count));
      Map<sbyte, double>.Enumerator enumerator = this.resources_warehouse_.GetEnumerator();
      while (enumerator.MoveNext())
      {
        oprot.WriteByte(enumerator.Current.Key);
        oprot.WriteDouble(enumerator.Current.Value);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    field.Name = "last_gain_time_";
    field.Type = TType.I64;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(this.last_gain_time_);
    oprot.WriteFieldEnd();
    if (this.defend_servants_ != null)
    {
      field.Name = "defend_servants_";
      field.Type = TType.Map;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      // Values are declared as Struct, and each one is serialized by its own Write immediately
      // after its byte key. A null value in this map would throw a NullReferenceException at that
      // call.
      oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, this.defend_servants_.Count));
      Map<sbyte, ServantGuardData>.Enumerator enumerator = this.defend_servants_.GetEnumerator();
      while (enumerator.MoveNext())
      {
        oprot.WriteByte(enumerator.Current.Key);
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
    StringBuilder stringBuilder = new StringBuilder("HegemonyBuildData(");
    stringBuilder.Append("level_: ");
    stringBuilder.Append(this.level_);
    stringBuilder.Append(",last_update_time_: ");
    stringBuilder.Append(this.last_update_time_);
    stringBuilder.Append(",resources_warehouse_: ");
    stringBuilder.Append((object) this.resources_warehouse_);
    stringBuilder.Append(",last_gain_time_: ");
    stringBuilder.Append(this.last_gain_time_);
    stringBuilder.Append(",defend_servants_: ");
    // Both maps print through Map's own ToString.
    stringBuilder.Append((object) this.defend_servants_);
    stringBuilder.Append(")");
    return stringBuilder.ToString();
  }
}
