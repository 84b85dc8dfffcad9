// Thrift-generated form, written from its callers: the double split data
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class MiscDoubleSplitMsg : TBase
{
  /// <summary>
  /// Starts as an empty SplitItemData, so a new message writes field 1 even if nothing was set.
  /// Only an explicit null drops the field from Write's output.
  /// </summary>
  public SplitItemData double_split_data_ = new SplitItemData();

  public MiscDoubleSplitMsg() {
  }

  public MiscDoubleSplitMsg(MiscDoubleSplitMsg src) {
    Clone(src);
  }

  /// <summary>
  /// Builds a new SplitItemData from the source's value through its copy constructor, so the two
  /// messages do not share the nested object. A null source value stays null.
  /// </summary>
  public void Clone(MiscDoubleSplitMsg src) {
    this.double_split_data_ = src.double_split_data_ == null ? null : new SplitItemData(src.double_split_data_);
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
          // Field 1 is accepted only when it is tagged as a struct; any other wire type is skipped
          // and the current value is kept. A fresh instance replaces the old one before reading,
          // so nothing from an earlier Read carries over.
          if (field.Type == TType.Struct) {
            double_split_data_ = new SplitItemData();
            double_split_data_.Read(iprot);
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
    TStruct struc = new TStruct("MiscDoubleSplitMsg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (double_split_data_ != null) {
      field.Name = "double_split_data_";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      double_split_data_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MiscDoubleSplitMsg(");
    __sb.Append("double_split_data_: ");
    __sb.Append((object)double_split_data_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
