/*
 * Describes one chapter: a battle table keyed by signed byte, several display strings, a 16-bit
 * scene id and a signed-byte chapter id, with Thrift read, write and deep copy. Read accepts
 * fields 1 to 7 only when the wire type matches the member's type and skips everything else. Write
 * emits the battle map and the strings only when they are non-null, but always emits the two
 * numeric fields. Clone builds new battle entries from their sources and takes fresh string
 * copies, so the result shares no battle objects or string instances with src.
 */
#region Use

using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;
#endregion


public class ChapterCfgData : TBase
{
  #region Define
  /// <summary>
  /// Field 1. A ChapterCfgData is itself a value in ChapterCfg's chapter table, so this map is read
  /// and written nested inside that table's entries.
  /// </summary>
  public CoreSystem.Basis.Map<sbyte, BattleCfgData> battles_data_ = new CoreSystem.Basis.Map<sbyte, BattleCfgData>(0);
  public string chapter_name_ = "";
  public short chapter_scene_id_ = 0;
  public string chapter_scene_name_ = "";
  public string chapter_scene_desc_ = "";
  /// <summary>
  /// Field 6, carried on the wire as a Thrift byte, so it holds -128 to 127.
  /// </summary>
  public sbyte chapter_id_ = 0;
  public string chapter_index_name_ = "";
  #endregion

  #region Constructor
  public ChapterCfgData()
  {
  }

  public ChapterCfgData( ChapterCfgData src )
  {
    Clone(src);
  }
  #endregion

  #region Method
  /// <summary>
  /// string.Copy throws ArgumentNullException on null, so every string member of src must be
  /// non-null before cloning.
  /// </summary>
  public void Clone( ChapterCfgData src )
  {
    this.battles_data_.Reset(src.battles_data_.Count);
    foreach( KeyValuePair<sbyte, BattleCfgData> kvp in src.battles_data_)
    {
      sbyte kclone = 0;
      BattleCfgData vclone = new BattleCfgData();
      kclone = kvp.Key;
      vclone.Clone(kvp.Value);
      this.battles_data_[kclone] = vclone;
    }
    // string.Copy returns a new instance with the same text instead of sharing the source's
    // reference.
    this.chapter_name_ = string.Copy(src.chapter_name_);
    this.chapter_scene_id_ = src.chapter_scene_id_;
    this.chapter_scene_name_ = string.Copy(src.chapter_scene_name_);
    this.chapter_scene_desc_ = string.Copy(src.chapter_scene_desc_);
    this.chapter_id_ = src.chapter_id_;
    this.chapter_index_name_ = string.Copy(src.chapter_index_name_);
  }
  #endregion

  #region TBase

  public virtual void Read( TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { break; }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.Map) {
            {
              // Cleared before refilling, so reading into a used object replaces its battles
              // instead of adding to them.
              battles_data_.Clear();
              TMap _map142 = iprot.ReadMapBegin();
              battles_data_.Reset(_map142.Count);
              for( int _i143 = 0; _i143 < _map142.Count; ++_i143)
              {
                sbyte _key144 = 0;
                BattleCfgData _val145 = new BattleCfgData();
                _key144 = iprot.ReadByte();
                _val145.Read(iprot);
                battles_data_[_key144] = _val145;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            // Scalar and string fields simply overwrite the current value. An absent field keeps
            // the value already held, for example the empty-string default on a fresh object.
            chapter_name_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I16) {
            chapter_scene_id_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.String) {
            chapter_scene_name_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.String) {
            chapter_scene_desc_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.Byte) {
            chapter_id_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.String) {
            chapter_index_name_ = iprot.ReadString();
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
    TStruct struc = new TStruct("ChapterCfgData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (battles_data_ != null) {
      field.Name = "battles_data_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, battles_data_.Count));
        foreach (KeyValuePair<sbyte, BattleCfgData> _iter146 in battles_data_)
        {
          oprot.WriteByte(_iter146.Key);
          _iter146.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // A null string is omitted, so the reader keeps its own value for that id.
    if (chapter_name_ != null) {
      field.Name = "chapter_name_";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(chapter_name_);
      oprot.WriteFieldEnd();
    }
    // Numeric fields have no null state and are written unconditionally, so a scene id of 0 still
    // goes out as field 3.
    field.Name = "chapter_scene_id_";
    field.Type = TType.I16;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(chapter_scene_id_);
    oprot.WriteFieldEnd();
    if (chapter_scene_name_ != null) {
      field.Name = "chapter_scene_name_";
      field.Type = TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(chapter_scene_name_);
      oprot.WriteFieldEnd();
    }
    if (chapter_scene_desc_ != null) {
      field.Name = "chapter_scene_desc_";
      field.Type = TType.String;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(chapter_scene_desc_);
      oprot.WriteFieldEnd();
    }
    field.Name = "chapter_id_";
    field.Type = TType.Byte;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(chapter_id_);
    oprot.WriteFieldEnd();
    if (chapter_index_name_ != null) {
      field.Name = "chapter_index_name_";
      field.Type = TType.String;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(chapter_index_name_);
      oprot.WriteFieldEnd();
    }
    // The stop marker is what ends the reader's field loop. Without it, Read would carry on into
    // whatever data follows.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Append(object) on each map uses that map type's own ToString output. A null string member
  /// appends nothing.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("ChapterCfgData(");
    __sb.Append("battles_data_: ");
    __sb.Append(this.battles_data_);
    __sb.Append(",chapter_name_: ");
    __sb.Append(this.chapter_name_);
    __sb.Append(",chapter_scene_id_: ");
    __sb.Append(this.chapter_scene_id_);
    __sb.Append(",chapter_scene_name_: ");
    __sb.Append(this.chapter_scene_name_);
    __sb.Append(",chapter_scene_desc_: ");
    __sb.Append(this.chapter_scene_desc_);
    __sb.Append(",chapter_id_: ");
    __sb.Append(this.chapter_id_);
    __sb.Append(",chapter_index_name_: ");
    __sb.Append(this.chapter_index_name_);
    __sb.Append(")");
    return __sb.ToString();
  }

  #endregion

}
