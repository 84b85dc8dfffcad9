// Thrift-generated form, written from its callers: a hegemony fight
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class MiscHegemonyFightData : TBase
{
  public HegemonyFullData hegemony_data_ = new HegemonyFullData();
  public SceneNpcSpawnBatch npcs_ = new SceneNpcSpawnBatch();
  /// <summary>
  /// Sent as a Thrift byte, so the sbyte range of -128 to 127 is kept on both sides.
  /// </summary>
  public sbyte gen_pos_ = 0;

  public MiscHegemonyFightData() {
  }

  public MiscHegemonyFightData(MiscHegemonyFightData src) {
    Clone(src);
  }

  /// <summary>
  /// Reference fields are copied through their copy constructors, so the clone owns its nested
  /// objects. gen_pos_ is a plain value copy.
  /// </summary>
  public void Clone(MiscHegemonyFightData src) {
    this.hegemony_data_ = src.hegemony_data_ == null ? null : new HegemonyFullData(src.hegemony_data_);
    this.npcs_ = src.npcs_ == null ? null : new SceneNpcSpawnBatch(src.npcs_);
    this.gen_pos_ = src.gen_pos_;
  }

  /// <summary>
  /// Fields are read in whatever order they arrive. IDs 1 to 3 are matched on both ID and wire
  /// type, and anything else, including a known ID with the wrong type, is skipped, so extra or
  /// changed fields do not break parsing.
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
          if (field.Type == TType.Struct) {
            hegemony_data_ = new HegemonyFullData();
            hegemony_data_.Read(iprot);
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Struct) {
            npcs_ = new SceneNpcSpawnBatch();
            npcs_.Read(iprot);
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Only a Byte tag is accepted; a mismatch leaves gen_pos_ at its prior value, which is 0
        // on a fresh object.
        case 3:
          if (field.Type == TType.Byte) {
            gen_pos_ = iprot.ReadByte();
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
    TStruct struc = new TStruct("MiscHegemonyFightData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // The two struct fields are written only when non-null, but gen_pos_ is written every time, so
    // a receiver always sees field 3, even when it is 0.
    if (hegemony_data_ != null) {
      field.Name = "hegemony_data_";
      field.Type = TType.Struct;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      hegemony_data_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (npcs_ != null) {
      field.Name = "npcs_";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      npcs_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    // The same TField is reused, so Name, Type and ID are all reset here and nothing carries over
    // from npcs_.
    field.Name = "gen_pos_";
    field.Type = TType.Byte;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(gen_pos_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("MiscHegemonyFightData(");
    __sb.Append("hegemony_data_: ");
    __sb.Append((object)hegemony_data_);
    __sb.Append(",npcs_: ");
    __sb.Append((object)npcs_);
    __sb.Append(",gen_pos_: ");
    __sb.Append(gen_pos_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
