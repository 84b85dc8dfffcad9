/*
 * Holds one servant configuration record as a Thrift struct: numeric stats, identifiers, a list of
 * short values and a nested ServantExtraDetail. Read fills the fields from a TProtocol by matching
 * each incoming field ID and wire type. Write emits the fields under the same IDs, so a written
 * record reads back into the same fields. Clone copies another instance into this one. The list
 * and the nested struct are created at construction, and Read and Clone refill them in place
 * rather than replacing them, so one instance can be reused across records.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// Implements TBase, so generic Thrift code can call Read and Write on it without knowing the
/// concrete type.
/// </summary>
public class ServantAttrCfg : TBase
{
  /// <summary>
  /// Every field starts at zero or empty. Read overwrites only the fields present in the input, so
  /// a field missing from the stream keeps its current value, whether that is this default or a
  /// value left from an earlier Read or Clone.
  /// </summary>
  public short class_id_ = 0;
  public string name_ = "";
  public sbyte job_ = 0;
  public sbyte quality_ = 0;
  public double base_atk_ = 0;
  public double base_def_ = 0;
  public double base_hp_ = 0;
  public double growing_atk_ = 0;
  public double growing_def_ = 0;
  public double growing_hp_ = 0;
  public double gradation_atk_ = 0;
  public double gradation_def_ = 0;
  public double gradation_hp_ = 0;
  public double hp_rate_ = 0;
  public double train_growing_atk_ = 0;
  public double train_growing_def_ = 0;
  public double train_growing_hp_ = 0;
  public double floating_atk_ = 0;
  public short expend_covenant_ = 0;
  public int fragment_item_id = 0;
  public int role_id_ = 0;
  public int portrait_id_ = 0;
  public int icon_id_ = 0;
  /// <summary>
  /// Created non-null here so Clone and Read can Clear and refill it without allocating; Read
  /// replaces its contents with the list carried in field 44.
  /// </summary>
  public List<short> fate_relation_ = new List<short>();
  /// <summary>
  /// Also created up front. Clone and Read fill this existing object instead of assigning a new
  /// one, so the field keeps referring to the same ServantExtraDetail instance.
  /// </summary>
  public ServantExtraDetail extra_detail_ = new ServantExtraDetail();
  public sbyte show_atlas_ = 0;

  public ServantAttrCfg()
  {
  }

  /// <summary>
  /// Field initializers run before this body, so the list and the nested struct already exist when
  /// Clone fills them.
  /// </summary>
  public ServantAttrCfg(ServantAttrCfg src)
  {
    Clone(src);
  }

  /// <summary>
  /// Copies every field of src into this instance. src must be non-null, and so must src.name_,
  /// because string.Copy throws ArgumentNullException on null. List entries are added one by one
  /// into this object's own list, and the nested struct is filled through ServantExtraDetail.Clone,
  /// so neither reference is taken from src.
  /// </summary>
  public void Clone(ServantAttrCfg src)
  {
    this.class_id_ = src.class_id_;
    this.name_ = string.Copy(src.name_);
    this.job_ = src.job_;
    this.quality_ = src.quality_;
    this.base_atk_ = src.base_atk_;
    this.base_def_ = src.base_def_;
    this.base_hp_ = src.base_hp_;
    this.growing_atk_ = src.growing_atk_;
    this.growing_def_ = src.growing_def_;
    this.growing_hp_ = src.growing_hp_;
    this.gradation_atk_ = src.gradation_atk_;
    this.gradation_def_ = src.gradation_def_;
    this.gradation_hp_ = src.gradation_hp_;
    this.hp_rate_ = src.hp_rate_;
    this.train_growing_atk_ = src.train_growing_atk_;
    this.train_growing_def_ = src.train_growing_def_;
    this.train_growing_hp_ = src.train_growing_hp_;
    this.floating_atk_ = src.floating_atk_;
    this.expend_covenant_ = src.expend_covenant_;
    this.fragment_item_id = src.fragment_item_id;
    this.role_id_ = src.role_id_;
    this.portrait_id_ = src.portrait_id_;
    this.icon_id_ = src.icon_id_;
    // Clear must come before the Capacity assignment, because List<T> throws
    // ArgumentOutOfRangeException when Capacity is set below the current Count. Sizing to the
    // source count allocates the backing array once: for example, 5 source entries give capacity 5
    // and no growth during the loop.
    this.fate_relation_.Clear();
    this.fate_relation_.Capacity = src.fate_relation_.Count;
    for (int i = 0; i < src.fate_relation_.Count; ++i)
    {
      short t = (short)(short)(0);
      t = (short)(src.fate_relation_[i]);
      this.fate_relation_.Add(t);
    }
    // Fills this object's own nested instance rather than assigning src.extra_detail_, so the
    // field never points at src's object.
    extra_detail_.Clone(src.extra_detail_);
    this.show_atlas_ = src.show_atlas_;
  }

  /// <summary>
  /// Reads one struct from iprot field by field until the Stop marker. A known ID is accepted only
  /// with its expected wire type. A known ID with a different type, and any unknown ID, is passed
  /// to TProtocolUtil.Skip, which consumes the value so the next ReadFieldBegin starts at the
  /// following field.
  /// </summary>
  public virtual void Read(TProtocol iprot)
  {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      // Stop carries no value, so the loop exits here without calling ReadFieldEnd, and
      // ReadStructEnd closes the struct.
      if (field.Type == TType.Stop) { 
        break;
      }
      // The IDs are not contiguous (1-4, 8-10, 14-20, 24-26, 31, 35, 36, 41-44, 46, 47). Each one
      // must match the ID that Write uses for the same field, or the value lands in the wrong
      // field or is skipped.
      switch (field.ID)
      {
        case 1:
          // On a type mismatch the value is skipped and class_id_ keeps its prior value. Every
          // case below follows the same pattern.
          if (field.Type == TType.I16) {
            class_id_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            name_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Byte) {
            job_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Byte) {
            quality_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.Double) {
            base_atk_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.Double) {
            base_def_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 10:
          if (field.Type == TType.Double) {
            base_hp_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 14:
          if (field.Type == TType.Double) {
            growing_atk_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 15:
          if (field.Type == TType.Double) {
            growing_def_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 16:
          if (field.Type == TType.Double) {
            growing_hp_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 17:
          if (field.Type == TType.Double) {
            gradation_atk_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 18:
          if (field.Type == TType.Double) {
            gradation_def_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 19:
          if (field.Type == TType.Double) {
            gradation_hp_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 20:
          if (field.Type == TType.Double) {
            hp_rate_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 24:
          if (field.Type == TType.Double) {
            train_growing_atk_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 25:
          if (field.Type == TType.Double) {
            train_growing_def_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 26:
          if (field.Type == TType.Double) {
            train_growing_hp_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 31:
          if (field.Type == TType.Double) {
            floating_atk_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 35:
          if (field.Type == TType.I16) {
            expend_covenant_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 36:
          if (field.Type == TType.I32) {
            fragment_item_id = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 41:
          if (field.Type == TType.I32) {
            role_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 42:
          if (field.Type == TType.I32) {
            portrait_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 43:
          if (field.Type == TType.I32) {
            icon_id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 44:
          // The list header gives the element count, and the loop reads exactly that many I16
          // values. For example, a header count of 3 reads three shorts; ReadListEnd then closes
          // the list.
          if (field.Type == TType.List) {
            {
              // Cleared first so a second Read on the same object replaces the entries instead of
              // appending to them; this also lets the Capacity assignment below succeed.
              fate_relation_.Clear();
              TList _list3 = iprot.ReadListBegin();
              fate_relation_.Capacity = _list3.Count;
              int _i4;
              for (_i4 = 0; _i4 < _list3.Count; ++_i4)
              {
                short _elem5 = (short)0;
                _elem5 = iprot.ReadI16();
                fate_relation_.Add(_elem5);
              }
              iprot.ReadListEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 46:
          if (field.Type == TType.Struct) {
            // Hands the stream to the nested object's own Read. That Read must consume the whole
            // nested struct, so that the next ReadFieldBegin here starts at this struct's next
            // field.
            extra_detail_.Read(iprot);
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 47:
          if (field.Type == TType.Byte) {
            show_atlas_ = iprot.ReadByte();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown IDs are consumed and ignored, so input that carries extra fields still parses.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Writes the struct in ascending field-ID order. It reuses one TField and resets Name, Type and
  /// ID before each WriteFieldBegin. Scalars are written unconditionally, so zero values are still
  /// sent. name_, fate_relation_ and extra_detail_ are written only when non-null; when one is left
  /// out, a Read on the other side keeps its existing value for it.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("ServantAttrCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "class_id_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(class_id_);
    oprot.WriteFieldEnd();
    // Unlike the scalars, name_ is optional on the wire: when it is null, field 2 is omitted
    // entirely rather than written as an empty string.
    if (name_ != null) {
      field.Name = "name_";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(name_);
      oprot.WriteFieldEnd();
    }
    field.Name = "job_";
    field.Type = TType.Byte;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(job_);
    oprot.WriteFieldEnd();
    field.Name = "quality_";
    field.Type = TType.Byte;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(quality_);
    oprot.WriteFieldEnd();
    field.Name = "base_atk_";
    field.Type = TType.Double;
    field.ID = 8;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(base_atk_);
    oprot.WriteFieldEnd();
    field.Name = "base_def_";
    field.Type = TType.Double;
    field.ID = 9;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(base_def_);
    oprot.WriteFieldEnd();
    field.Name = "base_hp_";
    field.Type = TType.Double;
    field.ID = 10;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(base_hp_);
    oprot.WriteFieldEnd();
    field.Name = "growing_atk_";
    field.Type = TType.Double;
    field.ID = 14;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(growing_atk_);
    oprot.WriteFieldEnd();
    field.Name = "growing_def_";
    field.Type = TType.Double;
    field.ID = 15;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(growing_def_);
    oprot.WriteFieldEnd();
    field.Name = "growing_hp_";
    field.Type = TType.Double;
    field.ID = 16;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(growing_hp_);
    oprot.WriteFieldEnd();
    field.Name = "gradation_atk_";
    field.Type = TType.Double;
    field.ID = 17;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(gradation_atk_);
    oprot.WriteFieldEnd();
    field.Name = "gradation_def_";
    field.Type = TType.Double;
    field.ID = 18;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(gradation_def_);
    oprot.WriteFieldEnd();
    field.Name = "gradation_hp_";
    field.Type = TType.Double;
    field.ID = 19;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(gradation_hp_);
    oprot.WriteFieldEnd();
    field.Name = "hp_rate_";
    field.Type = TType.Double;
    field.ID = 20;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(hp_rate_);
    oprot.WriteFieldEnd();
    field.Name = "train_growing_atk_";
    field.Type = TType.Double;
    field.ID = 24;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(train_growing_atk_);
    oprot.WriteFieldEnd();
    field.Name = "train_growing_def_";
    field.Type = TType.Double;
    field.ID = 25;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(train_growing_def_);
    oprot.WriteFieldEnd();
    field.Name = "train_growing_hp_";
    field.Type = TType.Double;
    field.ID = 26;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(train_growing_hp_);
    oprot.WriteFieldEnd();
    field.Name = "floating_atk_";
    field.Type = TType.Double;
    field.ID = 31;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(floating_atk_);
    oprot.WriteFieldEnd();
    field.Name = "expend_covenant_";
    field.Type = TType.I16;
    field.ID = 35;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(expend_covenant_);
    oprot.WriteFieldEnd();
    field.Name = "fragment_item_id";
    field.Type = TType.I32;
    field.ID = 36;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(fragment_item_id);
    oprot.WriteFieldEnd();
    field.Name = "role_id_";
    field.Type = TType.I32;
    field.ID = 41;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(role_id_);
    oprot.WriteFieldEnd();
    field.Name = "portrait_id_";
    field.Type = TType.I32;
    field.ID = 42;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(portrait_id_);
    oprot.WriteFieldEnd();
    field.Name = "icon_id_";
    field.Type = TType.I32;
    field.ID = 43;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(icon_id_);
    oprot.WriteFieldEnd();
    // The list header records I16 and the current Count, followed by the elements. For example,
    // three entries give a header of (I16, 3) and then three shorts, matching the counted loop in
    // Read.
    if (fate_relation_ != null) {
      field.Name = "fate_relation_";
      field.Type = TType.List;
      field.ID = 44;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.I16, fate_relation_.Count));
        foreach(short _1_iter7 in fate_relation_)
        {
          oprot.WriteI16(_1_iter7);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    // The body of this field is produced by extra_detail_.Write, bracketed by this struct's own
    // field begin and end.
    if (extra_detail_ != null) {
      field.Name = "extra_detail_";
      field.Type = TType.Struct;
      field.ID = 46;
      oprot.WriteFieldBegin(field);
      extra_detail_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    field.Name = "show_atlas_";
    field.Type = TType.Byte;
    field.ID = 47;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(show_atlas_);
    oprot.WriteFieldEnd();
    // The Stop marker ends the loop in Read; without it, a reader would treat the following bytes
    // as another field.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Builds a one-line text form that lists each field as name: value in declaration order.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("ServantAttrCfg(");
    __sb.Append("class_id_: ");
    __sb.Append(class_id_);
    __sb.Append(",name_: ");
    __sb.Append(name_);
    __sb.Append(",job_: ");
    __sb.Append(job_);
    __sb.Append(",quality_: ");
    __sb.Append(quality_);
    __sb.Append(",base_atk_: ");
    __sb.Append(base_atk_);
    __sb.Append(",base_def_: ");
    __sb.Append(base_def_);
    __sb.Append(",base_hp_: ");
    __sb.Append(base_hp_);
    __sb.Append(",growing_atk_: ");
    __sb.Append(growing_atk_);
    __sb.Append(",growing_def_: ");
    __sb.Append(growing_def_);
    __sb.Append(",growing_hp_: ");
    __sb.Append(growing_hp_);
    __sb.Append(",gradation_atk_: ");
    __sb.Append(gradation_atk_);
    __sb.Append(",gradation_def_: ");
    __sb.Append(gradation_def_);
    __sb.Append(",gradation_hp_: ");
    __sb.Append(gradation_hp_);
    __sb.Append(",hp_rate_: ");
    __sb.Append(hp_rate_);
    __sb.Append(",train_growing_atk_: ");
    __sb.Append(train_growing_atk_);
    __sb.Append(",train_growing_def_: ");
    __sb.Append(train_growing_def_);
    __sb.Append(",train_growing_hp_: ");
    __sb.Append(train_growing_hp_);
    __sb.Append(",floating_atk_: ");
    __sb.Append(floating_atk_);
    __sb.Append(",expend_covenant_: ");
    __sb.Append(expend_covenant_);
    __sb.Append(",fragment_item_id: ");
    __sb.Append(fragment_item_id);
    __sb.Append(",role_id_: ");
    __sb.Append(role_id_);
    __sb.Append(",portrait_id_: ");
    __sb.Append(portrait_id_);
    __sb.Append(",icon_id_: ");
    __sb.Append(icon_id_);
    __sb.Append(",fate_relation_: ");
    __sb.Append(fate_relation_);
    __sb.Append(",extra_detail_: ");
    // The nested struct prints "<null>" when absent; name_ is appended directly, and
    // StringBuilder.Append treats a null string as nothing.
    __sb.Append(extra_detail_== null ? "<null>" : extra_detail_.ToString());
    __sb.Append(",show_atlas_: ");
    __sb.Append(show_atlas_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
