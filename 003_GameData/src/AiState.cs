/*
 * Pairs a name string with a map from string keys to int values and serializes it with Thrift,
 * with field 1 holding the name and field 2 the map. Clone copies both into this object, Read
 * fills them from a protocol, and Write emits them in id order, omitting any that are null.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public class AiState : TBase, TAbstractBase
{
  public string name_ = "";
  public CoreSystem.Basis.Map<string, int> ai_policies_ = new CoreSystem.Basis.Map<string, int>(0);

  public AiState()
  {
  }

  public AiState(AiState src)
  {
    Clone(src);
  }

  public void Clone(AiState src)
  {
    // string.Copy returns a new string instance and throws ArgumentNullException when src.name_ or
    // a map key is null.
    this.name_ = string.Copy(src.name_);
    this.ai_policies_.Reset(src.ai_policies_.Count);
    foreach (KeyValuePair<string, int> i_src_ in src.ai_policies_)
    {
      string key = "";
      int val = 0;
      key = string.Copy(i_src_.Key);
      val = i_src_.Value;
      this.ai_policies_[key] = val;
    }
  }

  /// <summary>
  /// Unknown ids and mismatched wire types are skipped, and ids missing from the stream leave
  /// current values in place.
  /// </summary>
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
          if (field.Type == TType.String) {
            name_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.Map) {
            {
              // Each entry is a string key followed by an I32 value; after the Clear, a zero count
              // leaves the map empty.
              this.ai_policies_.Clear();
              TMap _map50 = iprot.ReadMapBegin();
              this.ai_policies_.Reset(_map50.Count);
              for( int _i51 = 0; _i51 < _map50.Count; ++_i51)
              {
                string _key52 = "";
                int _val53 = 0;
                _key52 = iprot.ReadString();
                _val53 = iprot.ReadI32();
                this.ai_policies_[_key52] = _val53;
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
    TStruct struc = new TStruct("AiState");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null name_ is left out, so a reader keeps its own name_, which is the empty string on a
    // new AiState.
    if (name_ != null)
    {
      field.Name = "name_";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(name_);
      oprot.WriteFieldEnd();
    }
    if (ai_policies_ != null)
    {
      field.Name = "ai_policies_";
      field.Type = TType.Map;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.String, TType.I32, ai_policies_.Count));
        foreach (KeyValuePair<string, int> _iter54 in ai_policies_)
        {
          oprot.WriteString(_iter54.Key);
          oprot.WriteI32(_iter54.Value);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// ai_policies_ is rendered through CoreSystem.Basis.Map's own ToString, so its format depends on
  /// that type.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("AiState(");
    __sb.Append("name_: ");
    __sb.Append(name_);
    __sb.Append(",ai_policies_: ");
    __sb.Append(ai_policies_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
