// Thrift-generated form, written from its callers: attack, defence and hp per npc class
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class NpcAttDefHp : TBase
{
  /// <summary>
  /// Keyed by a 16-bit signed class id, -32768 to 32767; each value is a nested AttDefHp struct.
  /// </summary>
  public Map<short, AttDefHp> npc_attdefhp = new Map<short, AttDefHp>(0);

  public NpcAttDefHp() {
  }

  /// <summary>
  /// Only ID 1 with wire type Map fills npc_attdefhp; all other fields are skipped by type until
  /// Stop.
  /// </summary>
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
            // A new map is built on each successful read of field 1, so earlier entries are
            // discarded.
            npc_attdefhp = new Map<short, AttDefHp>(0);
            TMap _map1 = iprot.ReadMapBegin();
            for (int _i2 = 0; _i2 < _map1.Count; ++_i2)
            {
              short _key3;
              AttDefHp _val4;
              // The I16 key is read before the nested AttDefHp, matching the pair order Write
              // uses.
              _key3 = iprot.ReadI16();
              _val4 = new AttDefHp();
              _val4.Read(iprot);
              npc_attdefhp[_key3] = _val4;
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
    TStruct struc = new TStruct("NpcAttDefHp");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // When the map is null the field is omitted; the reader's initializer then yields an empty
    // map.
    if (npc_attdefhp != null) {
      field.Name = "npc_attdefhp";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // The entry count written here tells the reader how many key/value pairs to loop over.
      oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, npc_attdefhp.Count));
      foreach (KeyValuePair<short, AttDefHp> _iter5 in npc_attdefhp)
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
