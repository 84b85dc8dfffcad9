// Thrift-generated form, written from its callers: one role
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// One role's settings under field IDs 1 to 10. Six int fields are always written, while the nested
/// misc struct and the three lists are written only when they are not null. Read fills whichever of
/// the ten fields arrive with the expected type.
/// </summary>
public class RoleCfgData : TBase
{
  public int id_ = 0;
  public int ai_id_ = 0;
  public int scale_ = 0;
  /// <summary>
  /// Starts as a new RoleMiscData, and each list starts empty, so a read that lacks fields 4 to 7
  /// leaves empty objects rather than nulls.
  /// </summary>
  public RoleMiscData misc_data_ = new RoleMiscData();
  public List<RoleSkillData> skill_datas_ = new List<RoleSkillData>();
  public List<RoleInitItemData> init_items_ = new List<RoleInitItemData>();
  public List<RoleInitEquipData> init_equips_ = new List<RoleInitEquipData>();
  /// <summary>
  /// No range check is applied to these three ints or to the first three; any int read is stored as
  /// it is.
  /// </summary>
  public int spawn_skill_id_ = 0;
  public int summon_skill_id_ = 0;
  public int switch_skill_id_ = 0;

  public RoleCfgData() {
  }

  public RoleCfgData(RoleCfgData src) {
    Clone(src);
  }

  /// <summary>
  /// Value fields are copied directly. misc_data_ and each list element go through their own copy
  /// constructors, so the clone shares none of these objects with src, and a null source struct or
  /// list gives null here.
  /// </summary>
  public void Clone(RoleCfgData src) {
    this.id_ = src.id_;
    this.ai_id_ = src.ai_id_;
    this.scale_ = src.scale_;
    this.misc_data_ = src.misc_data_ == null ? null : new RoleMiscData(src.misc_data_);
    if (src.skill_datas_ != null) {
      this.skill_datas_ = new List<RoleSkillData>();
      foreach (RoleSkillData _e1 in src.skill_datas_) {
        this.skill_datas_.Add(_e1 == null ? null : new RoleSkillData(_e1));
      }
    } else {
      this.skill_datas_ = null;
    }
    if (src.init_items_ != null) {
      this.init_items_ = new List<RoleInitItemData>();
      foreach (RoleInitItemData _e2 in src.init_items_) {
        this.init_items_.Add(_e2 == null ? null : new RoleInitItemData(_e2));
      }
    } else {
      this.init_items_ = null;
    }
    if (src.init_equips_ != null) {
      this.init_equips_ = new List<RoleInitEquipData>();
      foreach (RoleInitEquipData _e3 in src.init_equips_) {
        this.init_equips_.Add(_e3 == null ? null : new RoleInitEquipData(_e3));
      }
    } else {
      this.init_equips_ = null;
    }
    this.spawn_skill_id_ = src.spawn_skill_id_;
    this.summon_skill_id_ = src.summon_skill_id_;
    this.switch_skill_id_ = src.switch_skill_id_;
  }

  /// <summary>
  /// Fields may arrive in any order, since each one is dispatched by its ID. A field whose type
  /// does not match, such as field 5 sent as a Struct, is skipped and the current value stays.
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
          if (field.Type == TType.I32) {
            id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            ai_id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            scale_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Struct) {
            // Replaced, not merged: a new RoleMiscData is read, so anything the stream omits takes
            // the values of a fresh RoleMiscData rather than earlier ones.
            misc_data_ = new RoleMiscData();
            misc_data_.Read(iprot);
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.List) {
            // Each of the three lists is rebuilt from scratch using the header's count. For
            // example, a count of 2 reads two RoleSkillData structs and leaves skill_datas_ with
            // exactly those two.
            skill_datas_ = new List<RoleSkillData>();
            TList _list4 = iprot.ReadListBegin();
            for (int _i5 = 0; _i5 < _list4.Count; ++_i5) {
              RoleSkillData _elem6;
              _elem6 = new RoleSkillData();
              _elem6.Read(iprot);
              skill_datas_.Add(_elem6);
            }
            iprot.ReadListEnd();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.List) {
            init_items_ = new List<RoleInitItemData>();
            TList _list7 = iprot.ReadListBegin();
            for (int _i8 = 0; _i8 < _list7.Count; ++_i8) {
              RoleInitItemData _elem9;
              _elem9 = new RoleInitItemData();
              _elem9.Read(iprot);
              init_items_.Add(_elem9);
            }
            iprot.ReadListEnd();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.List) {
            init_equips_ = new List<RoleInitEquipData>();
            TList _list10 = iprot.ReadListBegin();
            for (int _i11 = 0; _i11 < _list10.Count; ++_i11) {
              RoleInitEquipData _elem12;
              _elem12 = new RoleInitEquipData();
              _elem12.Read(iprot);
              init_equips_.Add(_elem12);
            }
            iprot.ReadListEnd();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.I32) {
            spawn_skill_id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.I32) {
            summon_skill_id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Field 10 is the last known ID, so anything higher falls to default and is skipped.
        case 10:
          if (field.Type == TType.I32) {
            switch_skill_id_ = iprot.ReadI32();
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
  /// Writes fields in ID order from 1 to 10 and leaves optional parts out when they are null. The
  /// reader does not rely on this order, since it dispatches on ID.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("RoleCfgData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(id_);
    oprot.WriteFieldEnd();
    field.Name = "ai_id_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(ai_id_);
    oprot.WriteFieldEnd();
    field.Name = "scale_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(scale_);
    oprot.WriteFieldEnd();
    // A null misc_data_ leaves out field 4. A receiver then keeps its own fresh RoleMiscData, so
    // null is not reproduced on the other side.
    if (misc_data_ != null) {
      field.Name = "misc_data_";
      field.Type = TType.Struct;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      misc_data_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (skill_datas_ != null) {
      field.Name = "skill_datas_";
      field.Type = TType.List;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      // Each list header gives the Struct element type and the count, then every element writes
      // its own nested struct.
      oprot.WriteListBegin(new TList(TType.Struct, skill_datas_.Count));
      foreach (RoleSkillData _iter13 in skill_datas_) {
        _iter13.Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    if (init_items_ != null) {
      field.Name = "init_items_";
      field.Type = TType.List;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteListBegin(new TList(TType.Struct, init_items_.Count));
      foreach (RoleInitItemData _iter14 in init_items_) {
        _iter14.Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    if (init_equips_ != null) {
      field.Name = "init_equips_";
      field.Type = TType.List;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteListBegin(new TList(TType.Struct, init_equips_.Count));
      foreach (RoleInitEquipData _iter15 in init_equips_) {
        _iter15.Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    // Fields 8 to 10 come after the optional ones but are always written, so a receiver gets them
    // even when the lists are left out.
    field.Name = "spawn_skill_id_";
    field.Type = TType.I32;
    field.ID = 8;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(spawn_skill_id_);
    oprot.WriteFieldEnd();
    field.Name = "summon_skill_id_";
    field.Type = TType.I32;
    field.ID = 9;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(summon_skill_id_);
    oprot.WriteFieldEnd();
    field.Name = "switch_skill_id_";
    field.Type = TType.I32;
    field.ID = 10;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(switch_skill_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("RoleCfgData(");
    __sb.Append("id_: ");
    __sb.Append(id_);
    __sb.Append(",ai_id_: ");
    __sb.Append(ai_id_);
    __sb.Append(",scale_: ");
    __sb.Append(scale_);
    __sb.Append(",misc_data_: ");
    // The (object) casts send nested values through their ToString; for the three lists, List<T>
    // prints only its type name.
    __sb.Append((object)misc_data_);
    __sb.Append(",skill_datas_: ");
    __sb.Append((object)skill_datas_);
    __sb.Append(",init_items_: ");
    __sb.Append((object)init_items_);
    __sb.Append(",init_equips_: ");
    __sb.Append((object)init_equips_);
    __sb.Append(",spawn_skill_id_: ");
    __sb.Append(spawn_skill_id_);
    __sb.Append(",summon_skill_id_: ");
    __sb.Append(summon_skill_id_);
    __sb.Append(",switch_skill_id_: ");
    __sb.Append(switch_skill_id_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
