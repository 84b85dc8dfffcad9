/*
 * Holds one AI action record, an events string and an integer policy id, and moves it to and from
 * a Thrift protocol stream. Read and Write form a round trip over field IDs 2 and 3, and Clone
 * copies another instance's values into this one. The copy constructor is built on Clone.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public class AiAction : TBase
{
  public string events_str_ = "";
  public int policy_id_ = 0;

  public AiAction() {
  }

  public AiAction(AiAction src) {
    Clone(src);
  }

  /// <summary>
  /// src.events_str_ must not be null, because string.Copy throws ArgumentNullException on a null
  /// argument.
  /// </summary>
  public void Clone(AiAction src) {
    events_str_ = string.Copy(src.events_str_);
    policy_id_ = src.policy_id_;
  }

  /// <summary>
  /// Fields are matched by both ID and wire type. Any other ID, such as 1, is skipped, and so is a
  /// known ID that arrives with the wrong type. A field missing from the stream leaves the member's
  /// current value in place.
  /// </summary>
  public virtual void Read (TProtocol iprot)
  {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        case 2:
          if (field.Type == TType.String) {
            events_str_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            policy_id_ = iprot.ReadI32();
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
    TStruct struc = new TStruct("AiAction");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null events_str_ leaves field 2 out of the output, but policy_id_ is always written.
    if (events_str_ != null) {
      field.Name = "events_str_";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(events_str_);
      oprot.WriteFieldEnd();
    }
    field.Name = "policy_id_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(policy_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("AiAction(");
    __sb.Append("events_str_: ");
    __sb.Append(events_str_);
    __sb.Append(",policy_id_: ");
    __sb.Append(policy_id_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
