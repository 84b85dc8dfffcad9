/*
 * Stores one colour as three double channels with field ids 1 to 3, and supports Thrift read,
 * write and value copy.
 */
#region Use

using System;
using System.Text;
using Thrift.Protocol;
#endregion


public class ColorDataCfg : TBase
{
  #region Define
  /// <summary>
  /// No range is enforced here: any double given by the stream or a caller is kept as it is.
  /// </summary>
  public double r_ = 0;
  public double g_ = 0;
  public double b_ = 0;
  #endregion

  #region Constructor
  public ColorDataCfg()
  {
  }

  public ColorDataCfg( ColorDataCfg src )
  {
    Clone(src);
  }
  #endregion

  #region Method
  /// <summary>
  /// Every member is a double, so plain assignment makes a full copy.
  /// </summary>
  public void Clone( ColorDataCfg src )
  {
    this.r_ = src.r_;
    this.g_ = src.g_;
    this.b_ = src.b_;
  }
  #endregion

  #region TBase

  public virtual void Read( TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      // Channels missing from the stream keep their current value, which is 0 on a new object.
      if (field.Type == TType.Stop) { break; }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.Double) {
            r_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Double) {
            g_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Double) {
            b_ = iprot.ReadDouble();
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
  /// All three channels are written every time, since doubles have no null case to omit.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("ColorDataCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "r_";
    field.Type = TType.Double;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(r_);
    oprot.WriteFieldEnd();
    field.Name = "g_";
    field.Type = TType.Double;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(g_);
    oprot.WriteFieldEnd();
    field.Name = "b_";
    field.Type = TType.Double;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(b_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// StringBuilder.Append(double) formats with the current culture, so the decimal separator in
  /// this text can differ between machines.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("ColorDataCfg(");
    __sb.Append("r_: ");
    __sb.Append(this.r_);
    __sb.Append(",g_: ");
    __sb.Append(this.g_);
    __sb.Append(",b_: ");
    __sb.Append(this.b_);
    __sb.Append(")");
    return __sb.ToString();
  }

  #endregion

}
