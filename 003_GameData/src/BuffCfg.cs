/*
 * Holds a table of buff entries keyed by a short id and moves it to and from a Thrift protocol.
 * Read walks the struct's fields until the Stop marker, rebuilding the map from field 1 and
 * skipping any other field, or a field 1 of the wrong type. Write emits the map as field 1 with
 * I16 keys and struct values, then the Stop marker. Each entry's own Read, Write and Clone do the
 * per-buff work, so this class only handles the map framing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;


/*
 * DBD -- Buff表
 *
 * 结构定义：
 * buffs_data_
 *
 */
public class BuffCfg : TBase
{

  /// <summary>
  /// The short key is read with ReadI16 before each value in Read and written with WriteI16 in
  /// Write; each value is a BuffCfgData that owns its own nested maps.
  /// </summary>
  public Map<short,BuffCfgData> buffs_data_ = new Map<short, BuffCfgData>(0);


  public BuffCfg() {
  }

  public BuffCfg(BuffCfg src) {
    Clone(src);
  }

  /// <summary>
  /// Deep copy: each source entry gets a fresh BuffCfgData filled through its own Clone, so later
  /// edits to src's entries do not reach this table.
  /// </summary>
  public void Clone(BuffCfg src) {
    buffs_data_.Reset(src.buffs_data_.Count);
    foreach(KeyValuePair<short, BuffCfgData> __iter25 in src.buffs_data_)
    {
      short __tmp_key = 0;
      BuffCfgData __tmp_value;
      __tmp_value = new BuffCfgData();
      __tmp_key = __iter25.Key;
      __tmp_value.Clone(__iter25.Value);
      this.buffs_data_[__tmp_key] = __tmp_value;
    }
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
            {
              // Cleared before filling so entries from an earlier Read do not linger alongside the
              // stream's entries.
              buffs_data_.Clear();
              TMap _map26 = iprot.ReadMapBegin();
              buffs_data_.Reset(_map26.Count);
              for( int _i27 = 0; _i27 < _map26.Count; ++_i27)
              {
                short _key28;
                BuffCfgData _val29;
                _key28 = iprot.ReadI16();
                _val29 = new BuffCfgData();
                _val29.Read(iprot);
                buffs_data_[_key28] = _val29;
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

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("BuffCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (buffs_data_ != null) {
      field.Name = "buffs_data_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, buffs_data_.Count));
        foreach (KeyValuePair<short, BuffCfgData> _iter30 in buffs_data_)
        {
          oprot.WriteI16(_iter30.Key);
          _iter30.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("BuffCfg(");
    __sb.Append("buffs_data_: ");
    __sb.Append(buffs_data_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
