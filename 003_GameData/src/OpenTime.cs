/*
 * Represents one time window as a start and end TimeLimit and carries it over a Thrift protocol.
 * Read matches field IDs 16 and 17 and skips anything else until the Stop marker. Write emits the
 * two bounds in that order when they are non-null, then the Stop marker. Clone copies both bounds
 * into this object's existing TimeLimit instances. ActivityCfgData stores these as the values of
 * its open_time_ map.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;


public class OpenTime : TBase
{
    /// <summary>
    /// Both bounds are created up front so Clone and Read can fill them in place.
    /// </summary>
    public TimeLimit start_time_ = new TimeLimit();
    public TimeLimit end_time_ = new TimeLimit();

    public OpenTime()
    {
    }

    public OpenTime(OpenTime src)
    {
        Clone(src);
    }

    public void Clone(OpenTime src)
    {
        start_time_.Clone(src.start_time_);
        end_time_.Clone(src.end_time_);
    }

    public virtual void Read (TProtocol iprot)
    {
        iprot.ReadStructBegin();
        while (true)
        {
            TField field = iprot.ReadFieldBegin();
            if (field.Type == TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                // The IDs here are 16 and 17, not 1 and 2, and a writer using other numbers would
                // have both bounds skipped.
                case 16:
                    if (field.Type == TType.Struct)
                    {
                        // Reads into the existing instance, so a bound missing from the stream
                        // keeps its earlier value.
                        start_time_.Read(iprot);
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 17:
                    if (field.Type == TType.Struct)
                    {
                        end_time_.Read(iprot);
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
        TStruct struc = new TStruct("OpenTime");
        oprot.WriteStructBegin(struc);
        TField field = new TField();
        // A null bound is left out of the output, and a reader then keeps its own value for it.
        if (start_time_ != null) {
            field.Name = "start_time_";
            field.Type = TType.Struct;
            field.ID = 16;
            oprot.WriteFieldBegin(field);
            start_time_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        if (end_time_ != null) {
            field.Name = "end_time_";
            field.Type = TType.Struct;
            field.ID = 17;
            oprot.WriteFieldBegin(field);
            end_time_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    public override string ToString() {
        StringBuilder __sb = new StringBuilder("OpenTime(");
        __sb.Append("start_time_: ");
        __sb.Append(start_time_== null ? "<null>" : start_time_.ToString());
        __sb.Append(",end_time_: ");
        __sb.Append(end_time_== null ? "<null>" : end_time_.ToString());
        __sb.Append(")");
        return __sb.ToString();
    }

}
