/*
 * Defines two Thrift-serializable records. One is a servant entry holding a class id, a map of
 * learned skills keyed by int, and a talent struct. The other is a pool that pairs a short id with
 * a map of such servants keyed by a signed byte. The pool's Read, Write and Clone walk its map and
 * hand each entry to the servant's matching method. That servant method in turn passes skills and
 * talents to LearnedSkill and LearnedTalentData. A whole pool is therefore serialized or
 * deep-copied in one nested pass, with each level writing its own stop marker.
 */
namespace GameData {
  using System;
  using System.Text;
  using System.Collections.Generic;
  using UnityEngine;
  using Thrift;
  using Thrift.Collections;
  using Thrift.Protocol;
  using Thrift.Transport;
  using CoreSystem.Basis;

  /// <summary>
  /// Servant record nested inside HegemonyAiServantPool's map.
  /// </summary>
  public class HegemonyAiServantData : TBase
  {
    public short classid_;
    public Map<int, LearnedSkill> learned_skills_;
    /// <summary>
    /// Created by the constructor and then reused in place: Clone and Read fill this same instance
    /// instead of replacing it.
    /// </summary>
    public LearnedTalentData talents_;

    public HegemonyAiServantData() {
      this.classid_ = 0;
      this.learned_skills_ = new Map<int, LearnedSkill>(0);
      this.talents_ = new LearnedTalentData();
    }

    public HegemonyAiServantData(HegemonyAiServantData src):this() {
      Clone(src);
    }

    /// <summary>
    /// Deep copy. Every skill gets a new LearnedSkill filled from the source's one, and the talents
    /// are copied into this instance's existing talents_ object. Because of this, talents_ must not
    /// be null when Clone runs.
    /// </summary>
    public void Clone(HegemonyAiServantData src) {
      classid_ = src.classid_;
      learned_skills_.Reset(src.learned_skills_.Count);
      // src's skill values must be non-null, since each one is passed to LearnedSkill.Clone.
      foreach (KeyValuePair<int, LearnedSkill> _iter184 in src.learned_skills_ ) {
        LearnedSkill copy = new LearnedSkill();
        copy.Clone(_iter184.Value);
        learned_skills_[_iter184.Key] = copy;
      }
      talents_.Clone(src.talents_);
    }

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
            if (field.Type == TType.I16) {
              classid_ = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Skills use field ID 216 and talents use 221; the Write method below uses the same
          // numbers, and both must change together to stay compatible.
          case 216:
            if (field.Type == TType.Map) {
              {
                learned_skills_.Clear();
                TMap _map185 = iprot.ReadMapBegin();
                learned_skills_.Reset(_map185.Count);
                for( int _i186 = 0; _i186 < _map185.Count; ++_i186) {
                  int _key187;
                  // A fresh LearnedSkill per entry lets its own Read consume the nested struct up
                  // to its stop marker.
                  LearnedSkill _val188 = new LearnedSkill();
                  _key187 = iprot.ReadI32();
                  _val188.Read(iprot);
                  learned_skills_[_key187] = _val188;
                }
              }
              iprot.ReadMapEnd();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 221:
            if (field.Type == TType.Struct) {
              // Reads into the existing talents_ object, so any talent fields absent from the
              // stream keep their earlier values.
              talents_.Read(iprot);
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
      TStruct struc = new TStruct("HegemonyAiServantData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "classid_";
      field.Type = TType.I16;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(classid_);
      oprot.WriteFieldEnd();
      // Each of the two reference fields is checked separately. Null skills or null talents are
      // left out of the output, while classid_ is always written.
      if (learned_skills_ != null) {
        field.Name = "learned_skills_";
        field.Type = TType.Map;
        field.ID = 216;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, learned_skills_.Count));
          foreach (KeyValuePair<int, LearnedSkill> _iter189 in learned_skills_)
          {
            oprot.WriteI32(_iter189.Key);
            // Each skill struct is written inline right after its int key, matching the order in
            // which Read consumes them.
            _iter189.Value.Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (talents_ != null) {
        field.Name = "talents_";
        field.Type = TType.Struct;
        field.ID = 221;
        oprot.WriteFieldBegin(field);
        talents_.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("HegemonyAiServantData(");
      __sb.Append("classid_: ");
      __sb.Append(classid_);
      __sb.Append(",learned_skills_: ");
      __sb.Append(learned_skills_);
      __sb.Append(",talents_: ");
      // talents_ is guarded against null here, while learned_skills_ is appended directly.
      __sb.Append(talents_ != null ? talents_.ToString() : "<null>");
      __sb.Append(")");
      return __sb.ToString();
    }

  }

  /// <summary>
  /// Pool of servant records keyed by a signed byte. Its map is field 2.
  /// </summary>
  public class HegemonyAiServantPool : TBase
  {
    public short id_;
    public Map<sbyte, HegemonyAiServantData> servants_;

    public HegemonyAiServantPool() {
      this.id_ = 0;
      this.servants_ = new Map<sbyte, HegemonyAiServantData>(0);
    }

    public HegemonyAiServantPool(HegemonyAiServantPool src):this() {
      Clone(src);
    }

    /// <summary>
    /// Builds a new HegemonyAiServantData for every key and deep-copies into it, so this pool
    /// shares no servant, skill or talent object with src.
    /// </summary>
    public void Clone(HegemonyAiServantPool src) {
      id_ = src.id_;
      servants_.Reset(src.servants_.Count);
      foreach (KeyValuePair<sbyte, HegemonyAiServantData> _iter190 in src.servants_ ) {
        HegemonyAiServantData copy = new HegemonyAiServantData();
        copy.Clone(_iter190.Value);
        servants_[_iter190.Key] = copy;
      }
    }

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
            if (field.Type == TType.I16) {
              id_ = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Map) {
              {
                // Old servants are dropped before the new ones are read. Each value is a new
                // record whose Read parses the entire nested servant struct.
                servants_.Clear();
                TMap _map191 = iprot.ReadMapBegin();
                servants_.Reset(_map191.Count);
                for( int _i192 = 0; _i192 < _map191.Count; ++_i192) {
                  sbyte _key193;
                  HegemonyAiServantData _val194 = new HegemonyAiServantData();
                  _key193 = iprot.ReadByte();
                  _val194.Read(iprot);
                  servants_[_key193] = _val194;
                }
              }
              iprot.ReadMapEnd();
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
      TStruct struc = new TStruct("HegemonyAiServantPool");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      field.Name = "id_";
      field.Type = TType.I16;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteI16(id_);
      oprot.WriteFieldEnd();
      if (servants_ != null) {
        field.Name = "servants_";
        field.Type = TType.Map;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // Example: a pool with servants {0: s} writes a header of Byte, Struct, count 1, then
          // byte 0, then all of s's fields including its stop marker.
          oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, servants_.Count));
          foreach (KeyValuePair<sbyte, HegemonyAiServantData> _iter195 in servants_)
          {
            oprot.WriteByte(_iter195.Key);
            _iter195.Value.Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("HegemonyAiServantPool(");
      __sb.Append("id_: ");
      __sb.Append(id_);
      __sb.Append(",servants_: ");
      __sb.Append(servants_);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
