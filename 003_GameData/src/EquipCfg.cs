/// <summary>
/// Describes equipment configuration: EquipCfgData holds one entry of ids, type bytes, attribute
/// lists, strings and ratios, and EquipCfg maps an int key to one EquipCfgData. Both classes move
/// through a Thrift protocol stream the same way. Read loops over incoming fields by numeric id
/// until a Stop marker and skips ids or wire types it does not know. Write emits fields in
/// ascending id order and ends with Stop. EquipCfg hands each map value to EquipCfgData.Read and
/// Write, so the nested struct shares the outer stream, and Clone on either class builds an
/// independent copy of lists, strings and nested entries.
/// </summary>
public class EquipCfgData : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase  {

  /// <summary>
  /// Field ids for this struct run 1 to 4 and then 14 to 27; Read treats any other id, including 5
  /// to 13, as unknown and skips it.
  /// </summary>
  public int class_id_ = 0;
  public sbyte equip_pos_ = 0;
  public sbyte weapon_bind_type_ = 0;
  public sbyte default_quality_ = 0;
  /// <summary>
  /// Read checks only that field 14 is a list and then reads every element as I32, so the element
  /// type must match what Write declares; the two rate lists work the same way with Double.
  /// </summary>
  public System.Collections.Generic.List<int> attrs_ = new System.Collections.Generic.List<int>();
  public System.Collections.Generic.List<double> rate_attrs_strengthen_ = new System.Collections.Generic.List<double>();
  public sbyte additional_attr1_type_ = 0;
  public sbyte additional_attr2_type_ = 0;
  /// <summary>
  /// The strings start empty rather than null, so a new instance writes ids 18, 20 and 21 and can
  /// be cloned.
  /// </summary>
  public string icon_id_ = "";
  public int res_id_ = 0;
  public string name_ = "";
  public string tips_ = "";
  public sbyte item_type_ = 0;
  public double add_quality_ = 0;
  /// <summary>
  /// This name has no trailing underscore, unlike the others, and Write sends that exact text as
  /// the field name; Read matches on id 24 alone.
  /// </summary>
  public sbyte eq_attr_type = 0;
  public double strengthen_cost_ratio_ = 0;
  public System.Collections.Generic.List<double> rate_attrs_starup_ = new System.Collections.Generic.List<double>();
  public sbyte show_atlas_ = 0;

  public EquipCfgData() {
  }

  public EquipCfgData(EquipCfgData src) {
    Clone(src);
  }

  /// <summary>
  /// The three lists are rebuilt element by element so the copy never shares a list with src, and
  /// string.Copy throws ArgumentNullException if any of src's three strings is null.
  /// </summary>
  public void Clone(EquipCfgData src)  {
    class_id_ = src.class_id_;
    equip_pos_ = src.equip_pos_;
    weapon_bind_type_ = src.weapon_bind_type_;
    default_quality_ = src.default_quality_;
    attrs_.Clear();
    // Capacity is set to the source count after Clear, when Count is zero, so the list is sized
    // once and the loop adds without reallocating.
    attrs_.Capacity = src.attrs_.Count;
    for (int _iter369 = 0; _iter369 < src.attrs_.Count; ++_iter369) {
      int _iter370 = 0;
      _iter370 = src.attrs_[_iter369];
      attrs_.Add(_iter370);
    }
    rate_attrs_strengthen_.Clear();
    rate_attrs_strengthen_.Capacity = src.rate_attrs_strengthen_.Count;
    for (int _iter371 = 0; _iter371 < src.rate_attrs_strengthen_.Count; ++_iter371) {
      double _iter372 = 0;
      _iter372 = src.rate_attrs_strengthen_[_iter371];
      rate_attrs_strengthen_.Add(_iter372);
    }
    additional_attr1_type_ = src.additional_attr1_type_;
    additional_attr2_type_ = src.additional_attr2_type_;
    icon_id_ = string.Copy(src.icon_id_);
    res_id_ = src.res_id_;
    name_ = string.Copy(src.name_);
    tips_ = string.Copy(src.tips_);
    item_type_ = src.item_type_;
    // The double fields copy by value, so ratios in the copy equal those in src exactly.
    add_quality_ = src.add_quality_;
    eq_attr_type = src.eq_attr_type;
    strengthen_cost_ratio_ = src.strengthen_cost_ratio_;
    rate_attrs_starup_.Clear();
    rate_attrs_starup_.Capacity = src.rate_attrs_starup_.Count;
    for (int _iter373 = 0; _iter373 < src.rate_attrs_starup_.Count; ++_iter373) {
      double _iter374 = 0;
      _iter374 = src.rate_attrs_starup_[_iter373];
      rate_attrs_starup_.Add(_iter374);
    }
    show_atlas_ = src.show_atlas_;
  }

  /// <summary>
  /// Only fields that arrive with the expected id and wire type are changed; all others keep their
  /// current values.
  /// </summary>
  public virtual void Read (Thrift.Protocol.TProtocol iprot) {
    iprot.ReadStructBegin();
    while (true)
    {
      // A Stop field type ends the loop, so the switch below sees only real fields.
      Thrift.Protocol.TField field = iprot.ReadFieldBegin();
      if (field.Type == Thrift.Protocol.TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          if (field.Type == Thrift.Protocol.TType.I32) {
            class_id_ = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == Thrift.Protocol.TType.Byte) {
            equip_pos_ = iprot.ReadByte();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == Thrift.Protocol.TType.Byte) {
            weapon_bind_type_ = iprot.ReadByte();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == Thrift.Protocol.TType.Byte) {
            default_quality_ = iprot.ReadByte();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 14:
          if (field.Type == Thrift.Protocol.TType.List) {
            {
              // attrs_ is emptied first, so a received list replaces the old contents instead of
              // appending; an empty list on the wire leaves attrs_ empty.
              attrs_.Clear();
              Thrift.Protocol.TList _iter375 = iprot.ReadListBegin();
              // The capacity comes from the count in the list header, so the list is sized once
              // for all elements read below.
              attrs_.Capacity = _iter375.Count;
              for (int _iter376 = 0; _iter376 < _iter375.Count; ++_iter376) {
                int _iter377 = 0;
                _iter377 = iprot.ReadI32();
                attrs_.Add(_iter377);
              }
              iprot.ReadListEnd();
            }
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 15:
          if (field.Type == Thrift.Protocol.TType.List) {
            {
              rate_attrs_strengthen_.Clear();
              Thrift.Protocol.TList _iter378 = iprot.ReadListBegin();
              rate_attrs_strengthen_.Capacity = _iter378.Count;
              for (int _iter379 = 0; _iter379 < _iter378.Count; ++_iter379) {
                double _iter380 = 0;
                // Elements are read in wire order, so index i here is the i-th value Write sent.
                _iter380 = iprot.ReadDouble();
                rate_attrs_strengthen_.Add(_iter380);
              }
              iprot.ReadListEnd();
            }
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 16:
          if (field.Type == Thrift.Protocol.TType.Byte) {
            additional_attr1_type_ = iprot.ReadByte();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 17:
          if (field.Type == Thrift.Protocol.TType.Byte) {
            additional_attr2_type_ = iprot.ReadByte();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 18:
          if (field.Type == Thrift.Protocol.TType.String) {
            icon_id_ = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 19:
          if (field.Type == Thrift.Protocol.TType.I32) {
            res_id_ = iprot.ReadI32();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 20:
          if (field.Type == Thrift.Protocol.TType.String) {
            name_ = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 21:
          if (field.Type == Thrift.Protocol.TType.String) {
            tips_ = iprot.ReadString();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 22:
          if (field.Type == Thrift.Protocol.TType.Byte) {
            item_type_ = iprot.ReadByte();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // add_quality_ and strengthen_cost_ratio_ are read only when the wire type is Double; an
        // integer-typed field with id 23 or 25 is skipped.
        case 23:
          if (field.Type == Thrift.Protocol.TType.Double) {
            add_quality_ = iprot.ReadDouble();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 24:
          if (field.Type == Thrift.Protocol.TType.Byte) {
            eq_attr_type = iprot.ReadByte();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 25:
          if (field.Type == Thrift.Protocol.TType.Double) {
            strengthen_cost_ratio_ = iprot.ReadDouble();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 26:
          if (field.Type == Thrift.Protocol.TType.List) {
            {
              rate_attrs_starup_.Clear();
              Thrift.Protocol.TList _iter381 = iprot.ReadListBegin();
              rate_attrs_starup_.Capacity = _iter381.Count;
              for (int _iter382 = 0; _iter382 < _iter381.Count; ++_iter382) {
                double _iter383 = 0;
                _iter383 = iprot.ReadDouble();
                rate_attrs_starup_.Add(_iter383);
              }
              iprot.ReadListEnd();
            }
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 27:
          if (field.Type == Thrift.Protocol.TType.Byte) {
            show_atlas_ = iprot.ReadByte();
          } else { 
            Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown ids are skipped whole, including nested lists or structs, so the loop stays
        // aligned on the next field header.
        default: 
          Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Writes the scalar fields on every call and the lists and strings only when they are not null;
  /// a null list or string is absent from the stream, and a reader keeps its own value for that id.
  /// </summary>
  public virtual void Write(Thrift.Protocol.TProtocol oprot) {
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("EquipCfgData");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    field.Name = "class_id_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(class_id_);
    oprot.WriteFieldEnd();
    field.Name = "equip_pos_";
    field.Type = Thrift.Protocol.TType.Byte;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(equip_pos_);
    oprot.WriteFieldEnd();
    field.Name = "weapon_bind_type_";
    field.Type = Thrift.Protocol.TType.Byte;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(weapon_bind_type_);
    oprot.WriteFieldEnd();
    field.Name = "default_quality_";
    field.Type = Thrift.Protocol.TType.Byte;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(default_quality_);
    oprot.WriteFieldEnd();
    if (attrs_ != null) {
      field.Name = "attrs_";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 14;
      oprot.WriteFieldBegin(field);
      {
        // The list header carries the element type I32 and the count, which Read uses as capacity
        // and loop bound; a list of three ints is a header with count 3 followed by three I32
        // values.
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.I32, attrs_.Count));
        for(int _iter384 = 0; _iter384 < attrs_.Count; ++_iter384)
        {
          oprot.WriteI32(attrs_[_iter384]);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (rate_attrs_strengthen_ != null) {
      field.Name = "rate_attrs_strengthen_";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 15;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Double, rate_attrs_strengthen_.Count));
        for(int _iter385 = 0; _iter385 < rate_attrs_strengthen_.Count; ++_iter385)
        {
          oprot.WriteDouble(rate_attrs_strengthen_[_iter385]);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    // Ids 16 and 17 are sbyte values written as Byte, so each holds -128 to 127.
    field.Name = "additional_attr1_type_";
    field.Type = Thrift.Protocol.TType.Byte;
    field.ID = 16;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(additional_attr1_type_);
    oprot.WriteFieldEnd();
    field.Name = "additional_attr2_type_";
    field.Type = Thrift.Protocol.TType.Byte;
    field.ID = 17;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(additional_attr2_type_);
    oprot.WriteFieldEnd();
    if (icon_id_ != null) {
      field.Name = "icon_id_";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 18;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(icon_id_);
      oprot.WriteFieldEnd();
    }
    field.Name = "res_id_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 19;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(res_id_);
    oprot.WriteFieldEnd();
    if (name_ != null) {
      field.Name = "name_";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 20;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(name_);
      oprot.WriteFieldEnd();
    }
    if (tips_ != null) {
      field.Name = "tips_";
      field.Type = Thrift.Protocol.TType.String;
      field.ID = 21;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(tips_);
      oprot.WriteFieldEnd();
    }
    field.Name = "item_type_";
    field.Type = Thrift.Protocol.TType.Byte;
    field.ID = 22;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(item_type_);
    oprot.WriteFieldEnd();
    field.Name = "add_quality_";
    field.Type = Thrift.Protocol.TType.Double;
    field.ID = 23;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(add_quality_);
    oprot.WriteFieldEnd();
    field.Name = "eq_attr_type";
    field.Type = Thrift.Protocol.TType.Byte;
    field.ID = 24;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(eq_attr_type);
    oprot.WriteFieldEnd();
    field.Name = "strengthen_cost_ratio_";
    field.Type = Thrift.Protocol.TType.Double;
    field.ID = 25;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(strengthen_cost_ratio_);
    oprot.WriteFieldEnd();
    if (rate_attrs_starup_ != null) {
      field.Name = "rate_attrs_starup_";
      field.Type = Thrift.Protocol.TType.List;
      field.ID = 26;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Double, rate_attrs_starup_.Count));
        for(int _iter386 = 0; _iter386 < rate_attrs_starup_.Count; ++_iter386)
        {
          oprot.WriteDouble(rate_attrs_starup_[_iter386]);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    field.Name = "show_atlas_";
    field.Type = Thrift.Protocol.TType.Byte;
    field.ID = 27;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(show_atlas_);
    oprot.WriteFieldEnd();
    // The Stop marker ends this struct; when it is nested in EquipCfg, the outer map loop resumes
    // right after it.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// The three lists are passed to Append as objects and show through List's own ToString, which
  /// gives the type name rather than the elements.
  /// </summary>
  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("EquipCfgData(");
    __sb.Append("class_id_: ");
    __sb.Append(class_id_);
    __sb.Append(",equip_pos_: ");
    __sb.Append(equip_pos_);
    __sb.Append(",weapon_bind_type_: ");
    __sb.Append(weapon_bind_type_);
    __sb.Append(",default_quality_: ");
    __sb.Append(default_quality_);
    __sb.Append(",attrs_: ");
    __sb.Append(attrs_);
    __sb.Append(",rate_attrs_strengthen_: ");
    __sb.Append(rate_attrs_strengthen_);
    __sb.Append(",additional_attr1_type_: ");
    __sb.Append(additional_attr1_type_);
    __sb.Append(",additional_attr2_type_: ");
    __sb.Append(additional_attr2_type_);
    __sb.Append(",icon_id_: ");
    __sb.Append(icon_id_);
    __sb.Append(",res_id_: ");
    __sb.Append(res_id_);
    __sb.Append(",name_: ");
    __sb.Append(name_);
    __sb.Append(",tips_: ");
    __sb.Append(tips_);
    __sb.Append(",item_type_: ");
    __sb.Append(item_type_);
    __sb.Append(",add_quality_: ");
    __sb.Append(add_quality_);
    __sb.Append(",eq_attr_type: ");
    __sb.Append(eq_attr_type);
    __sb.Append(",strengthen_cost_ratio_: ");
    __sb.Append(strengthen_cost_ratio_);
    __sb.Append(",rate_attrs_starup_: ");
    __sb.Append(rate_attrs_starup_);
    __sb.Append(",show_atlas_: ");
    __sb.Append(show_atlas_);
    __sb.Append(")");
    return __sb.ToString();
  }

}

/// <summary>
/// Top-level table that maps an int key to one EquipCfgData and carries the whole map as Thrift
/// field 1.
/// </summary>
public class EquipCfg : Thrift.Protocol.TBase, Thrift.Protocol.TAbstractBase  {

  public CoreSystem.Basis.Map<int, EquipCfgData> datas_ = new CoreSystem.Basis.Map<int, EquipCfgData>(0);

  public EquipCfg() {
  }

  public EquipCfg(EquipCfg src) {
    Clone(src);
  }

  /// <summary>
  /// Each value is cloned into a new EquipCfgData, so the copy shares no entries, lists or strings
  /// with src; Reset gets the source count before any entry is added.
  /// </summary>
  public void Clone(EquipCfg src)  {
    datas_.Reset(src.datas_.Count);
    CoreSystem.Basis.Map<int, EquipCfgData>.Enumerator item = src.datas_.GetEnumerator();
    while(item.MoveNext()){
      int val_key = 0;
      EquipCfgData val_val = new EquipCfgData();
      val_key = item.Current.Key;
      val_val.Clone(item.Current.Value);
      datas_[val_key] = val_val;
    }
  }

  /// <summary>
  /// datas_ is cleared and refilled only when field 1 arrives with wire type Map; a missing field
  /// or another type leaves the earlier map in place.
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
              datas_.Clear();
              Thrift.Protocol.TMap _iter387 = iprot.ReadMapBegin();
              datas_.Reset(_iter387.Count);
              for(int _i388 = 0; _i388 < _iter387.Count; ++_i388)
              {
                int _key389 = 0;
                EquipCfgData _val390 = new EquipCfgData();
                // Each entry is an I32 key followed by a whole EquipCfgData struct, which reads
                // through its own Stop marker before the next key is read.
                _key389 = iprot.ReadI32();
                _val390.Read(iprot);
                datas_[_key389] = _val390;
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
    Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("EquipCfg");
    oprot.WriteStructBegin(struc);
    Thrift.Protocol.TField field = new Thrift.Protocol.TField();
    if (datas_ != null) {
      field.Name = "datas_";
      field.Type = Thrift.Protocol.TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        // With datas_ holding keys 10 and 20, this writes a map header of I32 to Struct with count
        // 2, then each key followed by its struct in the map's enumeration order.
        oprot.WriteMapBegin(new Thrift.Protocol.TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Struct, datas_.Count));
        CoreSystem.Basis.Map<int, EquipCfgData>.Enumerator _iter391 = datas_.GetEnumerator();
        while(_iter391.MoveNext())
        {
          oprot.WriteI32(_iter391.Current.Key);
          (_iter391.Current.Value).Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// The map is appended as an object, so the text depends on the Map type's own ToString.
  /// </summary>
  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("EquipCfg(");
    __sb.Append("datas_: ");
    __sb.Append(datas_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
