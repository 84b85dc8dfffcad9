/*
 * Keeps a reset timestamp, a star counter and four keyed maps of mission entries, and moves them
 * between objects and a Thrift protocol. Clone copies every field from another instance, building
 * a new value object for each map entry. Read fills fields from a struct stream by numeric field
 * ID, and Write emits IDs 1 to 6 in ascending order followed by a stop marker. Read and Write must
 * agree on each map's key and value wire types, because the reader only accepts a field whose
 * header type matches.
 */
using System;
using System.Text;
using CoreSystem.Basis;
using Thrift;
using Thrift.Protocol;
/// <summary>
/// The numbers 1 reset_time_, 2 mission_data_, 3 mission_limit_, 4 reset_limit_, 5 hero_mission_
/// and 6 stars_count_ identify the fields on the wire, not their names, so changing a number makes
/// data written under the old number unreadable into that field.
/// </summary>
public class MissionTrack : TBase
{
  /// <summary>
  /// Wire field 1 as I64; Read only assigns it when field 1 arrives with type I64, otherwise the
  /// value already held stays.
  /// </summary>
  public long reset_time_;
  /// <summary>
  /// Keys are sbyte and go on the wire as Byte, so only -128 to 127 can be used as mission_data_
  /// keys. The map is created at declaration so Clone and Read can fill it straight away.
  /// </summary>
  public CoreSystem.Basis.Map<sbyte, MissionRecord > mission_data_ = new CoreSystem.Basis.Map<sbyte, MissionRecord >(0);
  public CoreSystem.Basis.Map<short, MissionLimit > mission_limit_ = new CoreSystem.Basis.Map<short, MissionLimit >(0);
  /// <summary>
  /// Both key and value are plain shorts, so Clone and Read copy them directly with no per-entry
  /// object.
  /// </summary>
  public CoreSystem.Basis.Map<short, short > reset_limit_ = new CoreSystem.Basis.Map<short, short >(0);
  public CoreSystem.Basis.Map<short, MissionScoreInfo > hero_mission_ = new CoreSystem.Basis.Map<short, MissionScoreInfo >(0);
  /// <summary>
  /// Wire field 6 as I32.
  /// </summary>
  public int stars_count_;
  public MissionTrack() {
    this.reset_time_ = 0;
    this.stars_count_ = 0;
  }
  /// <summary>
  /// Field initializers have already created all four maps before this body runs, so Clone can fill
  /// them without null checks.
  /// </summary>
  public MissionTrack(MissionTrack src) {
    this.Clone(src);
  }
  public void Clone(MissionTrack src) {
    this.reset_time_ = src.reset_time_;
    // Reset is given the source's entry count before the copy loop adds entries.
    this.mission_data_.Reset(src.mission_data_.Count);
    {
      Map<sbyte, MissionRecord >.Enumerator __enumerator = src.mission_data_.GetEnumerator();
      while (__enumerator.MoveNext()) {
        sbyte key = 0;
        // A new MissionRecord per entry, filled by its Clone, so this map holds its own objects
        // rather than the source's references.
        MissionRecord value = new MissionRecord();
        key = (sbyte)__enumerator.Current.Key;
        value.Clone(__enumerator.Current.Value);
        this.mission_data_[key] = value;
      }
    }
    this.mission_limit_.Reset(src.mission_limit_.Count);
    {
      Map<short, MissionLimit >.Enumerator __enumerator = src.mission_limit_.GetEnumerator();
      while (__enumerator.MoveNext()) {
        short key = 0;
        MissionLimit value = new MissionLimit();
        key = (short)__enumerator.Current.Key;
        value.Clone(__enumerator.Current.Value);
        this.mission_limit_[key] = value;
      }
    }
    this.reset_limit_.Reset(src.reset_limit_.Count);
    {
      Map<short, short >.Enumerator __enumerator = src.reset_limit_.GetEnumerator();
      while (__enumerator.MoveNext()) {
        short key = 0;
        short value = 0;
        key = (short)__enumerator.Current.Key;
        value = (short)__enumerator.Current.Value;
        this.reset_limit_[key] = value;
      }
    }
    // hero_mission_ is copied the same way, a new MissionScoreInfo per entry.
    this.hero_mission_.Reset(src.hero_mission_.Count);
    {
      Map<short, MissionScoreInfo >.Enumerator __enumerator = src.hero_mission_.GetEnumerator();
      while (__enumerator.MoveNext()) {
        short key = 0;
        MissionScoreInfo value = new MissionScoreInfo();
        key = (short)__enumerator.Current.Key;
        value.Clone(__enumerator.Current.Value);
        this.hero_mission_[key] = value;
      }
    }
    this.stars_count_ = src.stars_count_;
  }
  /// <summary>
  /// Reads field headers until the Stop marker. A known ID is accepted only when its wire type
  /// matches; a mismatched or unknown field is passed to TProtocolUtil.Skip so the stream stays
  /// aligned for the next header. Fields absent from the stream keep whatever value this object
  /// already held.
  /// </summary>
  public virtual void Read (TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField __field = iprot.ReadFieldBegin();
      if (__field.Type == TType.Stop) { 
        break;
      }
      switch (__field.ID)
      {
        case 1:
          if (__field.Type == TType.I64) {
            this.reset_time_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, __field.Type);
          }
          break;
        case 2:
          if (__field.Type == TType.Map) {
            {
              // The map is cleared only when field 2 is present, so a stream without field 2
              // leaves the old entries in place.
              this.mission_data_.Clear();
              TMap _map35 = iprot.ReadMapBegin();
              this.mission_data_.Reset(_map35.Count); 
              // The loop runs exactly the count from the map header, reading key then value, the
              // same order Write uses; a count of 0 leaves the map empty.
              for( int _i36 = 0; _i36 < _map35.Count; ++_i36)
              {
                sbyte _key37 = 0;
                MissionRecord _val38 = new MissionRecord();
                _key37 = iprot.ReadByte();
                // The value struct reads itself, consuming its own fields up to its stop marker
                // before the next key is read.
                _val38.Read(iprot);
                this.mission_data_[_key37] = _val38;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, __field.Type);
          }
          break;
        case 3:
          if (__field.Type == TType.Map) {
            {
              this.mission_limit_.Clear();
              TMap _map39 = iprot.ReadMapBegin();
              this.mission_limit_.Reset(_map39.Count); 
              for( int _i40 = 0; _i40 < _map39.Count; ++_i40)
              {
                short _key41 = 0;
                MissionLimit _val42 = new MissionLimit();
                _key41 = iprot.ReadI16();
                _val42.Read(iprot);
                this.mission_limit_[_key41] = _val42;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, __field.Type);
          }
          break;
        case 4:
          if (__field.Type == TType.Map) {
            {
              this.reset_limit_.Clear();
              TMap _map43 = iprot.ReadMapBegin();
              this.reset_limit_.Reset(_map43.Count); 
              for( int _i44 = 0; _i44 < _map43.Count; ++_i44)
              {
                short _key45 = 0;
                short _val46 = 0;
                // Key and value are both read as I16, matching the I16/I16 header Write emits for
                // field 4.
                _key45 = iprot.ReadI16();
                _val46 = iprot.ReadI16();
                this.reset_limit_[_key45] = _val46;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, __field.Type);
          }
          break;
        case 5:
          if (__field.Type == TType.Map) {
            {
              this.hero_mission_.Clear();
              TMap _map47 = iprot.ReadMapBegin();
              this.hero_mission_.Reset(_map47.Count); 
              for( int _i48 = 0; _i48 < _map47.Count; ++_i48)
              {
                short _key49 = 0;
                MissionScoreInfo _val50 = new MissionScoreInfo();
                _key49 = iprot.ReadI16();
                _val50.Read(iprot);
                this.hero_mission_[_key49] = _val50;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, __field.Type);
          }
          break;
        case 6:
          if (__field.Type == TType.I32) {
            this.stars_count_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, __field.Type);
          }
          break;
        default:
          TProtocolUtil.Skip(iprot, __field.Type);
          break;
      }
      // ReadFieldEnd runs for every field, including skipped ones, before the next header is read.
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// The primitive fields 1 and 6 are always written; each map field is written only when non-null.
  /// One TField is reused, its name, type and ID overwritten before each field.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct __struct = new TStruct("MissionTrack");
    oprot.WriteStructBegin(__struct);
    TField __field = new TField();
    __field.Name = "reset_time_";
    __field.Type = TType.I64;
    __field.ID = 1;
    oprot.WriteFieldBegin(__field);
    oprot.WriteI64(this.reset_time_);
    oprot.WriteFieldEnd();
    if (this.mission_data_ != null) {
      __field.Name = "mission_data_";
      __field.Type = TType.Map;
      __field.ID = 2;
      oprot.WriteFieldBegin(__field);
      {
        // The header carries key type, value type and count, and Read loops exactly that many
        // times, so the count must equal the number of pairs written after it.
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, this.mission_data_.Count));
        {
          Map<sbyte, MissionRecord >.Enumerator __enumerator = this.mission_data_.GetEnumerator();
          while (__enumerator.MoveNext()) {
            // The sbyte key goes out as a single Byte, matching Read's ReadByte for field 2.
            oprot.WriteByte(__enumerator.Current.Key);
            __enumerator.Current.Value.Write(oprot);
          }
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (this.mission_limit_ != null) {
      __field.Name = "mission_limit_";
      __field.Type = TType.Map;
      __field.ID = 3;
      oprot.WriteFieldBegin(__field);
      {
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, this.mission_limit_.Count));
        {
          Map<short, MissionLimit >.Enumerator __enumerator = this.mission_limit_.GetEnumerator();
          while (__enumerator.MoveNext()) {
            oprot.WriteI16(__enumerator.Current.Key);
            __enumerator.Current.Value.Write(oprot);
          }
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (this.reset_limit_ != null) {
      __field.Name = "reset_limit_";
      __field.Type = TType.Map;
      __field.ID = 4;
      oprot.WriteFieldBegin(__field);
      {
        oprot.WriteMapBegin(new TMap(TType.I16, TType.I16, this.reset_limit_.Count));
        {
          Map<short, short >.Enumerator __enumerator = this.reset_limit_.GetEnumerator();
          while (__enumerator.MoveNext()) {
            oprot.WriteI16(__enumerator.Current.Key);
            oprot.WriteI16(__enumerator.Current.Value);
          }
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (this.hero_mission_ != null) {
      __field.Name = "hero_mission_";
      __field.Type = TType.Map;
      __field.ID = 5;
      oprot.WriteFieldBegin(__field);
      {
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, this.hero_mission_.Count));
        {
          Map<short, MissionScoreInfo >.Enumerator __enumerator = this.hero_mission_.GetEnumerator();
          while (__enumerator.MoveNext()) {
            oprot.WriteI16(__enumerator.Current.Key);
            __enumerator.Current.Value.Write(oprot);
          }
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    __field.Name = "stars_count_";
    __field.Type = TType.I32;
    __field.ID = 6;
    oprot.WriteFieldBegin(__field);
    oprot.WriteI32(this.stars_count_);
    oprot.WriteFieldEnd();
    // The stop marker is what ends Read's loop on the other side.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Output has the form MissionTrack(reset_time_: 0,mission_data_: ...,stars_count_: 0); each map
  /// is appended through its own ToString.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MissionTrack(");
    __sb.Append("reset_time_: ");
    __sb.Append(this.reset_time_);
    __sb.Append(",mission_data_: ");
    __sb.Append(this.mission_data_);
    __sb.Append(",mission_limit_: ");
    __sb.Append(this.mission_limit_);
    __sb.Append(",reset_limit_: ");
    __sb.Append(this.reset_limit_);
    __sb.Append(",hero_mission_: ");
    __sb.Append(this.hero_mission_);
    __sb.Append(",stars_count_: ");
    __sb.Append(this.stars_count_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
