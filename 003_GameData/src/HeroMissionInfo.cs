/*
 * Describes one hero mission entry, with a scene number, star and item requirements, display texts
 * and a nested texture record, serialized over Thrift using field ids 2 to 8 and 10. Read
 * dispatches on the field id and accepts a value only when its wire type matches, skipping
 * everything else. The nested texture struct is read into the existing instance rather than a new
 * one. Write always emits the four numeric fields and emits the strings and the texture struct
 * only when they are non-null. ChapterCfg stores these entries under 16-bit keys in its hero
 * mission table.
 */
#region Use

using System;
using System.Text;
using Thrift.Protocol;
#endregion


public class HeroMissionInfo : TBase
{
  #region Define
  /// <summary>
  /// Field 2, typed I16. This struct's ids start at 2, so Read skips any field with id 1 or 9.
  /// </summary>
  public short scene_no_ = 0;
  public short need_stars_ = 0;
  public short need_item_count_ = 0;
  /// <summary>
  /// Field 5 is the only 32-bit integer in this struct. It must arrive typed I32, or it is skipped
  /// and the old value stays.
  /// </summary>
  public int need_item_classid_ = 0;
  public string icon_ = "";
  public string name_ = "";
  public string description_ = "";
  /// <summary>
  /// Created along with the object so that Read and Clone can fill it in place. Both call into this
  /// instance rather than replacing it.
  /// </summary>
  public HeroMissionTextureInfo texture_info_ = new HeroMissionTextureInfo();
  #endregion

  #region Constructor
  public HeroMissionInfo()
  {
  }

  public HeroMissionInfo( HeroMissionInfo src )
  {
    Clone(src);
  }
  #endregion

  #region Method
  /// <summary>
  /// Requires non-null strings on src and a non-null texture_info_ on both objects: string.Copy
  /// throws on null, and the nested Clone is called on this instance and reads from src's.
  /// </summary>
  public void Clone( HeroMissionInfo src )
  {
    this.scene_no_ = src.scene_no_;
    this.need_stars_ = src.need_stars_;
    this.need_item_count_ = src.need_item_count_;
    this.need_item_classid_ = src.need_item_classid_;
    this.icon_ = string.Copy(src.icon_);
    this.name_ = string.Copy(src.name_);
    this.description_ = string.Copy(src.description_);
    // Copies into the existing nested object instead of taking src's reference, so two missions
    // never share texture data.
    this.texture_info_.Clone(src.texture_info_);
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
        case 2:
          if (field.Type == TType.I16) {
            scene_no_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I16) {
            need_stars_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I16) {
            need_item_count_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I32) {
            need_item_classid_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.String) {
            icon_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.String) {
            name_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.String) {
            description_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 10:
          if (field.Type == TType.Struct) {
            // Reads into the current texture object, so any of its fields absent from the nested
            // struct keep their old values.
            texture_info_.Read(iprot);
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
    TStruct struc = new TStruct("HeroMissionInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "scene_no_";
    field.Type = TType.I16;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(scene_no_);
    oprot.WriteFieldEnd();
    field.Name = "need_stars_";
    field.Type = TType.I16;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(need_stars_);
    oprot.WriteFieldEnd();
    field.Name = "need_item_count_";
    field.Type = TType.I16;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(need_item_count_);
    oprot.WriteFieldEnd();
    field.Name = "need_item_classid_";
    field.Type = TType.I32;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(need_item_classid_);
    oprot.WriteFieldEnd();
    if (icon_ != null) {
      field.Name = "icon_";
      field.Type = TType.String;
      field.ID = 6;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(icon_);
      oprot.WriteFieldEnd();
    }
    if (name_ != null) {
      field.Name = "name_";
      field.Type = TType.String;
      field.ID = 7;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(name_);
      oprot.WriteFieldEnd();
    }
    if (description_ != null) {
      field.Name = "description_";
      field.Type = TType.String;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(description_);
      oprot.WriteFieldEnd();
    }
    // When texture_info_ is null the field is omitted, and the reader keeps its own texture
    // record.
    if (texture_info_ != null) {
      field.Name = "texture_info_";
      field.Type = TType.Struct;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      texture_info_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("HeroMissionInfo(");
    __sb.Append("scene_no_: ");
    __sb.Append(this.scene_no_);
    __sb.Append(",need_stars_: ");
    __sb.Append(this.need_stars_);
    __sb.Append(",need_item_count_: ");
    __sb.Append(this.need_item_count_);
    __sb.Append(",need_item_classid_: ");
    __sb.Append(this.need_item_classid_);
    __sb.Append(",icon_: ");
    __sb.Append(this.icon_);
    __sb.Append(",name_: ");
    __sb.Append(this.name_);
    __sb.Append(",description_: ");
    __sb.Append(this.description_);
    __sb.Append(",texture_info_: ");
    // Only this member gets an explicit null check, because calling ToString on a null reference
    // would throw. Strings and numbers go straight to Append, which appends nothing for a null
    // string.
    __sb.Append(this.texture_info_ == null ? "<null>" : this.texture_info_.ToString());
    __sb.Append(")");
    return __sb.ToString();
  }

  #endregion

}
