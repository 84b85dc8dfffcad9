/// <summary>
/// Holds a table of EquipSuitCfgData records keyed by a short, and moves that table to and from a
/// Thrift protocol. Read rebuilds the map from field 1. Write emits the map as field 1 and then a
/// stop marker. Clone makes a deep copy by cloning each value into a fresh EquipSuitCfgData. The
/// copy constructor only delegates to Clone, so both need a source whose map is non-null, because
/// its Count is read first.
/// </summary>
public class EquipSuitCfg : Thrift.Protocol.TBase
{
  /// <summary>
  /// Starts empty, so Write has a map to emit even before any Read. Read and Clone both fill this
  /// same instance instead of replacing it.
  /// </summary>
  public CoreSystem.Basis.Map<short, EquipSuitCfgData> equips_suit_data_ = new CoreSystem.Basis.Map<short, EquipSuitCfgData>(0);
  
  public EquipSuitCfg() {
  }
  
  public EquipSuitCfg(EquipSuitCfg src) {
    Clone(src);
  }
  
  /// <summary>
  /// Each value is cloned into a new object instead of sharing the source reference, so later edits
  /// to the source entries do not reach this copy. Keys are copied as plain shorts.
  /// </summary>
  public void Clone(EquipSuitCfg src)
  {
    equips_suit_data_.Reset(src.equips_suit_data_.Count);
    CoreSystem.Basis.Map<short, EquipSuitCfgData>.Enumerator src_values_enumerator = src.equips_suit_data_.GetEnumerator();
    while (src_values_enumerator.MoveNext())
    {
      short equips_suit_data_key = (default(short));
      EquipSuitCfgData equips_suit_data_value = new EquipSuitCfgData();
      equips_suit_data_key = src_values_enumerator.Current.Key;
      equips_suit_data_value.Clone(src_values_enumerator.Current.Value);
      equips_suit_data_[equips_suit_data_key] = equips_suit_data_value;
    }
  }
  
  public virtual void Read (Thrift.Protocol.TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      // The Stop type ends the struct. Every field before it is dispatched by its ID.
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == Thrift.Protocol.TType.Map) {
            {
              // The map is cleared only when field 1 actually arrives with Map type. If field 1 is
              // absent or has another type, the existing entries are kept.
              equips_suit_data_.Clear();
              Thrift.Protocol.TMap _map0 = iprot.ReadMapBegin();
              equips_suit_data_.Reset(_map0.Count);
              // Each entry is an I16 key followed by a nested struct, read in that order. The
              // value's Read consumes its own fields up to its own stop marker, which leaves the
              // stream positioned at the next key.
              for( int _i1 = 0; _i1 < _map0.Count; ++_i1)
              {
                short _key2;
                _key2 = (default(short));
                EquipSuitCfgData _val3;
                _val3 = new EquipSuitCfgData();
                _key2 = iprot.ReadI16();
                _val3.Read(iprot);
                equips_suit_data_[_key2] = _val3;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            // A field 1 of another type is skipped whole, as are unknown IDs below, so the stream
            // stays aligned for the next field header.
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }
  
  public virtual void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("EquipSuitCfg");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    if (equips_suit_data_ != null) {
      field.Name = "equips_suit_data_";
      field.Type = Thrift.Protocol.TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // The header carries the key type, value type and entry count. For 3 entries, a reader
        // loops 3 times, reading a key and then a struct each time.
        oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I16, Thrift.Protocol.TType.Struct, equips_suit_data_.Count));
        CoreSystem.Basis.Map<short, EquipSuitCfgData>.Enumerator _values = equips_suit_data_.GetEnumerator();
        while (_values.MoveNext())
        {
          oprot.WriteI16(_values.Current.Key);
          _values.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }
  
  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("EquipSuitCfg(");
    __sb.Append("equips_suit_data_: ");
    __sb.Append(equips_suit_data_);
    __sb.Append(")");
    return __sb.ToString();
  }
  
}
