/*
 * Holds two path strings for a hero mission's textures and carries them over Thrift as string
 * fields 1 and 2. Clone makes a deep copy that takes new string instances.
 */
#region Use

using System;
using System.Text;
using Thrift.Protocol;
#endregion


public class HeroMissionTextureInfo : TBase
{
  #region Define
  /// <summary>
  /// Field 1. It is left out of Write when null.
  /// </summary>
  public string name_path_ = "";
  public string icon_path_ = "";
  #endregion

  #region Constructor
  public HeroMissionTextureInfo()
  {
  }

  public HeroMissionTextureInfo( HeroMissionTextureInfo src )
  {
    Clone(src);
  }
  #endregion

  #region Method
  /// <summary>
  /// string.Copy throws on null, so both paths in src must be set. The empty-string defaults meet
  /// this requirement.
  /// </summary>
  public void Clone( HeroMissionTextureInfo src )
  {
    this.name_path_ = string.Copy(src.name_path_);
    this.icon_path_ = string.Copy(src.icon_path_);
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
          if (field.Type == TType.String) {
            // A path overwrites the current value only when the field arrives typed as string.
            // Otherwise the field is skipped and the old path stays.
            name_path_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            icon_path_ = iprot.ReadString();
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
    TStruct struc = new TStruct("HeroMissionTextureInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // Only non-null paths are written. An empty string counts as non-null and is still written.
    if (name_path_ != null) {
      field.Name = "name_path_";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(name_path_);
      oprot.WriteFieldEnd();
    }
    if (icon_path_ != null) {
      field.Name = "icon_path_";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(icon_path_);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("HeroMissionTextureInfo(");
    __sb.Append("name_path_: ");
    __sb.Append(this.name_path_);
    __sb.Append(",icon_path_: ");
    __sb.Append(this.icon_path_);
    __sb.Append(")");
    return __sb.ToString();
  }

  #endregion

}
