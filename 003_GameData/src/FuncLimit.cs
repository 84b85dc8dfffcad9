/*
 * Defines two Thrift structs: FuncLimitData, a record of three numbers, and FuncLimitCfgData, a
 * list of those records. Each has a Read that loops over incoming fields until Stop and fills only
 * the fields whose ID and wire type both match. Each Write emits its fields in ID order and ends
 * with a stop marker. Clone copies field by field, and the list's Clone builds a new FuncLimitData
 * for every source item, so the two lists share no objects.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public class FuncLimitData : TBase
{
  public int func_type_ = 0;
  /// <summary>
  /// This value travels as a 16-bit integer in field 2, so only values from -32768 to 32767 fit.
  /// </summary>
  public short open_type_ = 0;
  public int value_ = 0;

  public FuncLimitData()
  {
  }

  /// <summary>
  /// Performs a deep copy on <i>other</i>.
  /// </summary>
  public FuncLimitData(FuncLimitData src)
  {
    Clone(src);
  }

  /// <summary>
  /// A plain value copy: all three fields are value types, so nothing is shared with src.
  /// </summary>
  public void Clone(FuncLimitData src)
  {
    func_type_ = src.func_type_;
    open_type_ = src.open_type_;
    value_ = src.value_;
  }

  public virtual void Read (TProtocol iprot)
  {

    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          {
            // If field 1 arrives with any type other than I32, it is skipped and func_type_ keeps
            // its current value, which is 0 on a fresh object.
            if (field.Type == TType.I32) {
              func_type_ = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
          }
          break;
        case 2:
          {
            if (field.Type == TType.I16) {
              open_type_ = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
          }
          break;
        case 3:
          {
            if (field.Type == TType.I32) {
              value_ = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
          }
          break;
        // Unknown field IDs are skipped whole, so data carrying extra fields still loads.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("FuncLimitData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // All three fields are always written, even when they are 0, because none has a set flag or a
    // null check.
    field.Name = "func_type_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(func_type_);
    oprot.WriteFieldEnd();
    field.Name = "open_type_";
    field.Type = TType.I16;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(open_type_);
    oprot.WriteFieldEnd();
    field.Name = "value_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(value_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("FuncLimitData(");
    __sb.Append("func_type_: ");
    __sb.Append(func_type_);
    __sb.Append(",open_type_: ");
    __sb.Append(open_type_);
    __sb.Append(",value_: ");
    __sb.Append(value_);
    __sb.Append(")");
    return __sb.ToString();
  }
}
public class FuncLimitCfgData : TBase
{
  public List<FuncLimitData> func_limit_items_ = new List<FuncLimitData>();

  public FuncLimitCfgData()
  {
  }

  /// <summary>
  /// Performs a deep copy on <i>other</i>.
  /// </summary>
  public FuncLimitCfgData(FuncLimitCfgData src)
  {
    Clone(src);
  }

  public void Clone(FuncLimitCfgData src)
  {
    func_limit_items_.Clear();
    // Capacity is set to the source count so the copy loop can add items without the list
    // regrowing.
    func_limit_items_.Capacity = src.func_limit_items_.Count;
    for(int _i209 = 0; _i209 < src.func_limit_items_.Count; ++_i209)
    {
      FuncLimitData _local_var_iter210 = new FuncLimitData();
      _local_var_iter210.Clone(src.func_limit_items_[_i209]);
      func_limit_items_.Add(_local_var_iter210);
    }
  }

  public virtual void Read (TProtocol iprot)
  {

    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          {
            if (field.Type == TType.List) {
              // The list is emptied only when a list-typed field 1 arrives; if that field is
              // absent, the existing items remain.
              func_limit_items_.Clear();
              {
                // Each element is read as a full nested FuncLimitData struct in wire order, so the
                // list keeps the order it was written in.
                TList _list211 = iprot.ReadListBegin();
                func_limit_items_.Capacity = _list211.Count;
                for( int _i212 = 0; _i212 < _list211.Count; ++_i212)
                {
                  FuncLimitData _local_var_iter210 = new FuncLimitData(); 
                  _local_var_iter210.Read(iprot);
                  func_limit_items_.Add(_local_var_iter210);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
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
    TStruct struc = new TStruct("FuncLimitCfgData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (func_limit_items_ != null) {
      field.Name = "func_limit_items_";
      field.Type = TType.List;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteListBegin(new TList(TType.Struct, func_limit_items_.Count));
        foreach (FuncLimitData _iter213 in func_limit_items_)
        {
          _iter213.Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("FuncLimitCfgData(");
    __sb.Append("func_limit_items_: ");
    // Casting to object appends the list's own ToString, which for List<T> gives the type name,
    // not the items.
    __sb.Append((object)func_limit_items_);
    __sb.Append(")");
    return __sb.ToString();
  }
}
