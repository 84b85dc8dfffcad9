// Thrift-generated form, written from its callers: npcs spawned by the server, by batch
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class SceneNpcSpawnBatch : TBase
{
  /// <summary>
  /// Field 1. Keys are I32 on the wire, and each value is a list of SceneNpcSpawnOrg structs. A key
  /// may map to an empty list.
  /// </summary>
  public Map<int, List<SceneNpcSpawnOrg>> npcs_ = new Map<int, List<SceneNpcSpawnOrg>>(0);

  public SceneNpcSpawnBatch() {
  }

  public SceneNpcSpawnBatch(SceneNpcSpawnBatch src) {
    Clone(src);
  }

  /// <summary>
  /// Makes a deep copy: a new map and new lists are built, and each element is copied through
  /// SceneNpcSpawnOrg's copy constructor. Null lists and null elements stay null, and a null map in
  /// src makes this map null.
  /// </summary>
  public void Clone(SceneNpcSpawnBatch src) {
    if (src.npcs_ != null) {
      this.npcs_ = new Map<int, List<SceneNpcSpawnOrg>>(src.npcs_.Count);
      foreach (KeyValuePair<int, List<SceneNpcSpawnOrg>> _kv1 in src.npcs_) {
        List<SceneNpcSpawnOrg> _val2 = new List<SceneNpcSpawnOrg>();
        if (_kv1.Value != null) {
          _val2 = new List<SceneNpcSpawnOrg>();
          foreach (SceneNpcSpawnOrg _e3 in _kv1.Value) {
            _val2.Add(_e3 == null ? null : new SceneNpcSpawnOrg(_e3));
          }
        } else {
          _val2 = null;
        }
        this.npcs_[_kv1.Key] = _val2;
      }
    } else {
      this.npcs_ = null;
    }
  }

  public virtual void Read(TProtocol iprot) {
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
          if (field.Type == TType.Map) {
            // The map is replaced rather than merged, so entries held before Read are dropped
            // whenever field 1 is present.
            npcs_ = new Map<int, List<SceneNpcSpawnOrg>>(0);
            TMap _map4 = iprot.ReadMapBegin();
            // The map header gives the entry count. Each entry is an I32 key followed by a list
            // header and that many nested structs, and each struct is read by
            // SceneNpcSpawnOrg.Read.
            for (int _i5 = 0; _i5 < _map4.Count; ++_i5) {
              int _key6;
              List<SceneNpcSpawnOrg> _val7;
              _key6 = iprot.ReadI32();
              _val7 = new List<SceneNpcSpawnOrg>();
              TList _list8 = iprot.ReadListBegin();
              // When a list header has count 0, this loop does not run and the key maps to an
              // empty list.
              for (int _i9 = 0; _i9 < _list8.Count; ++_i9) {
                SceneNpcSpawnOrg _elem10;
                _elem10 = new SceneNpcSpawnOrg();
                _elem10.Read(iprot);
                _val7.Add(_elem10);
              }
              iprot.ReadListEnd();
              npcs_[_key6] = _val7;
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
    TStruct struc = new TStruct("SceneNpcSpawnBatch");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (npcs_ != null) {
      field.Name = "npcs_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // The map header records key type I32, value type List and the entry count, which is the
      // layout Read walks back.
      oprot.WriteMapBegin(new TMap(TType.I32, TType.List, npcs_.Count));
      foreach (KeyValuePair<int, List<SceneNpcSpawnOrg>> _iter11 in npcs_) {
        oprot.WriteI32(_iter11.Key);
        // Each list header records element type Struct and the list length. For a key with two
        // orgs, this writes the key, a header with count 2, then two nested structs.
        oprot.WriteListBegin(new TList(TType.Struct, _iter11.Value.Count));
        foreach (SceneNpcSpawnOrg _iter12 in _iter11.Value) {
          _iter12.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("SceneNpcSpawnBatch(");
    __sb.Append("npcs_: ");
    // The cast selects Append(object), so the text comes from the map's own ToString.
    __sb.Append((object)npcs_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
