// Thrift-generated form, written from its callers: a role's model and speeds
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class RoleMiscData : TBase
{
  /// <summary>
  /// Field 1, I32.
  /// </summary>
  public int res_id_ = 0;
  /// <summary>
  /// Field 2, written and read as a Thrift Double, which is 64-bit.
  /// </summary>
  public double idle_speed_ = 0;
  /// <summary>
  /// Field 3, Double. Like the other members, it stays 0 when the input omits it.
  /// </summary>
  public double fight_speed_ = 0;

  public RoleMiscData() {
  }

  public RoleMiscData(RoleMiscData src) {
    Clone(src);
  }

  /// <summary>
  /// Copies all three values one by one. Nothing is shared, since all three are value types.
  /// </summary>
  public void Clone(RoleMiscData src) {
    this.res_id_ = src.res_id_;
    this.idle_speed_ = src.idle_speed_;
    this.fight_speed_ = src.fight_speed_;
  }

  /// <summary>
  /// Field 1 is taken only with type I32, and fields 2 and 3 only with type Double. A field whose
  /// ID matches but whose type differs is skipped, and the member keeps its prior value. The same
  /// happens to any member whose field is absent.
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
            res_id_ = iprot.ReadI32();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Double) {
            idle_speed_ = iprot.ReadDouble();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Double) {
            fight_speed_ = iprot.ReadDouble();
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
  /// Emits the three fields in ID order 1, 2, 3, each one always present, then Stop. A single
  /// TField is relabeled before each header.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("RoleMiscData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "res_id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(res_id_);
    oprot.WriteFieldEnd();
    field.Name = "idle_speed_";
    field.Type = TType.Double;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(idle_speed_);
    oprot.WriteFieldEnd();
    field.Name = "fight_speed_";
    field.Type = TType.Double;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(fight_speed_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// For res_id_ 7 the text begins "RoleMiscData(res_id_: 7,idle_speed_: ". The two speeds are
  /// appended using StringBuilder's default double formatting.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("RoleMiscData(");
    __sb.Append("res_id_: ");
    __sb.Append(res_id_);
    __sb.Append(",idle_speed_: ");
    __sb.Append(idle_speed_);
    __sb.Append(",fight_speed_: ");
    __sb.Append(fight_speed_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
