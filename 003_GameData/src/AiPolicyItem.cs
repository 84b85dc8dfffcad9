/*
 * Holds one AI policy step and serializes it with Thrift using field IDs 1 to 4. A step is a
 * conditions string, two AiAction records named actions_ and else_actions_, and the id of the next
 * policy item. Both AiAction members are created along with the item. Read and Clone fill them in
 * place instead of replacing them, so their contents are handled by AiAction's own Read, Write and
 * Clone.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public class AiPolicyItem : TBase
{
  public string conditions_str_ = "";
  public AiAction actions_ = new AiAction();
  public AiAction else_actions_ = new AiAction();
  public int next_policy_item_id_ = 0;

  public AiPolicyItem() {
  }

  public AiPolicyItem(AiPolicyItem src) {
    Clone(src);
  }

  /// <summary>
  /// Needs actions_ and else_actions_ on this instance to be non-null, because their Clone is
  /// called on them. src.conditions_str_ must not be null, since string.Copy throws on null.
  /// </summary>
  public void Clone(AiPolicyItem src) {
    conditions_str_ = string.Copy(src.conditions_str_);
    actions_.Clone(src.actions_);
    else_actions_.Clone(src.else_actions_);
    next_policy_item_id_ = src.next_policy_item_id_;
  }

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
        case 1:
          if (field.Type == TType.String) {
            conditions_str_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          // Reads into the existing AiAction, so any of its fields missing from the nested struct
          // keep their earlier values. A repeated Read does not reset them.
          if (field.Type == TType.Struct) {
            actions_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Struct) {
            else_actions_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          // A wrong wire type for field 4 is skipped, leaving next_policy_item_id_ unchanged.
          if (field.Type == TType.I32) {
            next_policy_item_id_ = iprot.ReadI32();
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
    TStruct struc = new TStruct("AiPolicyItem");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (conditions_str_ != null) {
      field.Name = "conditions_str_";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(conditions_str_);
      oprot.WriteFieldEnd();
    }
    // A null struct member omits its field, and the reader then leaves its own pre-built instance
    // as it was.
    if (actions_ != null) {
      field.Name = "actions_";
      field.Type = TType.Struct;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      actions_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (else_actions_ != null) {
      field.Name = "else_actions_";
      field.Type = TType.Struct;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      else_actions_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    // next_policy_item_id_ is always written, and 0 is sent like any other value.
    field.Name = "next_policy_item_id_";
    field.Type = TType.I32;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(next_policy_item_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("AiPolicyItem(");
    __sb.Append("conditions_str_: ");
    __sb.Append(conditions_str_);
    __sb.Append(",actions_: ");
    // Null members print as <null>, so ToString works even after a member has been set to null.
    __sb.Append(actions_== null ? "<null>" : actions_.ToString());
    __sb.Append(",else_actions_: ");
    __sb.Append(else_actions_== null ? "<null>" : else_actions_.ToString());
    __sb.Append(",next_policy_item_id_: ");
    __sb.Append(next_policy_item_id_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
