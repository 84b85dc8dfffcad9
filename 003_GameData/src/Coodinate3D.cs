/*
 * Carries three 32-bit integers, x_, y_ and z_, and moves them to and from a Thrift protocol
 * stream as a struct with field IDs 1, 2 and 3. Read and Write use matching IDs and the I32 type,
 * and Read skips anything else. Clone and the copy constructor copy all three values. ToString
 * renders 1, 2 and 3 as Coodinate3D(x_: 1,y_: 2,z_: 3).
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using CoreSystem.Basis;

public class Coodinate3D : TBase
{
  public int x_ = 0;
  public int y_ = 0;
  public int z_ = 0;

  public Coodinate3D() {
  }

  public Coodinate3D(Coodinate3D src) {
    Clone(src);
  }

  public void Clone(Coodinate3D src) {
    this.x_ = src.x_;
    this.y_ = src.y_;
    this.z_ = src.z_;
  }

  /// <summary>
  /// Fields are matched by ID, not by position, so they may arrive in any order. A missing or
  /// mistyped field leaves its coordinate as it was. For example, on a new object read from a
  /// stream holding only IDs 1 and 2, z_ stays 0.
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
            x_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            y_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            z_ = iprot.ReadI32();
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
    // All three values are always written, whatever they hold, so the output contains IDs 1 to 3
    // in order.
    TStruct struc = new TStruct("Coodinate3D");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "x_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(x_);
    oprot.WriteFieldEnd();
    field.Name = "y_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(y_);
    oprot.WriteFieldEnd();
    field.Name = "z_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(z_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("Coodinate3D(");
    __sb.Append("x_: ");
    __sb.Append(x_);
    __sb.Append(",y_: ");
    __sb.Append(y_);
    __sb.Append(",z_: ");
    __sb.Append(z_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
