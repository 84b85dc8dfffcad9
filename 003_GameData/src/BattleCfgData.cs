// Thrift-generated form, written from its callers: one battle (chapter) and its levels
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class BattleCfgData : TBase
{
  /// <summary>
  /// Sent as a Thrift Byte in field 1, so the id is signed and must lie in -128..127.
  /// </summary>
  public sbyte battle_id_ = 0;
  /// <summary>
  /// The three strings start as "" rather than null. Write omits a null string, and a reader then
  /// keeps its own "" default for that field.
  /// </summary>
  public string battle_name_ = "";
  public string battle_icon_ = "";
  public string battle_map_ = "";
  /// <summary>
  /// Both level lists start empty, not null, so a fresh object writes fields 5 and 6 as lists of
  /// zero elements.
  /// </summary>
  public List<SceneInfoCfgData> normal_level_ = new List<SceneInfoCfgData>();
  public List<SceneInfoCfgData> elite_level_ = new List<SceneInfoCfgData>();
  /// <summary>
  /// The three ints are always written, 0 included, as fields 7, 8 and 9.
  /// </summary>
  public int normal_pass_times_ = 0;
  public int elite_pass_times_ = 0;
  public int open_flag_ = 0;

  public BattleCfgData() {
  }

  public BattleCfgData(BattleCfgData src) {
    Clone(src);
  }

  /// <summary>
  /// Strings are shared by reference, which is harmless because C# strings cannot change. The lists
  /// are rebuilt so that neither object sees later edits to the other's lists.
  /// </summary>
  public void Clone(BattleCfgData src) {
    this.battle_id_ = src.battle_id_;
    this.battle_name_ = src.battle_name_;
    this.battle_icon_ = src.battle_icon_;
    this.battle_map_ = src.battle_map_;
    if (src.normal_level_ != null) {
      this.normal_level_ = new List<SceneInfoCfgData>();
      // Each level is copied through its copy constructor, and a null entry is kept as null, so a
      // source list of 3 items yields 3 items here.
      foreach (SceneInfoCfgData _e1 in src.normal_level_) {
        this.normal_level_.Add(_e1 == null ? null : new SceneInfoCfgData(_e1));
      }
    } else {
      // A null list in src stays null here, and Write will then leave that field out.
      this.normal_level_ = null;
    }
    if (src.elite_level_ != null) {
      this.elite_level_ = new List<SceneInfoCfgData>();
      foreach (SceneInfoCfgData _e2 in src.elite_level_) {
        this.elite_level_.Add(_e2 == null ? null : new SceneInfoCfgData(_e2));
      }
    } else {
      this.elite_level_ = null;
    }
    this.normal_pass_times_ = src.normal_pass_times_;
    this.elite_pass_times_ = src.elite_pass_times_;
    this.open_flag_ = src.open_flag_;
  }

  /// <summary>
  /// A field whose ID is known but whose type differs is skipped, so that member keeps whatever
  /// value it had before the call.
  /// </summary>
  public virtual void Read(TProtocol iprot) {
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
          if (field.Type == TType.Byte) {
            // ReadByte yields a signed byte, which matches the sbyte field without a cast.
            battle_id_ = iprot.ReadByte();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            battle_name_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.String) {
            battle_icon_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.String) {
            battle_map_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.List) {
            // A new list replaces the old one instead of being appended to, so reading twice into
            // one object does not double the levels.
            normal_level_ = new List<SceneInfoCfgData>();
            TList _list3 = iprot.ReadListBegin();
            // The count comes from the list header that Write produced, and each element is read
            // as a nested struct. For example, a header count of 2 reads two SceneInfoCfgData in
            // turn.
            for (int _i4 = 0; _i4 < _list3.Count; ++_i4) {
              SceneInfoCfgData _elem5;
              _elem5 = new SceneInfoCfgData();
              _elem5.Read(iprot);
              normal_level_.Add(_elem5);
            }
            // ReadListEnd must follow the last element so the protocol is at the field's end
            // before ReadFieldEnd.
            iprot.ReadListEnd();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.List) {
            // Elite levels follow the same steps as the normal levels, under field 6.
            elite_level_ = new List<SceneInfoCfgData>();
            TList _list6 = iprot.ReadListBegin();
            for (int _i7 = 0; _i7 < _list6.Count; ++_i7) {
              SceneInfoCfgData _elem8;
              _elem8 = new SceneInfoCfgData();
              _elem8.Read(iprot);
              elite_level_.Add(_elem8);
            }
            iprot.ReadListEnd();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.I32) {
            normal_pass_times_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.I32) {
            elite_pass_times_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.I32) {
            open_flag_ = iprot.ReadI32();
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
    TStruct struc = new TStruct("BattleCfgData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "battle_id_";
    field.Type = TType.Byte;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(battle_id_);
    oprot.WriteFieldEnd();
    // Null strings are left out of the output entirely, so a reader cannot tell a null from a
    // missing field.
    if (battle_name_ != null) {
      field.Name = "battle_name_";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(battle_name_);
      oprot.WriteFieldEnd();
    }
    if (battle_icon_ != null) {
      field.Name = "battle_icon_";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(battle_icon_);
      oprot.WriteFieldEnd();
    }
    if (battle_map_ != null) {
      field.Name = "battle_map_";
      field.Type = TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(battle_map_);
      oprot.WriteFieldEnd();
    }
    if (normal_level_ != null) {
      field.Name = "normal_level_";
      field.Type = TType.List;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      // The header records element type Struct and the list's count, and Read's loop relies on
      // that count.
      oprot.WriteListBegin(new TList(TType.Struct, normal_level_.Count));
      foreach (SceneInfoCfgData _iter9 in normal_level_) {
        _iter9.Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    if (elite_level_ != null) {
      field.Name = "elite_level_";
      field.Type = TType.List;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteListBegin(new TList(TType.Struct, elite_level_.Count));
      foreach (SceneInfoCfgData _iter10 in elite_level_) {
        _iter10.Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    // The pass counts and the open flag need no null check because value types cannot be null;
    // they are written every time.
    field.Name = "normal_pass_times_";
    field.Type = TType.I32;
    field.ID = 7;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(normal_pass_times_);
    oprot.WriteFieldEnd();
    field.Name = "elite_pass_times_";
    field.Type = TType.I32;
    field.ID = 8;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(elite_pass_times_);
    oprot.WriteFieldEnd();
    field.Name = "open_flag_";
    field.Type = TType.I32;
    field.ID = 9;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(open_flag_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("BattleCfgData(");
    __sb.Append("battle_id_: ");
    __sb.Append(battle_id_);
    __sb.Append(",battle_name_: ");
    __sb.Append(battle_name_);
    __sb.Append(",battle_icon_: ");
    __sb.Append(battle_icon_);
    __sb.Append(",battle_map_: ");
    __sb.Append(battle_map_);
    __sb.Append(",normal_level_: ");
    // The cast to object makes the list's own ToString run, which for List<T> gives its type name
    // rather than the levels.
    __sb.Append((object)normal_level_);
    __sb.Append(",elite_level_: ");
    __sb.Append((object)elite_level_);
    __sb.Append(",normal_pass_times_: ");
    __sb.Append(normal_pass_times_);
    __sb.Append(",elite_pass_times_: ");
    __sb.Append(elite_pass_times_);
    __sb.Append(",open_flag_: ");
    __sb.Append(open_flag_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
