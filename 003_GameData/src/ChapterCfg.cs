/*
 * Holds chapter configuration in two keyed tables, one with chapter entries keyed by signed byte
 * and one with hero mission entries keyed by 16-bit integer, and moves both to and from a Thrift
 * protocol. Read walks the incoming fields until the stop marker and refills a table when field 1
 * or 8 arrives as a map; it skips any other field. Write emits the same two field ids, with byte
 * or I16 keys and struct values. Clone and the copy constructor make a deep copy: they create
 * fresh value objects and have each one copy itself from its source, so later edits to the copy's
 * entries do not reach the source's.
 */
#region Use

using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;
#endregion


public class ChapterCfg : TBase
{
  #region Define
  /// <summary>
  /// Keyed by sbyte, so at most 256 distinct chapter keys (-128 to 127) can exist. It travels as
  /// field 1 with Thrift byte keys.
  /// </summary>
  public CoreSystem.Basis.Map<sbyte, ChapterCfgData> chapters_data_ = new CoreSystem.Basis.Map<sbyte, ChapterCfgData>(0);
  /// <summary>
  /// Travels as field 8 with I16 keys. Read fills it only when id 8 arrives typed as a map.
  /// </summary>
  public CoreSystem.Basis.Map<short, HeroMissionInfo> hero_missions_ = new CoreSystem.Basis.Map<short, HeroMissionInfo>(0);
  #endregion

  #region Constructor
  public ChapterCfg()
  {
  }

  public ChapterCfg( ChapterCfg src )
  {
    Clone(src);
  }
  #endregion

  #region Method
  /// <summary>
  /// Each value is a new object filled by its own Clone, so the copy shares no value objects with
  /// src. The keys are value types and are copied as they are.
  /// </summary>
  public void Clone( ChapterCfg src )
  {
    this.chapters_data_.Reset(src.chapters_data_.Count);
    foreach( KeyValuePair<sbyte, ChapterCfgData> kvp in src.chapters_data_)
    {
      sbyte kclone = 0;
      ChapterCfgData vclone = new ChapterCfgData();
      kclone = kvp.Key;
      vclone.Clone(kvp.Value);
      this.chapters_data_[kclone] = vclone;
    }
    this.hero_missions_.Reset(src.hero_missions_.Count);
    foreach( KeyValuePair<short, HeroMissionInfo> kvp in src.hero_missions_)
    {
      short kclone = 0;
      HeroMissionInfo vclone = new HeroMissionInfo();
      kclone = kvp.Key;
      vclone.Clone(kvp.Value);
      this.hero_missions_[kclone] = vclone;
    }
  }
  #endregion

  #region TBase

  public virtual void Read( TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      // The stop marker ends the struct. A member whose field id never appears before the stop
      // keeps the value it already held.
      if (field.Type == TType.Stop) { break; }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.Map) {
            {
              // The table is cleared before refilling, so a repeated Read replaces the entries
              // rather than merging with them. If field 1 is absent from the stream, the old table
              // stays as it was.
              chapters_data_.Clear();
              TMap _map147 = iprot.ReadMapBegin();
              chapters_data_.Reset(_map147.Count);
              for( int _i148 = 0; _i148 < _map147.Count; ++_i148)
              {
                sbyte _key149 = 0;
                ChapterCfgData _val150 = new ChapterCfgData();
                _key149 = iprot.ReadByte();
                // Each value consumes its own nested struct from the protocol, so keys and values
                // must alternate exactly as Write emits them.
                _val150.Read(iprot);
                chapters_data_[_key149] = _val150;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            // A field 1 that arrives with the wrong type is skipped whole rather than misread,
            // which keeps the stream aligned for the fields that follow.
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.Map) {
            {
              hero_missions_.Clear();
              TMap _map151 = iprot.ReadMapBegin();
              hero_missions_.Reset(_map151.Count);
              for( int _i152 = 0; _i152 < _map151.Count; ++_i152)
              {
                short _key153 = 0;
                HeroMissionInfo _val154 = new HeroMissionInfo();
                _key153 = iprot.ReadI16();
                _val154.Read(iprot);
                hero_missions_[_key153] = _val154;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown ids are skipped, so reading goes on past fields this class does not define.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("ChapterCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null table is left out entirely, and a reader then keeps whatever its own table already
    // held.
    if (chapters_data_ != null) {
      field.Name = "chapters_data_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // The map header carries the key type, the value type and the count. Read uses that count
        // as its loop bound.
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, chapters_data_.Count));
        foreach (KeyValuePair<sbyte, ChapterCfgData> _iter155 in chapters_data_)
        {
          oprot.WriteByte(_iter155.Key);
          _iter155.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (hero_missions_ != null) {
      field.Name = "hero_missions_";
      field.Type = TType.Map;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, hero_missions_.Count));
        foreach (KeyValuePair<short, HeroMissionInfo> _iter156 in hero_missions_)
        {
          oprot.WriteI16(_iter156.Key);
          _iter156.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("ChapterCfg(");
    __sb.Append("chapters_data_: ");
    __sb.Append(this.chapters_data_);
    __sb.Append(",hero_missions_: ");
    __sb.Append(this.hero_missions_);
    __sb.Append(")");
    return __sb.ToString();
  }

  #endregion

}
