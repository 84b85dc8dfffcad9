/*
 * Carries a player's lock, point and status values together with two sets of changes keyed by
 * small signed ids: one of practice positions and one of building data. The object converts them
 * to and from Thrift. Read fills the scalar fields from ids 1 to 4 and rebuilds each map from ids
 * 12 and 13. For each entry it creates a fresh value object and decodes it with that object's own
 * Read. Write emits the scalars unconditionally, and each map as a Byte-to-Struct header followed
 * by key and value pairs. Clone follows the same per-entry pattern, so the copy's maps hold their
 * own value objects rather than the source's.
 */
using System;
using System.Text;
using System.Collections.Generic;
using CoreSystem.Basis;
using Thrift.Collections;
using Thrift.Protocol;

//霸业更新数据
public class MiscHegemonyUpdateData : TBase
{
  public long player_id_;
  public sbyte lock_;
  public short point_;
  public sbyte status_;
  /// <summary>
  /// Created by the initializers. Read and Clone refill these same map instances rather than
  /// assigning new ones.
  /// </summary>
  public Map<sbyte, PracticePos> train_pos_changes_ = new Map<sbyte, PracticePos>(0);
  public Map<sbyte, HegemonyBuildData> builds_changes_ = new Map<sbyte, HegemonyBuildData>(0);

  public MiscHegemonyUpdateData()
  {
    this.player_id_ = 0L;
    this.lock_ = (sbyte) 0;
    this.point_ = (short) 0;
    this.status_ = (sbyte) 0;
  }

  public MiscHegemonyUpdateData(MiscHegemonyUpdateData src)
  {
    this.Clone(src);
  }

  public void Clone(MiscHegemonyUpdateData src)
  {
    this.player_id_ = src.player_id_;
    this.lock_ = src.lock_;
    this.point_ = src.point_;
    this.status_ = src.status_;
    // Reset receives the source's entry count before the loop, the same call Read makes with the
    // count from the header.
    this.train_pos_changes_.Reset(src.train_pos_changes_.Count);
    Map<sbyte, PracticePos>.Enumerator enumerator1 = src.train_pos_changes_.GetEnumerator();
    while (enumerator1.MoveNext())
    {
      sbyte key = (sbyte) 0;
      // A new PracticePos for each entry, filled by Clone, keeps every copied value a separate
      // object from the source's.
      PracticePos practicePos = new PracticePos();
      KeyValuePair<sbyte, PracticePos> current = enumerator1.Current;
      key = current.Key;
      practicePos.Clone(enumerator1.Current.Value);
      train_pos_changes_[key] = practicePos;
    }
    // The second map is copied the same way, independently of the first.
    builds_changes_.Reset(src.builds_changes_.Count);
    Map<sbyte, HegemonyBuildData>.Enumerator enumerator2 = src.builds_changes_.GetEnumerator();
    while (enumerator2.MoveNext())
    {
      sbyte key = (sbyte) 0;
      HegemonyBuildData hegemonyBuildData = new HegemonyBuildData();
      KeyValuePair<sbyte, HegemonyBuildData> current = enumerator2.Current;
      key = current.Key;
      hegemonyBuildData.Clone(enumerator2.Current.Value);
      builds_changes_[key] = hegemonyBuildData;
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
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I64)
          {
            this.player_id_ = iprot.ReadI64();
            break;
          }
          TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 2:
          // lock_ and status_ both travel as Byte but under different ids, so the id alone decides
          // which field a byte fills.
          if (field.Type == TType.Byte)
          {
            this.lock_ = iprot.ReadByte();
            break;
          }
          TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 3:
          if (field.Type == TType.I16)
          {
            this.point_ = iprot.ReadI16();
            break;
          }
          TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 4:
          if (field.Type == TType.Byte)
          {
            this.status_ = iprot.ReadByte();
            break;
          }
          TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 12:
          if (field.Type == TType.Map)
          {
            // The map is cleared, then given the header count through Reset, before any entry is
            // read.
            this.train_pos_changes_.Clear();
            TMap tmap = iprot.ReadMapBegin();
            this.train_pos_changes_.Reset(tmap.Count);
            for (int index = 0; index < tmap.Count; ++index)
            {
              sbyte key = (sbyte) 0;
              PracticePos practicePos = new PracticePos();
              // Each entry on the wire is a byte key followed immediately by its struct, so the
              // key must be read before the value.
              key = iprot.ReadByte();
              practicePos.Read(iprot);
              // For example, a header with count 2 leads to two passes, each reading one key byte
              // and then one PracticePos.
              this.train_pos_changes_[key] = practicePos;
            }
            iprot.ReadMapEnd();
            break;
          }
          TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 13:
          if (field.Type == TType.Map)
          {
            this.builds_changes_.Clear();
            TMap tmap = iprot.ReadMapBegin();
            this.builds_changes_.Reset(tmap.Count);
            for (int index = 0; index < tmap.Count; ++index)
            {
              sbyte key = (sbyte) 0;
              // A fresh object for each entry; reusing a single instance would make every key
              // refer to the same value.
              HegemonyBuildData hegemonyBuildData = new HegemonyBuildData();
              key = iprot.ReadByte();
              hegemonyBuildData.Read(iprot);
              this.builds_changes_[key] = hegemonyBuildData;
            }
            iprot.ReadMapEnd();
            break;
          }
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
    TStruct structure = new TStruct(nameof (MiscHegemonyUpdateData));
    oprot.WriteStructBegin(structure);
    TField tfield = new TField();
    tfield.Name = "player_id_";
    tfield.Type = TType.I64;
    tfield.ID = (short) 1;
    oprot.WriteFieldBegin(tfield);
    oprot.WriteI64(this.player_id_);
    oprot.WriteFieldEnd();
    tfield.Name = "lock_";
    tfield.Type = TType.Byte;
    tfield.ID = (short) 2;
    oprot.WriteFieldBegin(tfield);
    oprot.WriteByte(this.lock_);
    oprot.WriteFieldEnd();
    tfield.Name = "point_";
    tfield.Type = TType.I16;
    tfield.ID = (short) 3;
    oprot.WriteFieldBegin(tfield);
    oprot.WriteI16(this.point_);
    oprot.WriteFieldEnd();
    tfield.Name = "status_";
    tfield.Type = TType.Byte;
    tfield.ID = (short) 4;
    oprot.WriteFieldBegin(tfield);
    oprot.WriteByte(this.status_);
    oprot.WriteFieldEnd();
    // The header declares Byte keys, Struct values and the entry count before any pair. The count
    // must therefore equal the number of pairs the loop writes.
    if (this.train_pos_changes_ != null)
    {
      tfield.Name = "train_pos_changes_";
      tfield.Type = TType.Map;
      tfield.ID = (short) 12;
      oprot.WriteFieldBegin(tfield);
      oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, this.train_pos_changes_.Count));
      Map<sbyte, PracticePos>.Enumerator enumerator = this.train_pos_changes_.GetEnumerator();
      while (enumerator.MoveNext())
      {
        // Key and value are written as a pair in enumeration order, which mirrors how Read
        // consumes them.
        oprot.WriteByte(enumerator.Current.Key);
        enumerator.Current.Value.Write(oprot);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    if (this.builds_changes_ != null)
    {
      tfield.Name = "builds_changes_";
      tfield.Type = TType.Map;
      tfield.ID = (short) 13;
      oprot.WriteFieldBegin(tfield);
      oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, this.builds_changes_.Count));
      Map<sbyte, HegemonyBuildData>.Enumerator enumerator = this.builds_changes_.GetEnumerator();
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
    StringBuilder stringBuilder = new StringBuilder("MiscHegemonyUpdateData(");
    stringBuilder.Append("player_id_: ");
    stringBuilder.Append(this.player_id_);
    stringBuilder.Append(",lock_: ");
    stringBuilder.Append(this.lock_);
    stringBuilder.Append(",point_: ");
    stringBuilder.Append(this.point_);
    stringBuilder.Append(",status_: ");
    stringBuilder.Append(this.status_);
    stringBuilder.Append(",train_pos_changes_: ");
    // The map is appended as an object, so the output is whatever Map's ToString returns.
    stringBuilder.Append((object) this.train_pos_changes_);
    stringBuilder.Append(",builds_changes_: ");
    stringBuilder.Append((object) this.builds_changes_);
    stringBuilder.Append(")");
    return stringBuilder.ToString();
  }
}
