/*
 * Holds a table of ActivityStatus records keyed by a short id together with one
 * DefendActivityData, and moves both through Thrift. Read decodes the struct field by field, Write
 * emits field 1 as an I16-to-struct map and field 2 as a nested struct, and Clone makes a deep
 * copy. Read and Write use the same ids and layout, and nested values go through their own Read,
 * Write and Clone.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public class ActivityInfo : TBase, TAbstractBase
{
  public CoreSystem.Basis.Map<short, ActivityStatus> activity_info = new CoreSystem.Basis.Map<short, ActivityStatus>(0);
  public DefendActivityData defend_data_ = new DefendActivityData();

  public ActivityInfo()
  {
  }

  public ActivityInfo(ActivityInfo src)
  {
    Clone(src);
  }

  /// <summary>
  /// Deep copy: each entry gets a fresh ActivityStatus filled by its Clone, so later edits to the
  /// source's records do not reach this copy. defend_data_ is cloned into the instance this object
  /// already owns. A null src throws on the first member access.
  /// </summary>
  public void Clone(ActivityInfo src)
  {
    this.activity_info.Reset(src.activity_info.Count);
    foreach (KeyValuePair<short, ActivityStatus> i_src_ in src.activity_info)
    {
      short key = 0;
      ActivityStatus val = new ActivityStatus();
      key = i_src_.Key;
      val.Clone(i_src_.Value);
      this.activity_info[key] = val;
    }
    this.defend_data_.Clone(src.defend_data_);
  }

  public virtual void Read (TProtocol iprot)
  {
    iprot.ReadStructBegin();
    // Loops until the Stop marker, so fields may arrive in any order, and fields absent from the
    // stream keep whatever value this object already had.
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 1:
          // A field with id 1 but another wire type is skipped rather than read, leaving
          // activity_info unchanged.
          if (field.Type == TType.Map) {
            {
              this.activity_info.Clear();
              // Entries are read as an I16 key followed by an ActivityStatus struct, the layout
              // Write emits; a count of 0 leaves the map empty after the Clear above.
              TMap _map17 = iprot.ReadMapBegin();
              this.activity_info.Reset(_map17.Count);
              for( int _i18 = 0; _i18 < _map17.Count; ++_i18)
              {
                short _key19 = 0;
                ActivityStatus _val20 = new ActivityStatus();
                _key19 = iprot.ReadI16();
                _val20.Read(iprot);
                this.activity_info[_key19] = _val20;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Struct) {
            defend_data_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Ids other than 1 and 2 are skipped whole, so streams carrying extra fields still decode.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("ActivityInfo");
    oprot.WriteStructBegin(struc);
    // One TField is reused, with its name, type and id reset before each WriteFieldBegin.
    TField field = new TField();
    // A null member is left out of the output, and the reader then keeps its own value for that
    // id.
    if (activity_info != null)
    {
      field.Name = "activity_info";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, activity_info.Count));
        foreach (KeyValuePair<short, ActivityStatus> _iter21 in activity_info)
        {
          oprot.WriteI16(_iter21.Key);
          _iter21.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (defend_data_ != null)
    {
      field.Name = "defend_data_";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      defend_data_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("ActivityInfo(");
    __sb.Append("activity_info: ");
    __sb.Append(activity_info);
    __sb.Append(",defend_data_: ");
    __sb.Append(defend_data_== null ? "<null>" : defend_data_.ToString());
    __sb.Append(")");
    return __sb.ToString();
  }

}
