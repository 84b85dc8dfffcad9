/*
 * Aggregates small counters and flags, a nested BaseCamp, a map from sbyte keys to
 * HegemonyBuildData and a list of BattleRecord, and round-trips them through Thrift under field
 * IDs 1 to 9 and 13 to 15. Clone deep-copies by creating fresh HegemonyBuildData and BattleRecord
 * objects and by cloning into the existing base_camp_. Read and Write recurse into those nested
 * types in the same order. Read and Write are virtual, so a HegemonyFullData held through a
 * HegemonyData reference still serializes its extra fields.
 */
using System;
using System.Text;
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Protocol;

public class HegemonyData : TBase
{
  public sbyte status_ = 0;

  public sbyte lock_ = 0;

  /// <summary>
  /// Defaults to -1, set both here and in the constructor, so a fresh instance holds -1 rather than
  /// 0 until Read or Clone replaces it.
  /// </summary>
  public short point_ = -1;

  public sbyte match_status_ = 0;

  public long protect_time_ = 0L;

  public short winning_streak_ = 0;

  public short day_match_count_ = 0;

  public int team_fight_point_ = 0;

  public int rank_ = 0;

  /// <summary>
  /// Created eagerly because Clone and Read fill this instance in place rather than replacing it.
  /// If it were set to null, both would throw.
  /// </summary>
  public BaseCamp base_camp_ = new BaseCamp();

  public Map<sbyte, HegemonyBuildData> builds_ = new Map<sbyte, HegemonyBuildData>(0);

  public List<BattleRecord> battle_record_ = new List<BattleRecord>();

  public HegemonyData()
  {
    this.status_ = 0;
    this.point_ = -1;
  }

  public HegemonyData(HegemonyData src)
  {
    this.Clone(src);
  }

  /// <summary>
  /// Scalars are copied directly, and base_camp_ is filled in place from src.base_camp_. src must
  /// have non-null base_camp_, builds_ and battle_record_, because each one is dereferenced.
  /// </summary>
  public void Clone(HegemonyData src)
  {
    this.status_ = src.status_;
    this.lock_ = src.lock_;
    this.point_ = src.point_;
    this.match_status_ = src.match_status_;
    this.protect_time_ = src.protect_time_;
    this.winning_streak_ = src.winning_streak_;
    this.day_match_count_ = src.day_match_count_;
    this.team_fight_point_ = src.team_fight_point_;
    this.rank_ = src.rank_;
    this.base_camp_.Clone(src.base_camp_);
    this.builds_.Reset(src.builds_.Count);
    Map<sbyte, HegemonyBuildData>.Enumerator buildEnumerator = src.builds_.GetEnumerator();
    while (buildEnumerator.MoveNext())
    {
      HegemonyBuildData hegemonyBuildData = new HegemonyBuildData();
      sbyte key = buildEnumerator.Current.Key;
      hegemonyBuildData.Clone(buildEnumerator.Current.Value);
      this.builds_[key] = hegemonyBuildData;
    }
    // Clear must come before the Capacity assignment, because List<T> throws
    // ArgumentOutOfRangeException when Capacity is set below Count. With 5 old records and 2 in
    // src, setting Capacity to 2 first would throw.
    this.battle_record_.Clear();
    this.battle_record_.Capacity = src.battle_record_.Count;
    for (int index = 0; index < src.battle_record_.Count; ++index)
    {
      // A new BattleRecord is made for each entry, so the two lists share no record objects.
      BattleRecord battleRecord = new BattleRecord();
      battleRecord.Clone(src.battle_record_[index]);
      this.battle_record_.Add(battleRecord);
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
      // IDs 10 to 12 have no case and are skipped like any other unknown ID.
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.Byte)
            this.status_ = iprot.ReadByte();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 2:
          if (field.Type == TType.Byte)
            this.lock_ = iprot.ReadByte();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 3:
          if (field.Type == TType.I16)
            this.point_ = iprot.ReadI16();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 4:
          if (field.Type == TType.Byte)
            this.match_status_ = iprot.ReadByte();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 5:
          if (field.Type == TType.I64)
            this.protect_time_ = iprot.ReadI64();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 6:
          if (field.Type == TType.I16)
            this.winning_streak_ = iprot.ReadI16();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 7:
          if (field.Type == TType.I16)
            this.day_match_count_ = iprot.ReadI16();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 8:
          if (field.Type == TType.I32)
            this.team_fight_point_ = iprot.ReadI32();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 9:
          if (field.Type == TType.I32)
            this.rank_ = iprot.ReadI32();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 13:
          // base_camp_ is read in place without being cleared first. What happens to its members
          // that are absent from the stream depends on BaseCamp.Read.
          if (field.Type == TType.Struct)
            this.base_camp_.Read(iprot);
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 14:
          if (field.Type == TType.Map)
          {
            this.builds_.Clear();
            TMap tmap = iprot.ReadMapBegin();
            this.builds_.Reset(tmap.Count);
            for (int index = 0; index < tmap.Count; ++index)
            {
              // A fresh HegemonyBuildData starts with level_ 1, so a build whose struct lacks
              // field 1 comes back at level 1 rather than 0.
              HegemonyBuildData hegemonyBuildData = new HegemonyBuildData();
              sbyte key = iprot.ReadByte();
              hegemonyBuildData.Read(iprot);
              this.builds_[key] = hegemonyBuildData;
            }
            iprot.ReadMapEnd();
          }
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 15:
          if (field.Type == TType.List)
          {
            // The same Clear-before-Capacity order as in Clone applies here. Records are appended
            // in stream order, so list index i matches the i-th element that Write emitted.
            this.battle_record_.Clear();
            TList tlist = iprot.ReadListBegin();
            this.battle_record_.Capacity = tlist.Count;
            for (int index = 0; index < tlist.Count; ++index)
            {
              BattleRecord battleRecord = new BattleRecord();
              battleRecord.Read(iprot);
              this.battle_record_.Add(battleRecord);
            }
            iprot.ReadListEnd();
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

  /// <summary>
  /// Scalar fields 1 to 9 are always written. base_camp_, builds_ and battle_record_ are written
  /// only when non-null, and Read leaves the matching members untouched when they are missing.
  /// </summary>
  public virtual void Write(TProtocol oprot)
  {
    TStruct tstruct = new TStruct("HegemonyData");
    oprot.WriteStructBegin(tstruct);
    TField field = new TField();
    field.Name = "status_";
    field.Type = TType.Byte;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(this.status_);
    oprot.WriteFieldEnd();
    field.Name = "lock_";
    field.Type = TType.Byte;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(this.lock_);
    oprot.WriteFieldEnd();
    field.Name = "point_";
    field.Type = TType.I16;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(this.point_);
    oprot.WriteFieldEnd();
    field.Name = "match_status_";
    field.Type = TType.Byte;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(this.match_status_);
    oprot.WriteFieldEnd();
    field.Name = "protect_time_";
    field.Type = TType.I64;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(this.protect_time_);
    oprot.WriteFieldEnd();
    field.Name = "winning_streak_";
    field.Type = TType.I16;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(this.winning_streak_);
    oprot.WriteFieldEnd();
    field.Name = "day_match_count_";
    field.Type = TType.I16;
    field.ID = 7;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(this.day_match_count_);
    oprot.WriteFieldEnd();
    field.Name = "team_fight_point_";
    field.Type = TType.I32;
    field.ID = 8;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.team_fight_point_);
    oprot.WriteFieldEnd();
    field.Name = "rank_";
    field.Type = TType.I32;
    field.ID = 9;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.rank_);
    oprot.WriteFieldEnd();
    if (this.base_camp_ != null)
    {
      field.Name = "base_camp_";
      field.Type = TType.Struct;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      this.base_camp_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (this.builds_ != null)
    {
      field.Name = "builds_";
      field.Type = TType.Map;
      field.ID = 14;
      oprot.WriteFieldBegin(field);
      oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, this.builds_.Count));
      Map<sbyte, HegemonyBuildData>.Enumerator enumerator = this.builds_.GetEnumerator();
      while (enumerator.MoveNext())
      {
        oprot.WriteByte(enumerator.Current.Key);
        enumerator.Current.Value.Write(oprot);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    if (this.battle_record_ != null)
    {
      field.Name = "battle_record_";
      field.Type = TType.List;
      field.ID = 15;
      oprot.WriteFieldBegin(field);
      // The list header declares Struct elements and the count. Each BattleRecord is written by
      // its own Write in index order, so a null element would throw here.
      oprot.WriteListBegin(new TList(TType.Struct, this.battle_record_.Count));
      for (int index = 0; index < this.battle_record_.Count; ++index)
        this.battle_record_[index].Write(oprot);
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString()
  {
    StringBuilder stringBuilder = new StringBuilder("HegemonyData(");
    stringBuilder.Append("status_: ");
    stringBuilder.Append(this.status_);
    stringBuilder.Append(",lock_: ");
    stringBuilder.Append(this.lock_);
    stringBuilder.Append(",point_: ");
    stringBuilder.Append(this.point_);
    stringBuilder.Append(",match_status_: ");
    stringBuilder.Append(this.match_status_);
    stringBuilder.Append(",protect_time_: ");
    stringBuilder.Append(this.protect_time_);
    stringBuilder.Append(",winning_streak_: ");
    stringBuilder.Append(this.winning_streak_);
    stringBuilder.Append(",day_match_count_: ");
    stringBuilder.Append(this.day_match_count_);
    stringBuilder.Append(",team_fight_point_: ");
    stringBuilder.Append(this.team_fight_point_);
    stringBuilder.Append(",rank_: ");
    stringBuilder.Append(this.rank_);
    stringBuilder.Append(",base_camp_: ");
    // Only base_camp_ is null-guarded here. builds_ and battle_record_ go through their own
    // ToString, and for List<T> that is the type name rather than the elements.
    stringBuilder.Append(this.base_camp_ != null ? this.base_camp_.ToString() : "<null>");
    stringBuilder.Append(",builds_: ");
    stringBuilder.Append((object) this.builds_);
    stringBuilder.Append(",battle_record_: ");
    stringBuilder.Append((object) this.battle_record_);
    stringBuilder.Append(")");
    return stringBuilder.ToString();
  }
}
