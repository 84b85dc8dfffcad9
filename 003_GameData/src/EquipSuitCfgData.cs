// Thrift-generated form, written from its callers: an equipment suit
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Carries a list of SuitPropertyData as Thrift field 1; Read and Write must agree on that ID and
/// list layout.
/// </summary>
public class EquipSuitCfgData : TBase
{
  /// <summary>
  /// Empty rather than null by default, so a new object reading a stream without field 1 still has
  /// a list to iterate.
  /// </summary>
  public List<SuitPropertyData> suit_property_data_ = new List<SuitPropertyData>();

  public EquipSuitCfgData() {
  }

  public EquipSuitCfgData(EquipSuitCfgData src) {
    Clone(src);
  }

  /// <summary>
  /// Deep copy through SuitPropertyData's copy constructor. Null entries stay null and a null list
  /// stays null, so editing the copy's elements leaves src untouched.
  /// </summary>
  public void Clone(EquipSuitCfgData src) {
    if (src.suit_property_data_ != null) {
      this.suit_property_data_ = new List<SuitPropertyData>();
      foreach (SuitPropertyData _e1 in src.suit_property_data_) {
        this.suit_property_data_.Add(_e1 == null ? null : new SuitPropertyData(_e1));
      }
    } else {
      this.suit_property_data_ = null;
    }
  }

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
          if (field.Type == TType.List) {
            // A fresh list replaces earlier contents, so a reused object does not accumulate
            // entries. An absent field 1 keeps the old list.
            suit_property_data_ = new List<SuitPropertyData>();
            TList _list2 = iprot.ReadListBegin();
            // Loops the header's count. Each SuitPropertyData reads its own nested struct through
            // its stop marker before the next begins.
            for (int _i3 = 0; _i3 < _list2.Count; ++_i3) {
              SuitPropertyData _elem4;
              _elem4 = new SuitPropertyData();
              _elem4.Read(iprot);
              suit_property_data_.Add(_elem4);
            }
            iprot.ReadListEnd();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown IDs are skipped whole so later fields still line up.
        default:
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("EquipSuitCfgData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (suit_property_data_ != null) {
      field.Name = "suit_property_data_";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // Four entries give a Struct header with count 4. Each element's Write is called, so no
      // entry may be null.
      oprot.WriteListBegin(new TList(TType.Struct, suit_property_data_.Count));
      foreach (SuitPropertyData _iter5 in suit_property_data_) {
        _iter5.Write(oprot);
      }
      oprot.WriteListEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("EquipSuitCfgData(");
    __sb.Append("suit_property_data_: ");
    // Shows the list's type name, not its entries, as List<T> does not override ToString.
    __sb.Append((object)suit_property_data_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
