/// <summary>
/// Keeps FateRelation records in a map keyed by a short, and serializes the map as Thrift field 1
/// with I16 keys and struct values. Read replaces the contents only when field 1 arrives with Map
/// type. Write emits the map header, then each key followed by its record. Clone makes a deep copy
/// by cloning every record into a new FateRelation.
/// </summary>
public class FateRelationCfgData : Thrift.Protocol.TBase
{
  public CoreSystem.Basis.Map<short, FateRelation> data_ = new CoreSystem.Basis.Map<short, FateRelation>(0);
  
  public FateRelationCfgData() {
  }
  
  public FateRelationCfgData(FateRelationCfgData src) {
    Clone(src);
  }
  
  public void Clone(FateRelationCfgData src)
  {
    data_.Reset(src.data_.Count);
    CoreSystem.Basis.Map<short, FateRelation>.Enumerator src_values_enumerator = src.data_.GetEnumerator();
    while (src_values_enumerator.MoveNext())
    {
      short data_key = (default(short));
      // A new object for each entry keeps the copy's records independent. FateRelation.Clone needs
      // non-null strings and a non-null list in each source record.
      FateRelation data_value = new FateRelation();
      data_key = src_values_enumerator.Current.Key;
      data_value.Clone(src_values_enumerator.Current.Value);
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
              // Clear runs first, so an incoming map fully replaces the old entries instead of
              // merging with them.
              data_.Clear();
              Thrift.Protocol.TMap _map0 = iprot.ReadMapBegin();
              data_.Reset(_map0.Count);
              for( int _i1 = 0; _i1 < _map0.Count; ++_i1)
              {
                short _key2;
                _key2 = (default(short));
                FateRelation _val3;
                _val3 = new FateRelation();
                // The key is read before the value. This order must match Write, which calls
                // WriteI16 and then writes the record.
                _key2 = iprot.ReadI16();
                _val3.Read(iprot);
                data_[_key2] = _val3;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            // A field 1 with the wrong wire type is skipped, which leaves the current map
            // unchanged.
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
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("FateRelationCfgData");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    if (data_ != null) {
      field.Name = "data_";
      field.Type = Thrift.Protocol.TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // For 2 records, the stream holds the header (I16, Struct, 2), then key1, record1, key2,
        // record2, and then MapEnd.
        oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I16, Thrift.Protocol.TType.Struct, data_.Count));
        CoreSystem.Basis.Map<short, FateRelation>.Enumerator _values = data_.GetEnumerator();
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
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("FateRelationCfgData(");
    __sb.Append("data_: ");
    __sb.Append(data_);
    __sb.Append(")");
    return __sb.ToString();
  }
  
}
