/*
 * Describes one scene: an id, a name, an NPC spawn pool, a description and a type byte, with
 * copying, Thrift reading and writing, and a text form. Read accepts field IDs 1, 2, 4, 13 and 16
 * in any order and skips any other ID. Write always emits the id and the type, and emits the name,
 * the pool and the description only when they are non-null.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// 场景信息
/// </summary>
public class DragonTowerSceneInfo : TBase
{

  /// <summary>
  /// 场景编号
  /// </summary>
  public short scene_id_ = 0;
  /// <summary>
  /// 场景名称
  /// </summary>
  public string scene_name_ = "";
  /// <summary>
  /// 战役npc組
  /// </summary>
  public TacticsNpcSpawnPool npc_pool_ = new TacticsNpcSpawnPool();
  /// <summary>
  /// 场景描述
  /// </summary>
  public string scene_desc_ = "";
  /// <summary>
  /// 场景类型 0：正常场景 1：boss场景
  /// </summary>
  public sbyte scene_type_ = 0;

  public DragonTowerSceneInfo()
  {
  }

  public DragonTowerSceneInfo(DragonTowerSceneInfo src)
  {
    Clone(src);
  }

  public void Clone(DragonTowerSceneInfo src)
  {
    this.scene_id_ = src.scene_id_;
    // string.Copy throws ArgumentNullException on null, so Clone requires the source's name and
    // description to be non-null.
    this.scene_name_ = string.Copy(src.scene_name_);
    // The pool is copied into this instance's existing object, so the two scenes do not share the
    // same top-level TacticsNpcSpawnPool.
    npc_pool_.Clone(src.npc_pool_);
    this.scene_desc_ = string.Copy(src.scene_desc_);
    this.scene_type_ = src.scene_type_;
  }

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
          if (field.Type == TType.I16) {
            scene_id_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            // A string field replaces the current value. If field 2 is absent, the previous name
            // stays.
            scene_name_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Struct) {
            // The pool is read into the existing object in place rather than into a newly created
            // one.
            npc_pool_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 13:
          if (field.Type == TType.String) {
            scene_desc_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 16:
          if (field.Type == TType.Byte) {
            // ReadByte yields a signed value, and values other than 0 and 1 are stored exactly as
            // read.
            scene_type_ = iprot.ReadByte();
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
    TStruct struc = new TStruct("DragonTowerSceneInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "scene_id_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(scene_id_);
    oprot.WriteFieldEnd();
    // A null name is left out of the stream entirely, so a reader keeps whatever name it already
    // had.
    if (scene_name_ != null) {
      field.Name = "scene_name_";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(scene_name_);
      oprot.WriteFieldEnd();
    }
    if (npc_pool_ != null) {
      field.Name = "npc_pool_";
      field.Type = TType.Struct;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      npc_pool_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (scene_desc_ != null) {
      field.Name = "scene_desc_";
      field.Type = TType.String;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(scene_desc_);
      oprot.WriteFieldEnd();
    }
    // scene_type_ is a value type and has no null guard, so it is always written as field 16.
    field.Name = "scene_type_";
    field.Type = TType.Byte;
    field.ID = 16;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(scene_type_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("DragonTowerSceneInfo(");
    __sb.Append("scene_id_: ");
    __sb.Append(scene_id_);
    __sb.Append(",scene_name_: ");
    __sb.Append(scene_name_);
    __sb.Append(",npc_pool_: ");
    // The pool is guarded against null here, while the two strings are appended directly;
    // StringBuilder appends nothing for a null string.
    __sb.Append(npc_pool_== null ? "<null>" : npc_pool_.ToString());
    __sb.Append(",scene_desc_: ");
    __sb.Append(scene_desc_);
    __sb.Append(",scene_type_: ");
    __sb.Append(scene_type_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
