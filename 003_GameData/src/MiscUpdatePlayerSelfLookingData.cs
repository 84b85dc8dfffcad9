// Thrift-generated form, written from its callers: the player's money
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class MiscUpdatePlayerSelfLookingData : TBase
{
  /// <summary>
  /// Defaults to an empty PlayerSelfLookingData, so field 1 is sent unless it is set to null.
  /// </summary>
  public PlayerSelfLookingData looking_data_ = new PlayerSelfLookingData();

  public MiscUpdatePlayerSelfLookingData() {
  }

  public MiscUpdatePlayerSelfLookingData(MiscUpdatePlayerSelfLookingData src) {
    Clone(src);
  }

  /// <summary>
  /// Deep-copies through the PlayerSelfLookingData copy constructor and keeps null as null. The
  /// copy constructor above calls this after the field initializer has made a default object, which
  /// this then replaces.
  /// </summary>
  public void Clone(MiscUpdatePlayerSelfLookingData src) {
    this.looking_data_ = src.looking_data_ == null ? null : new PlayerSelfLookingData(src.looking_data_);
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
          // A struct-typed field 1 gets a new object before Read, dropping any previous content;
          // other types are skipped.
          if (field.Type == TType.Struct) {
            looking_data_ = new PlayerSelfLookingData();
            looking_data_.Read(iprot);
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
    TStruct struc = new TStruct("MiscUpdatePlayerSelfLookingData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // When the value is null, field 1 is not written and a reader keeps its default empty object.
    if (looking_data_ != null) {
      field.Name = "looking_data_";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      looking_data_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MiscUpdatePlayerSelfLookingData(");
    __sb.Append("looking_data_: ");
    // A null value appends nothing after the label.
    __sb.Append((object)looking_data_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
