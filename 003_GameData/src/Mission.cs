/*
 * Defines three Thrift-serializable records for mission progress: a score entry per scene, a pair
 * of attempt counters, and a record holding two lists of score entries plus pass counters and
 * flags. Each type has a copy constructor that delegates to Clone, a Read that fills fields from a
 * TProtocol by field ID, a Write that emits them in ID order ending with a field stop, and a
 * ToString for diagnostics. MissionRecord nests MissionScoreInfo: its Clone, Read and Write call
 * the element type's own Clone, Read and Write for each list entry, so the element's wire format
 * sits inside the record's lists.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// Score entry carried on the wire as field IDs 1 and 4. Those IDs, not the declaration order or
/// the names, are what a peer must agree on.
/// </summary>
public class MissionScoreInfo : TBase
{
  public short scene_no_ = 0;
  public sbyte most_value_grade = 0;

  public MissionScoreInfo()
  {
  }

  /// <summary>
  /// Copy constructor: it starts from the field defaults and then overwrites both values through
  /// Clone, so src must not be null.
  /// </summary>
  public MissionScoreInfo(MissionScoreInfo src)
  {
    this.Clone(src);
  }

  public void Clone(MissionScoreInfo src)
  {
    this.scene_no_ = src.scene_no_;
    this.most_value_grade = src.most_value_grade;
  }

  /// <summary>
  /// Reads fields until the Stop marker. IDs other than 1 and 4 are skipped rather than rejected,
  /// as are known IDs with an unexpected wire type. Any field absent from the stream keeps its
  /// current value, so reading into a reused instance keeps whatever it held before.
  /// </summary>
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
          // The type check matters because reading a value of another wire type as I16 would leave
          // the stream misaligned. Skip consumes the whole value instead, so the next
          // ReadFieldBegin starts at a field boundary.
          if (field.Type == TType.I16) {
            {
              this.scene_no_ = iprot.ReadI16();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Byte) {
            {
              this.most_value_grade = iprot.ReadByte();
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

  /// <summary>
  /// Both fields are written even at their zero defaults, followed by the Stop marker that ends the
  /// reader's loop.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("MissionScoreInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "scene_no_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(this.scene_no_);
    oprot.WriteFieldEnd();
    field.Name = "most_value_grade";
    field.Type = TType.Byte;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(this.most_value_grade);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// For scene_no_ 3 and grade 2 this yields MissionScoreInfo(scene_no_: 3,most_value_grade: 2).
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MissionScoreInfo(");
    __sb.Append("scene_no_: ");
    __sb.Append(this.scene_no_);
    __sb.Append(",most_value_grade: ");
    __sb.Append(this.most_value_grade);
    __sb.Append(")");
    return __sb.ToString();
  }
}

/// <summary>
/// Pair of attempt counters carried as field IDs 2 and 3. Read ignores any other ID.
/// </summary>
public class MissionLimit : TBase
{
  public short try_times_ = 0;
  public short auto_try_times_ = 0;

  public MissionLimit()
  {
  }

  public MissionLimit(MissionLimit src)
  {
    this.Clone(src);
  }

  public void Clone(MissionLimit src)
  {
    this.try_times_ = src.try_times_;
    this.auto_try_times_ = src.auto_try_times_;
  }

  /// <summary>
  /// Same loop as MissionScoreInfo.Read. IDs 2 and 3 are read when typed I16, everything else is
  /// skipped, and missing fields keep their prior values.
  /// </summary>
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
        case 2:
          if (field.Type == TType.I16) {
            {
              this.try_times_ = iprot.ReadI16();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I16) {
            {
              this.auto_try_times_ = iprot.ReadI16();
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

  /// <summary>
  /// Writes ID 2, then ID 3, then Stop. The Read above dispatches on ID inside a loop, so it would
  /// also accept these fields in the other order.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("MissionLimit");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "try_times_";
    field.Type = TType.I16;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(this.try_times_);
    oprot.WriteFieldEnd();
    field.Name = "auto_try_times_";
    field.Type = TType.I16;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(this.auto_try_times_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MissionLimit(");
    __sb.Append("try_times_: ");
    __sb.Append(this.try_times_);
    __sb.Append(",auto_try_times_: ");
    __sb.Append(this.auto_try_times_);
    __sb.Append(")");
    return __sb.ToString();
  }
}

/// <summary>
/// Mission progress record with field IDs 1 to 6: two score lists, a flag, two pass counters and a
/// reward marker.
/// </summary>
public class MissionRecord : TBase
{
  public List<MissionScoreInfo> level_general_ = new List<MissionScoreInfo>();
  public List<MissionScoreInfo> level_elite_ = new List<MissionScoreInfo>();
  public bool perfectpass_flag = false;
  public int general_pass_times_ = 0;
  public int elite_pass_times_ = 0;
  public sbyte battle_pass_reward_ = 0;

  public MissionRecord()
  {
    perfectpass_flag = false;
    battle_pass_reward_ = 0;
  }

  public MissionRecord(MissionRecord src)
  {
    this.Clone(src);
  }

  /// <summary>
  /// Deep copy: each list is cleared and refilled with fresh MissionScoreInfo copies, so later
  /// edits to src's entries do not reach this record. Capacity is set to the source count first;
  /// for example, 5 entries reserve room for 5 before the loop adds them.
  /// </summary>
  public void Clone(MissionRecord src)
  {
    this.level_general_.Clear();
    this.level_general_.Capacity = src.level_general_.Count;
    for (int _i0 = 0; _i0 < src.level_general_.Count; ++_i0)
    {
      var elem = new MissionScoreInfo();
      elem.Clone(src.level_general_[_i0]);
      this.level_general_.Add(elem);
    }
    this.level_elite_.Clear();
    this.level_elite_.Capacity = src.level_elite_.Count;
    for (int _i2 = 0; _i2 < src.level_elite_.Count; ++_i2)
    {
      var elem = new MissionScoreInfo();
      elem.Clone(src.level_elite_[_i2]);
      this.level_elite_.Add(elem);
    }
    this.perfectpass_flag = src.perfectpass_flag;
    this.general_pass_times_ = src.general_pass_times_;
    this.elite_pass_times_ = src.elite_pass_times_;
    this.battle_pass_reward_ = src.battle_pass_reward_;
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
          // A list present in the stream replaces the old contents, because Clear runs before the
          // header is read. The header's count drives the loop, and each element is a nested
          // struct read by MissionScoreInfo.Read. For example, a count of 2 reads two complete
          // score structs before ReadListEnd.
          if (field.Type == TType.List) {
            {
              this.level_general_.Clear();
              TList _list4 = iprot.ReadListBegin();
              this.level_general_.Capacity = _list4.Count;
              for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
              {
                MissionScoreInfo _elem6 = new MissionScoreInfo();
                  _elem6.Read(iprot);
                this.level_general_.Add(_elem6);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.List) {
            {
              // The elite list follows the same replace-on-read rule. If field 2 is absent, the
              // old elite entries stay.
              this.level_elite_.Clear();
              TList _list7 = iprot.ReadListBegin();
              this.level_elite_.Capacity = _list7.Count;
              for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
              {
                MissionScoreInfo _elem9 = new MissionScoreInfo();
                  _elem9.Read(iprot);
                this.level_elite_.Add(_elem9);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Bool) {
            {
              this.perfectpass_flag = iprot.ReadBool();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            {
              this.general_pass_times_ = iprot.ReadI32();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I32) {
            {
              this.elite_pass_times_ = iprot.ReadI32();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.Byte) {
            {
              this.battle_pass_reward_ = iprot.ReadByte();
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
    TStruct struc = new TStruct("MissionRecord");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A list is written only when non-null; a null list is left out of the stream, and the reader
    // then keeps whatever it held for that ID. Each list is framed with element type Struct and
    // its count. For example, 3 entries produce a header of count 3 followed by three score
    // structs.
    if (this.level_general_ != null) {
      field.Name = "level_general_";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteListBegin(new TList(TType.Struct, this.level_general_.Count));
      foreach (MissionScoreInfo _iter10 in this.level_general_)
      {
        _iter10.Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    if (this.level_elite_ != null) {
      field.Name = "level_elite_";
      field.Type = TType.List;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteListBegin(new TList(TType.Struct, this.level_elite_.Count));
      foreach (MissionScoreInfo _iter11 in this.level_elite_)
      {
        _iter11.Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    // Scalar fields 3 to 6 are always written, including false and zero values.
    field.Name = "perfectpass_flag";
    field.Type = TType.Bool;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteBool(this.perfectpass_flag);
    oprot.WriteFieldEnd();
    field.Name = "general_pass_times_";
    field.Type = TType.I32;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.general_pass_times_);
    oprot.WriteFieldEnd();
    field.Name = "elite_pass_times_";
    field.Type = TType.I32;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.elite_pass_times_);
    oprot.WriteFieldEnd();
    field.Name = "battle_pass_reward_";
    field.Type = TType.Byte;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(this.battle_pass_reward_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// The lists go through List's own ToString, which gives the type name rather than the entries.
  /// Only the scalars print their values.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MissionRecord(");
    __sb.Append("level_general_: ");
    __sb.Append(this.level_general_);
    __sb.Append(",level_elite_: ");
    __sb.Append(this.level_elite_);
    __sb.Append(",perfectpass_flag: ");
    __sb.Append(this.perfectpass_flag);
    __sb.Append(",general_pass_times_: ");
    __sb.Append(this.general_pass_times_);
    __sb.Append(",elite_pass_times_: ");
    __sb.Append(this.elite_pass_times_);
    __sb.Append(",battle_pass_reward_: ");
    __sb.Append(this.battle_pass_reward_);
    __sb.Append(")");
    return __sb.ToString();
  }
}
