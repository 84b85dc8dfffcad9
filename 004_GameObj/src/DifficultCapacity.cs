// Thrift-generated form, written from its callers: fight capacity per difficulty level
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Serialises one field: a map from i16 keys to FightCapacity structs, each of which reads and
/// writes itself nested inside the map.
/// </summary>
public class DifficultCapacity : TBase
{
  /// <summary>
  /// Read replaces this map when field 1 arrives as a map, dropping earlier entries; a missing
  /// field keeps the current one. A null map is left out by Write.
  /// </summary>
  public Map<short, FightCapacity> difficult_lib = new Map<short, FightCapacity>(0);

  public DifficultCapacity() {
  }

  public virtual void Read(TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true) {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      switch (field.ID) {
        case 1:
          if (field.Type == TType.Map) {
            difficult_lib = new Map<short, FightCapacity>(0);
            TMap _map1 = iprot.ReadMapBegin();
            for (int _i2 = 0; _i2 < _map1.Count; ++_i2)
            {
              short _key3;
              FightCapacity _val4;
              // The key is read as i16 to match the I16 key type that Write puts in the header. A
              // fresh FightCapacity then reads its own struct from the stream.
              _key3 = iprot.ReadI16();
              _val4 = new FightCapacity();
              _val4.Read(iprot);
              difficult_lib[_key3] = _val4;
            }
            iprot.ReadMapEnd();
          } else {
            // A field 1 that is not a map is skipped, leaving difficult_lib as it was.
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
    TStruct struc = new TStruct("DifficultCapacity");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (difficult_lib != null) {
      field.Name = "difficult_lib";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // The header count must equal the number of entries written. Each value must be non-null,
      // since it writes itself.
      oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, difficult_lib.Count));
      foreach (KeyValuePair<short, FightCapacity> _iter5 in difficult_lib)
      {
        oprot.WriteI16(_iter5.Key);
        _iter5.Value.Write(oprot);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
