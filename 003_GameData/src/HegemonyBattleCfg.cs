/*
 * Holds two 16-bit settings, need_build_count_ and init_point_, and moves them to and from a
 * Thrift protocol stream. Write emits them under field IDs 1 and 2 and Read accepts the same IDs,
 * so the IDs in both methods must change together for a value written by one side to be picked up
 * by the other. Clone copies both values from another instance, and ToString formats them for
 * logs.
 */
using UnityEngine;
using System.Text;
using CoreSystem.Basis;
using System;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

public class HegemonyBattleCfg : TBase
  {
    public short need_build_count_ = (short) (0);
    public short init_point_ = (short) (0);

    public HegemonyBattleCfg() {
    }

    /// <summary>
    /// Copy constructor that hands off to Clone, so src must be non-null.
    /// </summary>
    public HegemonyBattleCfg( HegemonyBattleCfg src) {
      this.Clone( src);
    }
    public void Clone( HegemonyBattleCfg src) {
      need_build_count_ = src.need_build_count_;
      init_point_ = src.init_point_;
    }

    /// <summary>
    /// A field is overwritten only when its ID arrives with type I16; a missing field, or one sent
    /// with another type, keeps its current value. Example: a stream with ID 2 as I16 7 and ID 1 as
    /// a string sets init_point_ to 7, skips the string, and leaves need_build_count_ at 0 on a new
    /// instance.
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
                need_build_count_ = iprot.ReadI16();
                break;
              default:
                TProtocolUtil.Skip( iprot, field.Type);
                break;
            }
            break;
          case 2:
            switch (field.Type) {
              case TType.I16:
                init_point_ = iprot.ReadI16();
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

    public virtual void Write( TProtocol oprot) {
      TStruct struc = new TStruct( "HegemonyBattleCfg");
      oprot.WriteStructBegin( struc);
      TField field = new TField();
      field.Name = "need_build_count_";
      field.Type = TType.I16;
      field.ID = (short) 1;
      oprot.WriteFieldBegin( field);
      oprot.WriteI16( this.need_build_count_);
      oprot.WriteFieldEnd();
      field.Name = "init_point_";
      field.Type = TType.I16;
      field.ID = (short) 2;
      oprot.WriteFieldBegin( field);
      oprot.WriteI16( this.init_point_);
      oprot.WriteFieldEnd();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder( "HegemonyBattleCfg(");
      __sb.Append( "need_build_count_: ");
      __sb.Append( this.need_build_count_);
      __sb.Append( ",init_point_: ");
      __sb.Append( this.init_point_);
      __sb.Append( ")");
      return __sb.ToString();
    }

  }
