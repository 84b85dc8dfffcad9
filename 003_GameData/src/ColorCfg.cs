/*
 * Holds two colour tables keyed by string, one mapping names to string values and one mapping
 * names to RGB entries, and carries both over a Thrift protocol. Read fills field 1 with string
 * pairs and field 2 with ColorDataCfg structs, skipping mistyped or unknown fields. Write emits
 * the same ids, using string keys for both tables. Clone copies both tables entry by entry, taking
 * new string instances and new RGB objects.
 */
#region Use

using System;
using System.Collections.Generic;
using System.Text;
using Thrift.Protocol;
#endregion


public class ColorCfg : TBase
{
  #region Define
  /// <summary>
  /// Field 1. Both the key and the value travel as Thrift strings.
  /// </summary>
  public CoreSystem.Basis.Map<string, string> colors_data_ = new CoreSystem.Basis.Map<string, string>(0);
  /// <summary>
  /// Field 2. Each value is a nested struct of three doubles.
  /// </summary>
  public CoreSystem.Basis.Map<string, ColorDataCfg> rgbcolors_ = new CoreSystem.Basis.Map<string, ColorDataCfg>(0);
  #endregion

  #region Constructor
  public ColorCfg()
  {
  }

  public ColorCfg( ColorCfg src )
  {
    Clone(src);
  }
  #endregion

  #region Method
  /// <summary>
  /// string.Copy throws on null, so no key or value in colors_data_ and no key in rgbcolors_ may be
  /// null when cloning.
  /// </summary>
  public void Clone( ColorCfg src )
  {
    this.colors_data_.Reset(src.colors_data_.Count);
    foreach( KeyValuePair<string, string> kvp in src.colors_data_)
    {
      string kclone = "";
      string vclone = "";
      kclone = string.Copy(kvp.Key);
      vclone = string.Copy(kvp.Value);
      this.colors_data_[kclone] = vclone;
    }
    this.rgbcolors_.Reset(src.rgbcolors_.Count);
    foreach( KeyValuePair<string, ColorDataCfg> kvp in src.rgbcolors_)
    {
      string kclone = "";
      ColorDataCfg vclone = new ColorDataCfg();
      kclone = string.Copy(kvp.Key);
      vclone.Clone(kvp.Value);
      this.rgbcolors_[kclone] = vclone;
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
      if (field.Type == TType.Stop) { break; }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.Map) {
            {
              // Clearing before refilling means a second Read replaces the table instead of
              // merging into it.
              colors_data_.Clear();
              TMap _map157 = iprot.ReadMapBegin();
              colors_data_.Reset(_map157.Count);
              for( int _i158 = 0; _i158 < _map157.Count; ++_i158)
              {
                string _key159 = "";
                string _val160 = "";
                // The key is read before the value for every pair, matching the order in which
                // Write emits them.
                _key159 = iprot.ReadString();
                _val160 = iprot.ReadString();
                colors_data_[_key159] = _val160;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Map) {
            {
              rgbcolors_.Clear();
              TMap _map161 = iprot.ReadMapBegin();
              rgbcolors_.Reset(_map161.Count);
              for( int _i162 = 0; _i162 < _map161.Count; ++_i162)
              {
                string _key163 = "";
                ColorDataCfg _val164 = new ColorDataCfg();
                _key163 = iprot.ReadString();
                // Each entry is read into a fresh ColorDataCfg, so any channel missing from the
                // nested struct stays 0.
                _val164.Read(iprot);
                rgbcolors_[_key163] = _val164;
              }
              iprot.ReadMapEnd();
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
    TStruct struc = new TStruct("ColorCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null table is skipped. A present but empty table still writes a map header with a count of
    // 0.
    if (colors_data_ != null) {
      field.Name = "colors_data_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.String, colors_data_.Count));
        foreach (KeyValuePair<string, string> _iter165 in colors_data_)
        {
          oprot.WriteString(_iter165.Key);
          oprot.WriteString(_iter165.Value);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (rgbcolors_ != null) {
      field.Name = "rgbcolors_";
      field.Type = TType.Map;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, rgbcolors_.Count));
        foreach (KeyValuePair<string, ColorDataCfg> _iter166 in rgbcolors_)
        {
          oprot.WriteString(_iter166.Key);
          _iter166.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("ColorCfg(");
    __sb.Append("colors_data_: ");
    __sb.Append(this.colors_data_);
    __sb.Append(",rgbcolors_: ");
    __sb.Append(this.rgbcolors_);
    __sb.Append(")");
    return __sb.ToString();
  }

  #endregion

}
