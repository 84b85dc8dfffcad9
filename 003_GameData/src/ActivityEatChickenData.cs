/*
 * Defines two types. EatChicken is a small record of an I16 id, an OpenTime struct and an I32
 * class id. ActivityEatChickenData extends ACTVBase with a short-keyed map of those records. Both
 * types copy themselves through Clone and move through Thrift through Read and Write, and
 * ActivityEatChickenData passes each map value to EatChicken's own Read, Write and Clone. The base
 * portion is read and written before this class's own struct, so Read and Write must keep that
 * order.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Collections;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
/// <summary>
/// On the wire, id_ is field 1, time_ is field 2 and class_id_ is field 3. Read skips any other ID,
/// or a known ID arriving with an unexpected type, and leaves that member unchanged.
/// </summary>
public class EatChicken : TBase
{
  public short id_ = 0;
  public OpenTime time_ = new OpenTime();
  public int class_id_ = 0;
  public EatChicken() {
  }

  public EatChicken( EatChicken src) {
    this.Clone(src);
  }

  /// <summary>
  /// time_ is copied into the existing OpenTime object, so this.time_ and src.time_ must both be
  /// non-null.
  /// </summary>
  public void Clone( EatChicken src)
  {
    this.id_ = src.id_;
    this.time_.Clone(src.time_);
    this.class_id_ = src.class_id_;
  }

  public virtual void Read(TProtocol iprot)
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
          if (field.Type == TType.I16) {
            this.id_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Struct) {
            this.time_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            this.class_id_ = iprot.ReadI32();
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
  /// id_ and class_id_ are always written; time_ is written only when non-null.
  /// </summary>
  public virtual void Write( TProtocol oprot) {
    TStruct struc = new TStruct("EatChicken");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "id_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(this.id_);
    oprot.WriteFieldEnd();
    if (this.time_ != null) {
      field.Name = "time_";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      this.time_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    field.Name = "class_id_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.class_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder( "EatChicken(");
    __sb.Append("id_: ");
    __sb.Append(this.id_);
    __sb.Append(",time_: ");
    __sb.Append(this.time_== null ? "<null>" : this.time_.ToString());
    __sb.Append(",class_id_: ");
    __sb.Append(this.class_id_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
public class ActivityEatChickenData : ACTVBase, TBase
{
  /// <summary>
  /// The map key and EatChicken.id_ are separate values. Nothing here keeps them equal, so any code
  /// that relies on the key matching id_ must set both itself.
  /// </summary>
  public CoreSystem.Basis.Map<short,EatChicken> data_ = new CoreSystem.Basis.Map< short, EatChicken >(0);
  public ActivityEatChickenData() {
  }

  public ActivityEatChickenData( ActivityEatChickenData src)  {
    this.Clone(src);
  }

  public void Clone(ActivityEatChickenData src)
  {
  	  base.Clone( src);
    {
      // Every entry becomes a new EatChicken filled by Clone, so editing a copied entry does not
      // change src.
      this.data_.Reset( src.data_.Count);
      IEnumerator<KeyValuePair<short,EatChicken>> _iter58 = src.data_.GetEnumerator();
      while( _iter58.MoveNext())
      {
        short _key59 = 0;
        EatChicken _value60 = new EatChicken();
          _key59 = _iter58.Current.Key;
          _value60.Clone( _iter58.Current.Value);
        
        this.data_[_key59] = _value60;
      }
    }
  }

  public override void Read(TProtocol iprot)
  {
    base.Read(iprot);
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
          if (field.Type == TType.Map) {
            {
              // Cleared, then refilled from the header count. A field 1 present in the stream
              // replaces the old contents; an absent one leaves them. Each entry is an I16 key
              // followed by a struct read by EatChicken.Read.
              this.data_.Clear();
              TMap _map61 = iprot.ReadMapBegin();
              this.data_.Reset( _map61.Count);
              for( int _i62 = 0; _i62 < _map61.Count; ++_i62)
              {
                short _key63 = 0;
                EatChicken _val64 = new EatChicken();
                _key63 = iprot.ReadI16();
                _val64.Read( iprot);
                this.data_[_key63] = _val64;
              }
              iprot.ReadMapEnd();
            }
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
  /// The base data goes out first, then this struct; Read depends on the same order.
  /// </summary>
  public override void Write(TProtocol oprot) {
         base.Write( oprot);
    TStruct struc = new TStruct("ActivityEatChickenData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (this.data_ != null) {
      field.Name = "data_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, this.data_.Count));
        IEnumerator<KeyValuePair<short,EatChicken>> _iter65 = this.data_.GetEnumerator();
        while (_iter65.MoveNext())
        {
          oprot.WriteI16(_iter65.Current.Key);
          _iter65.Current.Value.Write( oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// data_ is printed through the Map type's own ToString.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder( "ActivityEatChickenData(");
    __sb.Append( base.ToString());
    __sb.Append("data_: ");
    __sb.Append( this.data_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
