/*
 * Carries four 32-bit integers, two class IDs each paired with a restore value, and moves them
 * through Thrift as fields 1 to 4. Read loops until the Stop field and assigns a field only when
 * both its ID and its I32 type match. Write always emits all four fields in ID order and then the
 * stop marker, and Clone copies each value across.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public class PowerAndEnergyReStore : TBase
{
  public int power_class_id_ = 0;
  public int power_restore_val_ = 0;
  public int energy_class_id_ = 0;
  public int energy_restore_val_ = 0;

  public PowerAndEnergyReStore()
  {
  }

  /// <summary>
  /// Performs a deep copy on <i>other</i>.
  /// </summary>
  public PowerAndEnergyReStore(PowerAndEnergyReStore src)
  {
    Clone(src);
  }

  public void Clone(PowerAndEnergyReStore src)
  {
    power_class_id_ = src.power_class_id_;
    power_restore_val_ = src.power_restore_val_;
    energy_class_id_ = src.energy_class_id_;
    energy_restore_val_ = src.energy_restore_val_;
  }

  /// <summary>
  /// Fields missing from the stream keep their current values, so reading into a reused object can
  /// leave old data in place.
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
          {
            if (field.Type == TType.I32) {
              power_class_id_ = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
          }
          break;
        case 2:
          {
            // The type is checked as well as the ID. For example, a field 2 sent as I16 is
            // skipped, and power_restore_val_ keeps its previous value, which is 0 on a new
            // object.
            if (field.Type == TType.I32) {
              power_restore_val_ = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
          }
          break;
        case 3:
          {
            if (field.Type == TType.I32) {
              energy_class_id_ = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
          }
          break;
        case 4:
          {
            if (field.Type == TType.I32) {
              energy_restore_val_ = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
          }
          break;
        // IDs other than 1 to 4 are skipped whole so the rest of the struct still reads.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      // ReadFieldEnd closes each field, skipped ones included, before the next ReadFieldBegin.
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("PowerAndEnergyReStore");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "power_class_id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(power_class_id_);
    oprot.WriteFieldEnd();
    field.Name = "power_restore_val_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(power_restore_val_);
    oprot.WriteFieldEnd();
    field.Name = "energy_class_id_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(energy_class_id_);
    oprot.WriteFieldEnd();
    field.Name = "energy_restore_val_";
    field.Type = TType.I32;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(energy_restore_val_);
    oprot.WriteFieldEnd();
    // On the receiving side, this stop marker is what ends the field loop in Read.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("PowerAndEnergyReStore(");
    __sb.Append("power_class_id_: ");
    __sb.Append(power_class_id_);
    __sb.Append(",power_restore_val_: ");
    __sb.Append(power_restore_val_);
    __sb.Append(",energy_class_id_: ");
    __sb.Append(energy_class_id_);
    __sb.Append(",energy_restore_val_: ");
    __sb.Append(energy_restore_val_);
    __sb.Append(")");
    return __sb.ToString();
  }
}
