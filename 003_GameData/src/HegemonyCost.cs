/*
 * Holds two 64-bit amounts, silver_cost_ and gold_cost_, and transfers them over a Thrift protocol
 * as I64 values under field IDs 1 and 2. Write sends both fields and then a Stop marker. Read
 * accepts them in any order, skips unknown IDs or wrong types, and leaves a missing field at its
 * prior value. Clone and the copy constructor copy both values, and ToString prints them.
 */
using UnityEngine;
using System.Text;
using CoreSystem.Basis;
using System;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

public class HegemonyCost : TBase
  {
    public long silver_cost_ = (long) (0);
    public long gold_cost_ = (long) (0);

    public HegemonyCost() {
    }

    public HegemonyCost( HegemonyCost src) {
      this.Clone( src);
    }
    public void Clone( HegemonyCost src) {
      silver_cost_ = src.silver_cost_;
      gold_cost_ = src.gold_cost_;
    }

    /// <summary>
    /// Example: a stream with ID 1 as I64 250 and ID 2 sent as I32 sets silver_cost_ to 250. The
    /// I32 is skipped rather than widened, so gold_cost_ keeps its earlier value, which is 0 on a
    /// new instance.
    /// </summary>
    public virtual void Read( TProtocol iprot) {
      iprot.ReadStructBegin();
      while (true) {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) {
          break;
        }
        short _fieldID101 = field.ID;
        switch (_fieldID101) {
          case 1:
            switch (field.Type) {
              case TType.I64:
                silver_cost_ = iprot.ReadI64();
                break;
              default:
                TProtocolUtil.Skip( iprot, field.Type);
                break;
            }
            break;
          case 2:
            switch (field.Type) {
              case TType.I64:
                gold_cost_ = iprot.ReadI64();
                break;
              default:
                TProtocolUtil.Skip( iprot, field.Type);
                break;
            }
            break;
          default:
            TProtocolUtil.Skip( iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Both values go out even when they are 0, so a reader of this output always receives both
    /// fields.
    /// </summary>
    public virtual void Write( TProtocol oprot) {
      TStruct struc = new TStruct( "HegemonyCost");
      oprot.WriteStructBegin( struc);
      TField field = new TField();
      field.Name = "silver_cost_";
      field.Type = TType.I64;
      field.ID = (short) 1;
      oprot.WriteFieldBegin( field);
      oprot.WriteI64( this.silver_cost_);
      oprot.WriteFieldEnd();
      field.Name = "gold_cost_";
      field.Type = TType.I64;
      field.ID = (short) 2;
      oprot.WriteFieldBegin( field);
      oprot.WriteI64( this.gold_cost_);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder( "HegemonyCost(");
      __sb.Append( "silver_cost_: ");
      __sb.Append( this.silver_cost_);
      __sb.Append( ",gold_cost_: ");
      __sb.Append( this.gold_cost_);
      __sb.Append( ")");
      return __sb.ToString();
    }

  }
