/*
 * Describes one build configuration entry as scalar settings, a nested HegemonyNpcGenCfgData and
 * four keyed maps of nested structs, and carries it through a Thrift protocol. Read walks the
 * incoming fields by ID and hands each nested value to that type's own Read. Write emits the same
 * IDs in ascending order and hands nested values to their Write, so an ID added to one method must
 * be added to the other. Clone builds a deep copy by creating a fresh nested instance for each map
 * entry, and ToString renders every field for diagnostics.
 */
using UnityEngine;
using System.Text;
using CoreSystem.Basis;
using System;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;

public class HegemonyBuildCfgData : TBase
  {
    public string name_ = "";
    public short open_build_level_ = (short) (0);
    public sbyte residence_count_limit_ = (sbyte) (0);
    /// <summary>
    /// Keyed by a 16-bit value and sent under ID 5. Clone and Read both store newly created
    /// BuildProduceData objects here, so the values are not shared with the source object.
    /// </summary>
    public CoreSystem.Basis.Map<short,BuildProduceData> level_data_ = new CoreSystem.Basis.Map<short,BuildProduceData>(0);
    public sbyte servant_add_type_ = (sbyte) (0);
    public short gain_cd_limit_ = (short) (0);
    public short max_level_ = (short) (0);
    /// <summary>
    /// Sent under ID 20 with byte keys; defend_pos_condition_ has the same key and value types but
    /// travels under ID 21.
    /// </summary>
    public CoreSystem.Basis.Map<sbyte,PosConditionCfgData> residence_pos_condition_ = new CoreSystem.Basis.Map<sbyte,PosConditionCfgData>(0);
    public CoreSystem.Basis.Map<sbyte,PosConditionCfgData> defend_pos_condition_ = new CoreSystem.Basis.Map<sbyte,PosConditionCfgData>(0);
    public sbyte defend_count_limit_ = (sbyte) (0);
    public short build_class_id_ = (short) (0);
    public int ai_id_ = (int) (0);
    /// <summary>
    /// Created up front because Read (ID 30) and Clone both call into this existing instance rather
    /// than replacing it, so it has to be non-null before either one runs.
    /// </summary>
    public HegemonyNpcGenCfgData build_gen_ = new HegemonyNpcGenCfgData();
    /// <summary>
    /// Sent under ID 31 with byte keys; like the other maps, each value is a separate
    /// HegemonyServantGenCfgData owned by this instance.
    /// </summary>
    public CoreSystem.Basis.Map<sbyte,HegemonyServantGenCfgData> servant_gen_ = new CoreSystem.Basis.Map<sbyte,HegemonyServantGenCfgData>(0);

    public HegemonyBuildCfgData() {
    }

    /// <summary>
    /// Starts from the default field values and then overwrites all of them through Clone; src must
    /// be non-null.
    /// </summary>
    public HegemonyBuildCfgData( HegemonyBuildCfgData src) {
      this.Clone( src);
    }
    /// <summary>
    /// Replaces every field with a copy of src's. Scalars are assigned, and name_ goes through
    /// String.Copy, which throws ArgumentNullException if src.name_ is null. Map values are cloned
    /// one by one into new instances, so a later edit to either object does not reach the other.
    /// </summary>
    public void Clone( HegemonyBuildCfgData src) {
      name_ = String.Copy( src.name_);
      open_build_level_ = src.open_build_level_;
      residence_count_limit_ = src.residence_count_limit_;
      // Reset receives the source count before the entries are added back under their original
      // keys.
      level_data_.Reset(src.level_data_.Count);
      {
        Map<short,BuildProduceData>.Enumerator iter = src.level_data_.GetEnumerator();
        while (iter.MoveNext()) {
          // A fresh value for each entry keeps the copy independent. Storing iter.Current.Value
          // directly would leave both objects holding the same BuildProduceData.
          var elem = new BuildProduceData();
          short _key1r = 0;
          {
            var _rhs1r5 = iter.Current;
            _key1r = _rhs1r5.Key;
            elem.Clone( iter.Current.Value);
          }
          level_data_[_key1r] = elem;
        }
      }
      servant_add_type_ = src.servant_add_type_;
      gain_cd_limit_ = src.gain_cd_limit_;
      max_level_ = src.max_level_;
      // Same deep-copy pattern as level_data_, with sbyte keys and PosConditionCfgData values.
      residence_pos_condition_.Reset(src.residence_pos_condition_.Count);
      {
        Map<sbyte,PosConditionCfgData>.Enumerator iter = src.residence_pos_condition_.GetEnumerator();
        while (iter.MoveNext()) {
          var elem = new PosConditionCfgData();
          sbyte _key1r = (sbyte) (0);
          {
            var _rhs1r8 = iter.Current;
            _key1r = _rhs1r8.Key;
            elem.Clone( iter.Current.Value);
          }
          residence_pos_condition_[_key1r] = elem;
        }
      }
      // Same pattern again for the defend conditions; the key is read from the enumerator before
      // the value is cloned into its own instance.
      defend_pos_condition_.Reset(src.defend_pos_condition_.Count);
      {
        Map<sbyte,PosConditionCfgData>.Enumerator iter = src.defend_pos_condition_.GetEnumerator();
        while (iter.MoveNext()) {
          var elem = new PosConditionCfgData();
          sbyte _key1r = (sbyte) (0);
          {
            var _rhs1ra = iter.Current;
            _key1r = _rhs1ra.Key;
            elem.Clone( iter.Current.Value);
          }
          defend_pos_condition_[_key1r] = elem;
        }
      }
      defend_count_limit_ = src.defend_count_limit_;
      build_class_id_ = src.build_class_id_;
      ai_id_ = src.ai_id_;
      // Cloned in place instead of being reassigned, so this object keeps its own
      // HegemonyNpcGenCfgData.
      build_gen_.Clone( src.build_gen_);
      // Servant entries are deep-copied the same way, one new HegemonyServantGenCfgData for each
      // source key.
      servant_gen_.Reset(src.servant_gen_.Count);
      {
        Map<sbyte,HegemonyServantGenCfgData>.Enumerator iter = src.servant_gen_.GetEnumerator();
        while (iter.MoveNext()) {
          var elem = new HegemonyServantGenCfgData();
          sbyte _key1r = (sbyte) (0);
          {
            var _rhs1rf = iter.Current;
            _key1r = _rhs1rf.Key;
            elem.Clone( iter.Current.Value);
          }
          servant_gen_[_key1r] = elem;
        }
      }
    }

    /// <summary>
    /// Loops until a Stop field arrives. Each known ID is accepted only with its expected wire
    /// type. On a type mismatch, or for any ID outside the switch (for example 4, 19 or 24),
    /// TProtocolUtil.Skip consumes the value so the stream stays aligned for the next field header.
    /// Fields absent from the stream keep whatever value they had, so reading into a reused
    /// instance can mix old and new data.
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
              case TType.String:
                name_ = iprot.ReadString();
                break;
              default:
                TProtocolUtil.Skip( iprot, field.Type);
                break;
            }
            break;
          case 2:
            switch (field.Type) {
              case TType.I16:
                open_build_level_ = iprot.ReadI16();
                break;
              default:
                TProtocolUtil.Skip( iprot, field.Type);
                break;
            }
            break;
          case 3:
            switch (field.Type) {
              case TType.Byte:
                residence_count_limit_ = iprot.ReadByte();
                break;
              default:
                TProtocolUtil.Skip( iprot, field.Type);
                break;
            }
            break;
          case 5:
            switch (field.Type) {
              case TType.Map:
                // Clearing first drops entries left by an earlier Read or Clone. The map header's
                // Count then fixes exactly how many pairs follow, each an I16 key and then a
                // BuildProduceData body.
                level_data_.Clear();
                TMap _map1202 = iprot.ReadMapBegin();
                level_data_.Reset(_map1202.Count);
                for (int _i1303 = 0; _i1303 < _map1202.Count; ++_i1303) {
                  short _key1r = (short) (0);
                  // A new value per entry is needed because the map stores the reference; reusing
                  // one object would leave every key pointing at the last struct read.
                  var _val1s = new BuildProduceData();
                  _key1r = iprot.ReadI16();
                  _val1s.Read( iprot);
                  level_data_[_key1r] = _val1s;
                }
                iprot.ReadMapEnd();
                break;
              default:
                TProtocolUtil.Skip( iprot, field.Type);
                break;
            }
            break;
          case 6:
            switch (field.Type) {
              case TType.Byte:
                servant_add_type_ = iprot.ReadByte();
                break;
              default:
                TProtocolUtil.Skip( iprot, field.Type);
                break;
            }
            break;
          case 17:
            switch (field.Type) {
              case TType.I16:
                gain_cd_limit_ = iprot.ReadI16();
                break;
              default:
                TProtocolUtil.Skip( iprot, field.Type);
                break;
            }
            break;
          case 18:
            switch (field.Type) {
              case TType.I16:
                max_level_ = iprot.ReadI16();
                break;
              default:
                TProtocolUtil.Skip( iprot, field.Type);
                break;
            }
            break;
          case 20:
            switch (field.Type) {
              case TType.Map:
                // Same map-reading pattern with byte keys; for a header Count of 0 the loop body
                // never runs and the map ends up empty.
                residence_pos_condition_.Clear();
                TMap _map1304 = iprot.ReadMapBegin();
                residence_pos_condition_.Reset(_map1304.Count);
                for (int _i1405 = 0; _i1405 < _map1304.Count; ++_i1405) {
                  sbyte _key1r = (sbyte) (0);
                  var _val1s = new PosConditionCfgData();
                  _key1r = iprot.ReadByte();
                  _val1s.Read( iprot);
                  residence_pos_condition_[_key1r] = _val1s;
                }
                iprot.ReadMapEnd();
                break;
              default:
                TProtocolUtil.Skip( iprot, field.Type);
                break;
            }
            break;
          case 21:
            switch (field.Type) {
              case TType.Map:
                // Defend conditions follow the residence ones exactly but land in their own map
                // under ID 21.
                defend_pos_condition_.Clear();
                TMap _map1406 = iprot.ReadMapBegin();
                defend_pos_condition_.Reset(_map1406.Count);
                for (int _i1507 = 0; _i1507 < _map1406.Count; ++_i1507) {
                  sbyte _key1r = (sbyte) (0);
                  var _val1s = new PosConditionCfgData();
                  _key1r = iprot.ReadByte();
                  _val1s.Read( iprot);
                  defend_pos_condition_[_key1r] = _val1s;
                }
                iprot.ReadMapEnd();
                break;
              default:
                TProtocolUtil.Skip( iprot, field.Type);
                break;
            }
            break;
          case 22:
            switch (field.Type) {
              case TType.Byte:
                defend_count_limit_ = iprot.ReadByte();
                break;
              default:
                TProtocolUtil.Skip( iprot, field.Type);
                break;
            }
            break;
          case 23:
            switch (field.Type) {
              case TType.I16:
                build_class_id_ = iprot.ReadI16();
                break;
              default:
                TProtocolUtil.Skip( iprot, field.Type);
                break;
            }
            break;
          case 29:
            switch (field.Type) {
              case TType.I32:
                ai_id_ = iprot.ReadI32();
                break;
              default:
                TProtocolUtil.Skip( iprot, field.Type);
                break;
            }
            break;
          case 30:
            switch (field.Type) {
              case TType.Struct:
                // Reads into the existing build_gen_, so its fields are updated in place rather
                // than starting from a new instance.
                build_gen_.Read( iprot);
                break;
              default:
                TProtocolUtil.Skip( iprot, field.Type);
                break;
            }
            break;
          case 31:
            switch (field.Type) {
              case TType.Map:
                // Servant entries are read as a byte key followed by a HegemonyServantGenCfgData
                // body, Count times.
                servant_gen_.Clear();
                TMap _map1508 = iprot.ReadMapBegin();
                servant_gen_.Reset(_map1508.Count);
                for (int _i1609 = 0; _i1609 < _map1508.Count; ++_i1609) {
                  sbyte _key1r = (sbyte) (0);
                  var _val1s = new HegemonyServantGenCfgData();
                  _key1r = iprot.ReadByte();
                  _val1s.Read( iprot);
                  servant_gen_[_key1r] = _val1s;
                }
                iprot.ReadMapEnd();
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
    /// Emits fields in ascending ID order and ends with a Stop field, which Read needs in order to
    /// leave its loop. Scalars are always written, even when 0. name_, the maps and build_gen_ are
    /// written only when non-null, and a reader then keeps its own value for any field that was
    /// left out.
    /// </summary>
    public virtual void Write( TProtocol oprot) {
      TStruct struc = new TStruct( "HegemonyBuildCfgData");
      oprot.WriteStructBegin( struc);
      TField field = new TField();
      if (name_ != null) {
        field.Name = "name_";
        field.Type = TType.String;
        field.ID = (short) 1;
        oprot.WriteFieldBegin( field);
        oprot.WriteString( this.name_);
        oprot.WriteFieldEnd();
      }
      field.Name = "open_build_level_";
      field.Type = TType.I16;
      field.ID = (short) 2;
      oprot.WriteFieldBegin( field);
      oprot.WriteI16( this.open_build_level_);
      oprot.WriteFieldEnd();
      field.Name = "residence_count_limit_";
      field.Type = TType.Byte;
      field.ID = (short) 3;
      oprot.WriteFieldBegin( field);
      oprot.WriteByte( this.residence_count_limit_);
      oprot.WriteFieldEnd();
      // The cast to object makes this a plain reference check on the map field.
      if ((object)level_data_ != null) {
        field.Name = "level_data_";
        field.Type = TType.Map;
        field.ID = (short) 5;
        oprot.WriteFieldBegin( field);
        // The header's Count must equal the number of pairs written after it, since the reader
        // loops exactly that many times. Example: a map of 3 entries writes a header with 3, then
        // three I16 keys, each followed by its struct body.
        oprot.WriteMapBegin( new TMap( TType.I16, TType.Struct, level_data_.Count));
        {
          Map<short,BuildProduceData>.Enumerator _iter1603 = level_data_.GetEnumerator();
          while (_iter1603.MoveNext()) {
            oprot.WriteI16( _iter1603.Current.Key);
            _iter1603.Current.Value.Write( oprot);
          }
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      field.Name = "servant_add_type_";
      field.Type = TType.Byte;
      field.ID = (short) 6;
      oprot.WriteFieldBegin( field);
      oprot.WriteByte( this.servant_add_type_);
      oprot.WriteFieldEnd();
      field.Name = "gain_cd_limit_";
      field.Type = TType.I16;
      field.ID = (short) 17;
      oprot.WriteFieldBegin( field);
      oprot.WriteI16( this.gain_cd_limit_);
      oprot.WriteFieldEnd();
      field.Name = "max_level_";
      field.Type = TType.I16;
      field.ID = (short) 18;
      oprot.WriteFieldBegin( field);
      oprot.WriteI16( this.max_level_);
      oprot.WriteFieldEnd();
      if ((object)residence_pos_condition_ != null) {
        field.Name = "residence_pos_condition_";
        field.Type = TType.Map;
        field.ID = (short) 20;
        oprot.WriteFieldBegin( field);
        // Keys go out with WriteByte to match the TType.Byte key type declared in this header.
        oprot.WriteMapBegin( new TMap( TType.Byte, TType.Struct, residence_pos_condition_.Count));
        {
          Map<sbyte,PosConditionCfgData>.Enumerator _iter1605 = residence_pos_condition_.GetEnumerator();
          while (_iter1605.MoveNext()) {
            oprot.WriteByte( _iter1605.Current.Key);
            _iter1605.Current.Value.Write( oprot);
          }
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      if ((object)defend_pos_condition_ != null) {
        field.Name = "defend_pos_condition_";
        field.Type = TType.Map;
        field.ID = (short) 21;
        oprot.WriteFieldBegin( field);
        oprot.WriteMapBegin( new TMap( TType.Byte, TType.Struct, defend_pos_condition_.Count));
        {
          Map<sbyte,PosConditionCfgData>.Enumerator _iter1606 = defend_pos_condition_.GetEnumerator();
          while (_iter1606.MoveNext()) {
            oprot.WriteByte( _iter1606.Current.Key);
            _iter1606.Current.Value.Write( oprot);
          }
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      field.Name = "defend_count_limit_";
      field.Type = TType.Byte;
      field.ID = (short) 22;
      oprot.WriteFieldBegin( field);
      oprot.WriteByte( this.defend_count_limit_);
      oprot.WriteFieldEnd();
      field.Name = "build_class_id_";
      field.Type = TType.I16;
      field.ID = (short) 23;
      oprot.WriteFieldBegin( field);
      oprot.WriteI16( this.build_class_id_);
      oprot.WriteFieldEnd();
      field.Name = "ai_id_";
      field.Type = TType.I32;
      field.ID = (short) 29;
      oprot.WriteFieldBegin( field);
      oprot.WriteI32( this.ai_id_);
      oprot.WriteFieldEnd();
      if (build_gen_ != null) {
        field.Name = "build_gen_";
        field.Type = TType.Struct;
        field.ID = (short) 30;
        oprot.WriteFieldBegin( field);
        this.build_gen_.Write( oprot);
        oprot.WriteFieldEnd();
      }
      if ((object)servant_gen_ != null) {
        field.Name = "servant_gen_";
        field.Type = TType.Map;
        field.ID = (short) 31;
        oprot.WriteFieldBegin( field);
        // The servant map follows the same header-then-pairs layout under ID 31.
        oprot.WriteMapBegin( new TMap( TType.Byte, TType.Struct, servant_gen_.Count));
        {
          Map<sbyte,HegemonyServantGenCfgData>.Enumerator _iter1607 = servant_gen_.GetEnumerator();
          while (_iter1607.MoveNext()) {
            oprot.WriteByte( _iter1607.Current.Key);
            _iter1607.Current.Value.Write( oprot);
          }
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Maps are appended as objects, so their text is whatever their own ToString returns. Only
    /// build_gen_ has an explicit null check, printing &lt;null&gt; in that case.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder( "HegemonyBuildCfgData(");
      __sb.Append( "name_: ");
      __sb.Append( this.name_);
      __sb.Append( ",open_build_level_: ");
      __sb.Append( this.open_build_level_);
      __sb.Append( ",residence_count_limit_: ");
      __sb.Append( this.residence_count_limit_);
      __sb.Append( ",level_data_: ");
      __sb.Append( this.level_data_);
      __sb.Append( ",servant_add_type_: ");
      __sb.Append( this.servant_add_type_);
      __sb.Append( ",gain_cd_limit_: ");
      __sb.Append( this.gain_cd_limit_);
      __sb.Append( ",max_level_: ");
      __sb.Append( this.max_level_);
      __sb.Append( ",residence_pos_condition_: ");
      __sb.Append( this.residence_pos_condition_);
      __sb.Append( ",defend_pos_condition_: ");
      __sb.Append( this.defend_pos_condition_);
      __sb.Append( ",defend_count_limit_: ");
      __sb.Append( this.defend_count_limit_);
      __sb.Append( ",build_class_id_: ");
      __sb.Append( this.build_class_id_);
      __sb.Append( ",ai_id_: ");
      __sb.Append( this.ai_id_);
      __sb.Append( ",build_gen_: ");
      __sb.Append( this.build_gen_== null ? "<null>" : this.build_gen_.ToString());
      __sb.Append( ",servant_gen_: ");
      __sb.Append( this.servant_gen_);
      __sb.Append( ")");
      return __sb.ToString();
    }

  }
