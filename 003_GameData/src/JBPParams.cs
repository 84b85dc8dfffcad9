/*
 * Holds two 32-bit rates that copy and serialize as Thrift fields 1 and 2, used as the value type
 * of ActivityJBPData's level table. Both fields are always written, so a write followed by a read
 * restores both values exactly.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// 经验池倍率
/// </summary>
public class JBPParams : TBase
{

  /// <summary>
  /// 经验倍率
  /// </summary>
  public int jbp_rate_ = 0;
  /// <summary>
  /// 收益倍率
  /// </summary>
  public int gold_rate_ = 0;

  public JBPParams()
  {
  }

  public JBPParams(JBPParams src)
  {
    Clone(src);
  }

  /// <summary>
  /// A plain value copy; the two ints carry no shared state, so the result is independent of src. A
  /// null src throws NullReferenceException.
  /// </summary>
  public void Clone(JBPParams src)
  {
    jbp_rate_ = src.jbp_rate_;
    gold_rate_ = src.gold_rate_;
  }

  /// <summary>
  /// A field arriving with a type other than I32, such as an I16 rate, is skipped and not
  /// converted, so the old value is kept.
  /// </summary>
  public virtual void Read (TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I32) {
            jbp_rate_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            gold_rate_ = iprot.ReadI32();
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
    TStruct struc = new TStruct("JBPParams");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "jbp_rate_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(jbp_rate_);
    oprot.WriteFieldEnd();
    field.Name = "gold_rate_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(gold_rate_);
    oprot.WriteFieldEnd();
    // The stop marker ends this nested struct, which lets a containing map read continue with its
    // next key.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("JBPParams(");
    __sb.Append("jbp_rate_: ");
    __sb.Append(jbp_rate_);
    __sb.Append(",gold_rate_: ");
    __sb.Append(gold_rate_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
