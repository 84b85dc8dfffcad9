/*
 * Holds win_point_ and lost_point_ as 16-bit values and transfers them over a Thrift protocol
 * under field IDs 8 and 9. Write always sends both fields followed by a Stop marker. Read accepts
 * them in any order, skips any other ID or wire type, and leaves an absent field at its prior
 * value. Clone and the copy constructor copy both values, and ToString prints them.
 */
using UnityEngine;
using System.Text;
using CoreSystem.Basis;
using System;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

public class HegemonyMatchAiMiscData : TBase
  {
    public short win_point_ = (short) (0);
    public short lost_point_ = (short) (0);

    public HegemonyMatchAiMiscData() {
    }

    public HegemonyMatchAiMiscData( HegemonyMatchAiMiscData src) {
      this.Clone( src);
    }
    public void Clone( HegemonyMatchAiMiscData src) {
      win_point_ = src.win_point_;
      lost_point_ = src.lost_point_;
    }

    /// <summary>
    /// Only IDs 8 and 9 are read, so a value sent under ID 1 or 2 is skipped. Example: ID 8 as I16
    /// 30 followed by Stop sets win_point_ to 30 and leaves lost_point_ at 0 on a new instance.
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
          case 8:
            switch (field.Type) {
              case TType.I16:
                win_point_ = iprot.ReadI16();
                break;
              default:
                TProtocolUtil.Skip( iprot, field.Type);
                break;
            }
            break;
          case 9:
            switch (field.Type) {
              case TType.I16:
                lost_point_ = iprot.ReadI16();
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
    /// Uses the same IDs 8 and 9 as Read, so the two methods must change together for values to
    /// survive a write and a read.
    /// </summary>
    public virtual void Write( TProtocol oprot) {
      TStruct struc = new TStruct( "HegemonyMatchAiMiscData");
      oprot.WriteStructBegin( struc);
      TField field = new TField();
      field.Name = "win_point_";
      field.Type = TType.I16;
      field.ID = (short) 8;
      oprot.WriteFieldBegin( field);
      oprot.WriteI16( this.win_point_);
      oprot.WriteFieldEnd();
      field.Name = "lost_point_";
      field.Type = TType.I16;
      field.ID = (short) 9;
      oprot.WriteFieldBegin( field);
      oprot.WriteI16( this.lost_point_);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder( "HegemonyMatchAiMiscData(");
      __sb.Append( "win_point_: ");
      __sb.Append( this.win_point_);
      __sb.Append( ",lost_point_: ");
      __sb.Append( this.lost_point_);
      __sb.Append( ")");
      return __sb.ToString();
    }

  }
