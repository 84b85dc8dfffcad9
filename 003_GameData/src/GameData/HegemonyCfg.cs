/*
 * Holds configuration that pairs a base-camp struct, a map of building configs keyed by signed
 * byte, a miscellaneous struct, and a short scene number, and moves it across a Thrift protocol.
 * The four values travel as fields 1 to 4 in that order. Read and Clone fill the nested objects
 * that the constructor creates instead of replacing them. Nested structs and map values delegate
 * to their own Read, Write and Clone, so a single call copies or serializes the whole
 * configuration tree.
 */
namespace GameData {
  using System;
  using System.Text;
  using System.Collections.Generic;
  using UnityEngine;
  using Thrift;
  using Thrift.Collections;
  using Thrift.Protocol;
  using Thrift.Transport;
  using CoreSystem.Basis;

  public class HegemonyCfg : TBase
  {
    /// <summary>
    /// Each member takes its numeric value from the matching BaseAttrType member, so casting
    /// between the two enums keeps ATK, DEF and HP aligned.
    /// </summary>
    public enum Attr { DEF_ATK = BaseAttrType.ATK, DEF_DEF = BaseAttrType.DEF, MAX_HP = BaseAttrType.HP }
    /// <summary>
    /// 基地配置
    /// </summary>
    public BaseCampCfgData base_camp_;
    /// <summary>
    /// 建筑配置
    /// </summary>
    public Map<sbyte, HegemonyBuildCfgData> build_data_;
    /// <summary>
    /// 杂项配置
    /// </summary>
    public HegemonyMiscData misc_data_;
    /// <summary>
    /// 电脑对战的关联场景
    /// </summary>
    public short scene_no_;

    public HegemonyCfg() {
      this.base_camp_ = new BaseCampCfgData();
      this.build_data_ = new Map<sbyte, HegemonyBuildCfgData>(0);
      this.misc_data_ = new HegemonyMiscData();
      this.scene_no_ = 0;
    }

    public HegemonyCfg(HegemonyCfg src):this() {
      Clone(src);
    }

    /// <summary>
    /// Copies into the existing base_camp_ and misc_data_ instances. Each building entry gets a new
    /// HegemonyBuildCfgData, so no building object is shared with src.
    /// </summary>
    public void Clone(HegemonyCfg src) {
      base_camp_.Clone(src.base_camp_);
      build_data_.Reset(src.build_data_.Count);
      foreach (KeyValuePair<sbyte, HegemonyBuildCfgData> _iter118 in src.build_data_ ) {
        HegemonyBuildCfgData copy = new HegemonyBuildCfgData();
        copy.Clone(_iter118.Value);
        build_data_[_iter118.Key] = copy;
      }
      misc_data_.Clone(src.misc_data_);
      scene_no_ = src.scene_no_;
    }

    /// <summary>
    /// Fields missing from the stream keep their constructor or earlier values. For example, a
    /// stream carrying only field 4 changes scene_no_ and leaves the base camp, buildings and misc
    /// data untouched.
    /// </summary>
    public virtual void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              // Reads into the existing object, which must therefore be non-null.
              base_camp_.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Map) {
              {
                // Clears before filling so that building keys from an earlier load do not survive.
                build_data_.Clear();
                TMap _map119 = iprot.ReadMapBegin();
                build_data_.Reset(_map119.Count);
                for( int _i120 = 0; _i120 < _map119.Count; ++_i120) {
                  sbyte _key121;
                  HegemonyBuildCfgData _val122 = new HegemonyBuildCfgData();
                  _key121 = iprot.ReadByte();
                  // Each building struct is read in full, up to its own stop marker, before the
                  // next key byte is read.
                  _val122.Read(iprot);
                  build_data_[_key121] = _val122;
                }
              }
              iprot.ReadMapEnd();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              misc_data_.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I16) {
              scene_no_ = iprot.ReadI16();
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
      TStruct struc = new TStruct("HegemonyCfg");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A null struct or map is left out of the output; a reader then keeps its own value for that
      // field.
      if (base_camp_ != null) {
        field.Name = "base_camp_";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        base_camp_.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (build_data_ != null) {
        field.Name = "build_data_";
        field.Type = TType.Map;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, build_data_.Count));
          foreach (KeyValuePair<sbyte, HegemonyBuildCfgData> _iter123 in build_data_)
          {
            oprot.WriteByte(_iter123.Key);
            _iter123.Value.Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (misc_data_ != null) {
        field.Name = "misc_data_";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        misc_data_.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // scene_no_ is a value type, so it is always written, even when it is 0.
      field.Name = "scene_no_";
      field.Type = TType.I16;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(scene_no_);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("HegemonyCfg(");
      __sb.Append("base_camp_: ");
      __sb.Append(base_camp_ != null ? base_camp_.ToString() : "<null>");
      __sb.Append(",build_data_: ");
      __sb.Append(build_data_);
      __sb.Append(",misc_data_: ");
      __sb.Append(misc_data_ != null ? misc_data_.ToString() : "<null>");
      __sb.Append(",scene_no_: ");
      __sb.Append(scene_no_);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
