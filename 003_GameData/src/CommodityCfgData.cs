// Thrift-generated form, written from its callers: one commodity (held by ShelfData.commodity_list_)
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Carries an int under wire field 1 and a string under wire field 2. Both move through the
/// protocol passed to Read or Write.
/// </summary>
public class CommodityCfgData : TBase
{
  public int class_id_ = 0;
  public string buy_condition_str_ = "";

  public CommodityCfgData() {
  }

  public CommodityCfgData(CommodityCfgData src) {
    Clone(src);
  }

  /// <summary>
  /// Copies both fields from src, which must not be null. The string is shared by reference, which
  /// is harmless because strings are immutable.
  /// </summary>
  public void Clone(CommodityCfgData src) {
    this.class_id_ = src.class_id_;
    this.buy_condition_str_ = src.buy_condition_str_;
  }

  /// <summary>
  /// Reads until Stop and keeps a field only when both its ID and its Thrift type match. For
  /// example, a class_id_ sent as I64 is skipped, and class_id_ keeps its previous value.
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
          if (field.Type == TType.I32) {
            class_id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            buy_condition_str_ = iprot.ReadString();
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
  /// class_id_ is always written. buy_condition_str_ is written only when non-null, so after a null
  /// is written, a fresh reader keeps its empty-string default.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("CommodityCfgData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "class_id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(class_id_);
    oprot.WriteFieldEnd();
    if (buy_condition_str_ != null) {
      field.Name = "buy_condition_str_";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(buy_condition_str_);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("CommodityCfgData(");
    __sb.Append("class_id_: ");
    __sb.Append(class_id_);
    __sb.Append(",buy_condition_str_: ");
    __sb.Append(buy_condition_str_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
