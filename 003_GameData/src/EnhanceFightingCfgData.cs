/// <summary>
/// Groups EnhanceFighting records into lists keyed by an sbyte and carries that grouping through a
/// Thrift stream as one map field with id 1. Read rebuilds the map entry by entry, reading each key
/// as a byte and then its list of structs, each filled by EnhanceFighting.Read. Write emits the
/// same shape in the same order. Clone builds a deep copy, so the copy's lists and records are new
/// objects.
/// </summary>
public class EnhanceFightingCfgData : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase  {

  public CoreSystem.Basis.Map<sbyte, System.Collections.Generic.List<EnhanceFighting>> data_ = new CoreSystem.Basis.Map<sbyte, System.Collections.Generic.List<EnhanceFighting>>(0);

  public EnhanceFightingCfgData() {
  }

  public EnhanceFightingCfgData(EnhanceFightingCfgData src) {
    Clone(src);
  }

  /// <summary>
  /// Each source record is copied into a new EnhanceFighting, so editing a record in the copy
  /// leaves src untouched; the rule that no source string may be null carries over from
  /// EnhanceFighting.Clone.
  /// </summary>
  public void Clone(EnhanceFightingCfgData src)  {
    data_.Reset(src.data_.Count);
    CoreSystem.Basis.Map<sbyte, System.Collections.Generic.List<EnhanceFighting>>.Enumerator item = src.data_.GetEnumerator();
    while(item.MoveNext()){
      sbyte val_key = 0;
      System.Collections.Generic.List<EnhanceFighting> val_val = new System.Collections.Generic.List<EnhanceFighting>();
      val_key = item.Current.Key;
      val_val.Clear();
      val_val.Capacity = item.Current.Value.Count;
      for (int _iter29 = 0; _iter29 < item.Current.Value.Count; ++_iter29) {
        EnhanceFighting _iter30 = new EnhanceFighting();
        _iter30.Clone(item.Current.Value[_iter29]);
        val_val.Add(_iter30);
      }
      data_[val_key] = val_val;
    }
  }

  /// <summary>
  /// data_ is replaced only when field 1 arrives with wire type Map; if it is missing or has
  /// another type the previous contents remain.
  /// </summary>
  public virtual void Read (Thrift.Protocol.TProtocol iprot) {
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
              data_.Clear();
              Thrift.Protocol.TMap _iter31 = iprot.ReadMapBegin();
              data_.Reset(_iter31.Count);
              for(int _i32 = 0; _i32 < _iter31.Count; ++_i32)
              {
                sbyte _key33 = 0;
                System.Collections.Generic.List<EnhanceFighting> _val34 = new System.Collections.Generic.List<EnhanceFighting>();
                // The key byte comes before its list, matching the order Write uses; reading them
                // in another order would misread every entry.
                _key33 = iprot.ReadByte();
                {
                  _val34.Clear();
                  Thrift.Protocol.TList _iter35 = iprot.ReadListBegin();
                  _val34.Capacity = _iter35.Count;
                  for (int _iter36 = 0; _iter36 < _iter35.Count; ++_iter36) {
                    EnhanceFighting _iter37 = new EnhanceFighting();
                    // Each element reads its own fields through its Stop marker, leaving the
                    // stream at the next element.
                    _iter37.Read(iprot);
                    _val34.Add(_iter37);
                  }
                  iprot.ReadListEnd();
                }
                data_[_key33] = _val34;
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
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("EnhanceFightingCfgData");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    if (data_ != null) {
      field.Name = "data_";
      field.Type = Thrift.Protocol.TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // For a map with two keys of three records each, this writes a map header of Byte to List
        // with count 2, then per key the key byte, a list header of Struct with count 3 and three
        // structs.
        oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.Byte, Thrift.Protocol.TType.List, data_.Count));
        CoreSystem.Basis.Map<sbyte, System.Collections.Generic.List<EnhanceFighting>>.Enumerator _iter38 = data_.GetEnumerator();
        while(_iter38.MoveNext())
        {
          oprot.WriteByte(_iter38.Current.Key);
          {
            oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, _iter38.Current.Value.Count));
            for(int _i39 = 0; _i39 < _iter38.Current.Value.Count; ++_i39)
            {
              (_iter38.Current.Value[_i39]).Write(oprot);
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
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("EnhanceFightingCfgData(");
    __sb.Append("data_: ");
    __sb.Append(data_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
