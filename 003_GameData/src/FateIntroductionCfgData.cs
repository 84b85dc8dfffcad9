/// <summary>
/// Groups FateIntroduction records into lists keyed by an int. It maps that structure to and from a
/// Thrift protocol as field 1, a map of I32 keys to lists of structs. Read walks the map header,
/// then for each key reads a list header and one FateIntroduction per element. Write mirrors that
/// order exactly. Clone rebuilds every list and clones each element, so the copy shares no lists or
/// records with the source.
/// </summary>
public class FateIntroductionCfgData : Thrift.Protocol.TBase
{
  /// <summary>
  /// Read and Clone both fill this instance in place rather than assigning a new map.
  /// </summary>
  public CoreSystem.Basis.Map<int, System.Collections.Generic.List<FateIntroduction>> data_ = new CoreSystem.Basis.Map<int, System.Collections.Generic.List<FateIntroduction>>(0);
  
  public FateIntroductionCfgData() {
  }
  
  public FateIntroductionCfgData(FateIntroductionCfgData src) {
    Clone(src);
  }
  
  public void Clone(FateIntroductionCfgData src)
  {
    data_.Reset(src.data_.Count);
    CoreSystem.Basis.Map<int, System.Collections.Generic.List<FateIntroduction>>.Enumerator src_values_enumerator = src.data_.GetEnumerator();
    while (src_values_enumerator.MoveNext())
    {
      int data_key = (default(int));
      // A fresh list for each key keeps the copy's lists separate from the source's, so adding to
      // one never changes the other.
      System.Collections.Generic.List<FateIntroduction> data_value = new System.Collections.Generic.List<FateIntroduction>();
      data_key = src_values_enumerator.Current.Key;
      data_value.Clear();
      // Pre-sizing to the source count avoids regrowth while the elements are added. An empty
      // source list leaves capacity at 0.
      data_value.Capacity = src_values_enumerator.Current.Value.Count;
      for( int _iter4 = 0; _iter4 < src_values_enumerator.Current.Value.Count; ++_iter4)
      {
        FateIntroduction _elem5;
        _elem5 = new FateIntroduction();
        _elem5.Clone(src_values_enumerator.Current.Value[_iter4]);
        data_value.Add(_elem5);
      }
      data_[data_key] = data_value;
    }
  }
  
  public virtual void Read (Thrift.Protocol.TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == Thrift.Protocol.TType.Map) {
            {
              // The map is cleared only when field 1 is present with Map type. Otherwise the
              // earlier contents stay.
              data_.Clear();
              Thrift.Protocol.TMap _map0 = iprot.ReadMapBegin();
              data_.Reset(_map0.Count);
              for( int _i1 = 0; _i1 < _map0.Count; ++_i1)
              {
                int _key2;
                _key2 = (default(int));
                System.Collections.Generic.List<FateIntroduction> _val3;
                _val3 = new System.Collections.Generic.List<FateIntroduction>();
                _key2 = iprot.ReadI32();
                {
                  // Clear keeps Count at 0, so setting Capacity to the incoming count cannot fall
                  // below Count, which List rejects.
                  _val3.Clear();
                  Thrift.Protocol.TList _list6 = iprot.ReadListBegin();
                  _val3.Capacity = _list6.Count;
                  // Example: key 7 with a list of 2 entries reads ReadI32 giving 7, then a list
                  // header with count 2, then two FateIntroduction structs, each ending at its own
                  // stop marker.
                  for( int _i7 = 0; _i7 < _list6.Count; ++_i7)
                  {
                    FateIntroduction _elem8;
                    _elem8 = new FateIntroduction();
                    _elem8.Read(iprot);
                    _val3.Add(_elem8);
                  }
                  iprot.ReadListEnd();
                }
                data_[_key2] = _val3;
              }
              iprot.ReadMapEnd();
            }
          } else { 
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
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("FateIntroductionCfgData");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    if (data_ != null) {
      field.Name = "data_";
      field.Type = Thrift.Protocol.TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // The map header declares I32 keys, List values and the entry count. Each entry is then
        // written as its key, a list header with Struct element type, the elements, and ListEnd,
        // matching the order Read expects.
        oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.List, data_.Count));
        CoreSystem.Basis.Map<int, System.Collections.Generic.List<FateIntroduction>>.Enumerator _values = data_.GetEnumerator();
        while (_values.MoveNext())
        {
          oprot.WriteI32(_values.Current.Key);
          {
            // Every value list must be non-null, because its Count is read unconditionally. Only
            // data_ itself is null-checked.
            oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, _values.Current.Value.Count));
            for (int _iter9 = 0; _iter9 < _values.Current.Value.Count; ++_iter9)
            {
              _values.Current.Value[_iter9].Write(oprot);
            }
            oprot.WriteListEnd();
          }
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }
  
  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("FateIntroductionCfgData(");
    __sb.Append("data_: ");
    __sb.Append(data_);
    __sb.Append(")");
    return __sb.ToString();
  }
  
}
