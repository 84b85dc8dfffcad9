// Thrift-generated form, written from its callers: equipment star-up costs, indexed by star
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Holds a list of EquipStarUpData as field id 1; list order is kept on read and on write.
/// </summary>
public class EquipStarUpCfg : TBase
{
  public List<EquipStarUpData> equip_starup_data = new List<EquipStarUpData>();

  public EquipStarUpCfg() {
  }

  public virtual void Read(TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true) {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      switch (field.ID) {
        case 1:
          if (field.Type == TType.List) {
            // A fresh list replaces any earlier one, so reading twice into one object doesn't
            // append.
            equip_starup_data = new List<EquipStarUpData>();
            TList _list1 = iprot.ReadListBegin();
            for (int _i2 = 0; _i2 < _list1.Count; ++_i2)
            {
              EquipStarUpData _elem3;
              _elem3 = new EquipStarUpData();
              // Each element reads its own nested struct from the same protocol, leaving the
              // stream at the next element for the following pass.
              _elem3.Read(iprot);
              equip_starup_data.Add(_elem3);
            }
            iprot.ReadListEnd();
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
    TStruct struc = new TStruct("EquipStarUpCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // With a null list, field 1 is left out and a reader ends with an empty list, not null.
    if (equip_starup_data != null) {
      field.Name = "equip_starup_data";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // The header announces Struct elements and the current Count; the loop then writes exactly
      // that many.
      oprot.WriteListBegin(new TList(TType.Struct, equip_starup_data.Count));
      foreach (EquipStarUpData _iter4 in equip_starup_data)
      {
        _iter4.Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
