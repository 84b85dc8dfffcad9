// Thrift-generated form, written from its callers: the hegemony opponent
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class MiscHegemonyData : TBase
{
  /// <summary>
  /// Defaults to an empty HegemonyFullData, so Write includes field 1 unless the value was set to
  /// null.
  /// </summary>
  public HegemonyFullData hegemony_data_ = new HegemonyFullData();

  public MiscHegemonyData() {
  }

  public MiscHegemonyData(MiscHegemonyData src) {
    Clone(src);
  }

  /// <summary>
  /// Deep-copies through the HegemonyFullData copy constructor; a null in the source gives null
  /// here.
  /// </summary>
  public void Clone(MiscHegemonyData src) {
    this.hegemony_data_ = src.hegemony_data_ == null ? null : new HegemonyFullData(src.hegemony_data_);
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
          // A field 1 of any other wire type is skipped and the current value kept. On a match a
          // new object is read, so a second Read replaces the old data rather than merging with
          // it.
          if (field.Type == TType.Struct) {
            hegemony_data_ = new HegemonyFullData();
            hegemony_data_.Read(iprot);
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
    TStruct struc = new TStruct("MiscHegemonyData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // Null leaves field 1 out entirely, so a reader of this message keeps its own default empty
    // HegemonyFullData.
    if (hegemony_data_ != null) {
      field.Name = "hegemony_data_";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      hegemony_data_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MiscHegemonyData(");
    __sb.Append("hegemony_data_: ");
    // A null value appends nothing, leaving just the label.
    __sb.Append((object)hegemony_data_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
