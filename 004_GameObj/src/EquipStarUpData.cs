// Thrift-generated form, written from its callers: cost of one star-up
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Five numeric fields with ids 1 to 5: two 16-bit (add_exter_attr, expend_equip_quality) and three
/// 32-bit, each starting at 0.
/// </summary>
public class EquipStarUpData : TBase
{
  public short add_exter_attr = 0;
  public int expend_equip_num = 0;
  public short expend_equip_quality = 0;
  public int expend_item_num = 0;
  public int expend_money = 0;

  public EquipStarUpData() {
  }

  public virtual void Read(TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true) {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      // A known id is read only when its wire type matches the declared one, for example id 3 must
      // come as I16; on a mismatch the value is skipped and the field keeps its current value, 0
      // on a fresh object, as does any field absent from the stream.
      switch (field.ID) {
        case 1:
          if (field.Type == TType.I16) {
            add_exter_attr = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            expend_equip_num = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I16) {
            expend_equip_quality = iprot.ReadI16();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            expend_item_num = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I32) {
            expend_money = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Any other id is skipped by its wire type rather than failing the read.
        default:
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Unlike the containers in the other tables, all five fields are written every time, in id
  /// order, even when they are 0.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("EquipStarUpData");
    oprot.WriteStructBegin(struc);
    // One TField is reused: its Name, Type and ID are overwritten before each WriteFieldBegin, so
    // each header must be set in full before that call.
    TField field = new TField();
    field.Name = "add_exter_attr";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(add_exter_attr);
    oprot.WriteFieldEnd();
    field.Name = "expend_equip_num";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(expend_equip_num);
    oprot.WriteFieldEnd();
    field.Name = "expend_equip_quality";
    field.Type = TType.I16;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(expend_equip_quality);
    oprot.WriteFieldEnd();
    field.Name = "expend_item_num";
    field.Type = TType.I32;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(expend_item_num);
    oprot.WriteFieldEnd();
    field.Name = "expend_money";
    field.Type = TType.I32;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(expend_money);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
