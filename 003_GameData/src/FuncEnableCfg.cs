/*
 * Holds a table of FuncEnableDataCfg entries keyed by int and moves it through Thrift protocols.
 * Read walks the incoming struct field by field, rebuilds the table from field 1 and skips
 * everything else. Write emits the same table as field 1 and then a stop marker, so the two must
 * agree on the field ID and on the key and value types. Clone and the copy constructor build a
 * fresh FuncEnableDataCfg for each entry rather than sharing the source's objects.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public class FuncEnableCfg : TBase
{
  /// <summary>
  /// The map's constructor is given 0; this is the only field that is serialized and cloned.
  /// </summary>
  public CoreSystem.Basis.Map<int, FuncEnableDataCfg> funcenable_data_ = new CoreSystem.Basis.Map<int, FuncEnableDataCfg>(0);

  public FuncEnableCfg()
  {
  }

  /// <summary>
  /// Performs a deep copy on <i>other</i>.
  /// </summary>
  public FuncEnableCfg(FuncEnableCfg src)
  {
    Clone(src);
  }

  public void Clone(FuncEnableCfg src)
  {
    // The table is sized from the source count before the loop refills it. Each key then gets a
    // new element cloned from the source's value, so later edits on either side do not reach the
    // other.
    funcenable_data_.Reset(src.funcenable_data_.Count);
    var funcenable_data_Enum = src.funcenable_data_.GetEnumerator();
    while (funcenable_data_Enum.MoveNext())
    {
      Int32 _local_var_in_result = 0;
      FuncEnableDataCfg _local_var_in_element = new FuncEnableDataCfg();
      KeyValuePair<int, FuncEnableDataCfg> _local_var_iter250 = funcenable_data_Enum.Current;
      _local_var_in_result = _local_var_iter250.Key;
      _local_var_in_element.Clone(funcenable_data_Enum.Current.Value);
      funcenable_data_[_local_var_in_result] = _local_var_in_element;
    }
  }

  public virtual void Read (TProtocol iprot)
  {

    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      // A Stop field ends the struct; without this check the loop would not exit.
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          {
            if (field.Type == TType.Map) {
              // Clear and then Reset with the wire count run before the entries are read, so
              // afterwards the table holds only what this field carried. If field 1 never appears,
              // the table keeps whatever it had before Read.
              funcenable_data_.Clear();
              {
                TMap _map8 = iprot.ReadMapBegin();
                funcenable_data_.Reset(_map8.Count);
                for( int _i9 = 0; _i9 < _map8.Count; ++_i9)
                {
                  Int32 _local_var_in_result = 0;
                  FuncEnableDataCfg _local_var_in_element = new FuncEnableDataCfg();
                  // Each entry is an I32 key followed by the value struct, the same order Write
                  // emits them in.
                  _local_var_in_result = iprot.ReadI32();
                  _local_var_in_element.Read(iprot);
                  funcenable_data_[_local_var_in_result] = _local_var_in_element;
                }
                iprot.ReadMapEnd();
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
    TStruct struc = new TStruct("FuncEnableCfg");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // When the map is null the field is left out entirely, and reading that data later leaves the
    // receiving table untouched.
    if (funcenable_data_ != null) {
      field.Name = "funcenable_data_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, funcenable_data_.Count));
        {
          var funcenable_data__enumerator = funcenable_data_.GetEnumerator();
          while(funcenable_data__enumerator.MoveNext())
          {
            oprot.WriteI32(funcenable_data__enumerator.Current.Key);
            funcenable_data__enumerator.Current.Value.Write(oprot);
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
    StringBuilder __sb = new StringBuilder("FuncEnableCfg(");
    __sb.Append("funcenable_data_: ");
    __sb.Append((object)funcenable_data_);
    __sb.Append(")");
    return __sb.ToString();
  }
}
