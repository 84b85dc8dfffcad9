/*
 * Extends HegemonyData with a name, a long id and two integer settings, stored as a second Thrift
 * struct placed right after the base struct. Read and Write first hand the protocol to the base
 * versions, which consume or emit a whole struct up to its stop marker. They then handle a
 * separate struct whose field IDs 1 to 4 are independent of the base's IDs.
 */
using System;
using System.Text;
using CoreSystem.Basis;
using Thrift.Protocol;

public class HegemonyFullData : HegemonyData
{
  public string player_name_ = "";

  public long player_id_ = 0L;

  /// <summary>
  /// Defaults to -1, set both here and in the constructor, so a fresh instance holds -1 rather than
  /// 0.
  /// </summary>
  public int ai_type_ = -1;

  public short ai_level_ = 0;

  public HegemonyFullData()
  {
    this.ai_type_ = -1;
  }

  public HegemonyFullData(HegemonyFullData src)
  {
    this.Clone(src);
  }

  /// <summary>
  /// This is an overload, not an override, so it runs only when the argument's static type is
  /// HegemonyFullData. A call that resolves to HegemonyData.Clone leaves these four fields alone.
  /// src.player_name_ must be non-null for string.Copy.
  /// </summary>
  public void Clone(HegemonyFullData src)
  {
    base.Clone(src);
    this.player_name_ = string.Copy(src.player_name_);
    this.player_id_ = src.player_id_;
    this.ai_type_ = src.ai_type_;
    this.ai_level_ = src.ai_level_;
  }

  public override void Read(TProtocol iprot)
  {
    // The base struct must be read first, mirroring Write. Otherwise the base fields would be
    // matched against this class's ID table, where IDs 1 to 4 mean different members.
    base.Read(iprot);
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop)
        break;
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.String)
            this.player_name_ = iprot.ReadString();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 2:
          if (field.Type == TType.I64)
            this.player_id_ = iprot.ReadI64();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 3:
          if (field.Type == TType.I32)
            this.ai_type_ = iprot.ReadI32();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 4:
          if (field.Type == TType.I16)
            this.ai_level_ = iprot.ReadI16();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;
        default:
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public override void Write(TProtocol oprot)
  {
    // The base struct goes out complete, with its own stop marker, before this second struct
    // begins. A reader that expects only a HegemonyData consumes just the first struct.
    base.Write(oprot);
    TStruct tstruct = new TStruct("HegemonyFullData");
    oprot.WriteStructBegin(tstruct);
    TField field = new TField();
    if (this.player_name_ != null)
    {
      field.Name = "player_name_";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(this.player_name_);
      oprot.WriteFieldEnd();
    }
    field.Name = "player_id_";
    field.Type = TType.I64;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(this.player_id_);
    oprot.WriteFieldEnd();
    field.Name = "ai_type_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.ai_type_);
    oprot.WriteFieldEnd();
    field.Name = "ai_level_";
    field.Type = TType.I16;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(this.ai_level_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString()
  {
    StringBuilder stringBuilder = new StringBuilder("HegemonyFullData(");
    // The base text is inserted straight after the opening parenthesis with no separator, giving
    // for example "HegemonyFullData(HegemonyData(...)player_name_: ...".
    stringBuilder.Append(base.ToString());
    stringBuilder.Append("player_name_: ");
    stringBuilder.Append(this.player_name_);
    stringBuilder.Append(",player_id_: ");
    stringBuilder.Append(this.player_id_);
    stringBuilder.Append(",ai_type_: ");
    stringBuilder.Append(this.ai_type_);
    stringBuilder.Append(",ai_level_: ");
    stringBuilder.Append(this.ai_level_);
    stringBuilder.Append(")");
    return stringBuilder.ToString();
  }
}
