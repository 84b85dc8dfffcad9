/*
 * Holds a 16-bit point value and a player id, and serializes them through Thrift with point_ as
 * field 1 and player_id_ as field 2. Write always sends both. Read sets each one only when it
 * arrives with its expected type, and leaves it unchanged otherwise.
 */
using System;
using System.Text;
using Thrift.Collections;
using Thrift.Protocol;

//开启切磋匹配
public class MiscHegemonyOpenMatch : TBase
{
  public short point_;
  public long player_id_;

  public MiscHegemonyOpenMatch()
  {
    // These zeros are what a fresh object keeps for any field the input omits.
    this.point_ = (short) 0;
    this.player_id_ = 0L;
  }

  public MiscHegemonyOpenMatch(MiscHegemonyOpenMatch src)
  {
    this.Clone(src);
  }

  public void Clone(MiscHegemonyOpenMatch src)
  {
    // Both members are values, so plain assignment gives an independent copy.
    this.point_ = src.point_;
    this.player_id_ = src.player_id_;
  }

  public virtual void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop)
        break;
      switch (field.ID)
      {
        case 1:
          // point_ is 16-bit, so its range is -32768 to 32767. If a sender uses a wider integer
          // type for id 1, the field is skipped here.
          if (field.Type == TType.I16)
          {
            this.point_ = iprot.ReadI16();
            break;
          }
          TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 2:
          if (field.Type == TType.I64)
          {
            this.player_id_ = iprot.ReadI64();
            break;
          }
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

  public virtual void Write(TProtocol oprot)
  {
    TStruct structure = new TStruct(nameof (MiscHegemonyOpenMatch));
    oprot.WriteStructBegin(structure);
    TField tfield = new TField();
    tfield.Name = "point_";
    tfield.Type = TType.I16;
    tfield.ID = (short) 1;
    oprot.WriteFieldBegin(tfield);
    oprot.WriteI16(this.point_);
    oprot.WriteFieldEnd();
    // Readers dispatch on field id, not on position, so sending the player id second does not
    // affect Read.
    tfield.Name = "player_id_";
    tfield.Type = TType.I64;
    tfield.ID = (short) 2;
    oprot.WriteFieldBegin(tfield);
    oprot.WriteI64(this.player_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString()
  {
    StringBuilder stringBuilder = new StringBuilder("MiscHegemonyOpenMatch(");
    stringBuilder.Append("point_: ");
    stringBuilder.Append(this.point_);
    stringBuilder.Append(",player_id_: ");
    stringBuilder.Append(this.player_id_);
    stringBuilder.Append(")");
    return stringBuilder.ToString();
  }
}
