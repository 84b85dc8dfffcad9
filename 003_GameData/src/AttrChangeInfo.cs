/*
 * Holds three int values, a base value, a flat change and a rate change, and carries them to and
 * from a Thrift protocol stream. Write emits fields 1 to 3 in ID order and then a stop marker.
 * Read loops until that marker and matches each field by ID and type, so both sides must keep IDs
 * 1 to 3 and the I32 type to stay compatible.
 */
using System;

using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

using CoreSystem.Basis;

public class AttrChangeInfo : TBase
{
    public int base_val_ = 0;
    public int val_change_ = 0;
    public int rate_change_ = 0;

    public AttrChangeInfo() {
    }

    /// <summary>
    /// Delegates to Clone, so src must be non-null or the first field access throws
    /// NullReferenceException.
    /// </summary>
    public AttrChangeInfo(AttrChangeInfo src) {
        Clone(src);
    }


    public void Clone(AttrChangeInfo src) {
        base_val_ = src.base_val_;
        val_change_ = src.val_change_;
        rate_change_ = src.rate_change_;
    }

    /// <summary>
    /// Nothing is reset before the loop, so a field missing from the stream keeps its current
    /// value: 0 on a fresh object, but the old value on a reused one.
    /// </summary>
    public virtual void Read (TProtocol iprot)
    {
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
                {
                    // A field 1 that arrives with another type, for example I64, is skipped, and
                    // base_val_ stays unchanged.
                    if (field.Type == TType.I32) {
                        // The base val
                        base_val_ = iprot.ReadI32();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 2:
                {
                    if (field.Type == TType.I32) {
                        // The value change
                        val_change_ = iprot.ReadI32();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                case 3:
                {
                    if (field.Type == TType.I32) {
                        // The scale change
                        rate_change_ = iprot.ReadI32();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                }
                default: 
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            // Called after every field, skipped ones included, so the next ReadFieldBegin starts
            // at the right place.
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    public virtual void Write(TProtocol oprot) {
        TStruct struc = new TStruct("AttrChangeInfo");
        oprot.WriteStructBegin(struc);
        // One TField instance is reused; its name, type and ID are reassigned before each
        // WriteFieldBegin.
        TField field = new TField();
        field.Name = "base_val_";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(base_val_);
        oprot.WriteFieldEnd();
        field.Name = "val_change_";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(val_change_);
        oprot.WriteFieldEnd();
        field.Name = "rate_change_";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(rate_change_);
        oprot.WriteFieldEnd();
        // The stop marker is what ends the loop in Read; without it a reader would read into
        // whatever follows this struct.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    public override string ToString() {
        StringBuilder __sb = new StringBuilder("AttrChangeInfo(");
        __sb.Append("base_val_: ");
        __sb.Append(base_val_);
        __sb.Append(",val_change_: ");
        __sb.Append(val_change_);
        __sb.Append(",rate_change_: ");
        __sb.Append(rate_change_);
        __sb.Append(")");
        return __sb.ToString();
    }
}
