// Thrift-generated form, written from its callers: one suit property (held by EquipSuitCfgData.suit_property_data_)
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class SuitPropertyData : TBase
{
  public string events_str_ = "";

  public SuitPropertyData() {
  }

  public SuitPropertyData(SuitPropertyData src) {
    Clone(src);
  }

  /// <summary>
  /// Copies the string reference. Strings cannot change in place, so the two objects cannot affect
  /// each other through it. src must be non-null.
  /// </summary>
  public void Clone(SuitPropertyData src) {
    this.events_str_ = src.events_str_;
  }

  /// <summary>
  /// Only id 1 is understood, and only as a String; any other id or type is skipped. events_str_
  /// keeps its current value when the field is absent.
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
          if (field.Type == TType.String) {
            events_str_ = iprot.ReadString();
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
    TStruct struc = new TStruct("SuitPropertyData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null events_str_ is left out of the stream entirely. A fresh reader then keeps its default
    // empty string, so a null that is written comes back as "".
    if (events_str_ != null) {
      field.Name = "events_str_";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(events_str_);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("SuitPropertyData(");
    __sb.Append("events_str_: ");
    __sb.Append(events_str_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
