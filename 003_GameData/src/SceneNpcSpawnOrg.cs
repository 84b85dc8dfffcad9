// Thrift-generated form, written from its callers: one npc spawned by the server
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class SceneNpcSpawnOrg : TBase
{
  /// <summary>
  /// Field 1, 16-bit on the wire, so -32768 to 32767.
  /// </summary>
  public short org_id_ = 0;
  /// <summary>
  /// Field 2, also 16-bit, unlike the 32-bit class_id_ of RoleInitEquipData and RoleInitItemData.
  /// </summary>
  public short class_id_ = 0;
  /// <summary>
  /// Field 3, I32.
  /// </summary>
  public int ai_id_ = 0;

  public SceneNpcSpawnOrg() {
  }

  public SceneNpcSpawnOrg(SceneNpcSpawnOrg src) {
    Clone(src);
  }

  /// <summary>
  /// Copies the three value fields. SceneNpcSpawnBatch.Clone uses it for each list element.
  /// </summary>
  public void Clone(SceneNpcSpawnOrg src) {
    this.org_id_ = src.org_id_;
    this.class_id_ = src.class_id_;
    this.ai_id_ = src.ai_id_;
  }

  /// <summary>
  /// SceneNpcSpawnBatch.Read calls this for each list element. It consumes fields up to its own
  /// Stop marker, so the outer read resumes at the next element. Fields 1 and 2 must be I16 and
  /// field 3 must be I32; other types and unknown IDs are skipped.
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
          if (field.Type == TType.I16) {
            org_id_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I16) {
            class_id_ = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            ai_id_ = iprot.ReadI32();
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
  /// Writes all three fields in ID order, then Stop. That terminator is what lets
  /// SceneNpcSpawnBatch.Write place these structs back to back in a list.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("SceneNpcSpawnOrg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "org_id_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(org_id_);
    oprot.WriteFieldEnd();
    field.Name = "class_id_";
    field.Type = TType.I16;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(class_id_);
    oprot.WriteFieldEnd();
    field.Name = "ai_id_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(ai_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// For example "SceneNpcSpawnOrg(org_id_: 1,class_id_: 20,ai_id_: 300)".
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("SceneNpcSpawnOrg(");
    __sb.Append("org_id_: ");
    __sb.Append(org_id_);
    __sb.Append(",class_id_: ");
    __sb.Append(class_id_);
    __sb.Append(",ai_id_: ");
    __sb.Append(ai_id_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
