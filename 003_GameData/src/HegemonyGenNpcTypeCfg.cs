/*
 * Pairs a 16-bit class_id_ with a 32-bit ai_id_ and transfers them over a Thrift protocol under
 * field IDs 1 and 2. Write always sends both fields followed by a Stop marker. Read accepts them
 * in any order and skips unknown IDs or wrongly typed values, leaving the matching field
 * unchanged. Clone and the copy constructor copy both values, and ToString prints them.
 */
using UnityEngine;
using System.Text;
using CoreSystem.Basis;
using System;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

public class HegemonyGenNpcTypeCfg : TBase
  {
    public short class_id_ = (short) (0);
    public int ai_id_ = (int) (0);

    public HegemonyGenNpcTypeCfg() {
    }

    public HegemonyGenNpcTypeCfg( HegemonyGenNpcTypeCfg src) {
      this.Clone( src);
    }
    public void Clone( HegemonyGenNpcTypeCfg src) {
      class_id_ = src.class_id_;
      ai_id_ = src.ai_id_;
    }

    /// <summary>
    /// Each ID needs its exact wire type. Example: ai_id_ sent as I16 5 is skipped rather than
    /// widened, so it stays 0 on a new instance, while class_id_ sent as I16 12 becomes 12.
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
              case TType.I16:
                class_id_ = iprot.ReadI16();
                break;
              default:
                TProtocolUtil.Skip( iprot, field.Type);
                break;
            }
            break;
          case 2:
            switch (field.Type) {
              case TType.I32:
                ai_id_ = iprot.ReadI32();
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
    /// The IDs and types written here must match those Read checks, or a reader would skip the
    /// values.
    /// </summary>
    public virtual void Write( TProtocol oprot) {
      TStruct struc = new TStruct( "HegemonyGenNpcTypeCfg");
      oprot.WriteStructBegin( struc);
      TField field = new TField();
      field.Name = "class_id_";
      field.Type = TType.I16;
      field.ID = (short) 1;
      oprot.WriteFieldBegin( field);
      oprot.WriteI16( this.class_id_);
      oprot.WriteFieldEnd();
      field.Name = "ai_id_";
      field.Type = TType.I32;
      field.ID = (short) 2;
      oprot.WriteFieldBegin( field);
      oprot.WriteI32( this.ai_id_);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder( "HegemonyGenNpcTypeCfg(");
      __sb.Append( "class_id_: ");
      __sb.Append( this.class_id_);
      __sb.Append( ",ai_id_: ");
      __sb.Append( this.ai_id_);
      __sb.Append( ")");
      return __sb.ToString();
    }

  }
