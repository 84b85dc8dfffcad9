/*
 * Carries a scene operation that names an assist servant by a 64-bit id and gives a target
 * position, on top of the SceneOperationBase fields. Read and Write handle the base struct first
 * and then this type's struct, which uses IDs 10 and 11, and both sides must keep that order.
 * Clone copies the base part and then both fields.
 */
using System;
using System.Text;
using CoreSystem.Basis;
using Thrift;
using Thrift.Protocol;
public class OperationSummonAssistServant : SceneOperationBase, TBase
{
  /// <summary>
  /// Wire field 10 as I64; 0 after construction.
  /// </summary>
  public long assist_servant_guid_;
  /// <summary>
  /// Wire field 11; created at declaration so Clone and Read can fill it in place.
  /// </summary>
  public Coodinate3D target_pos_ = new Coodinate3D();
  public OperationSummonAssistServant() {
    this.assist_servant_guid_ = 0;
  }
  public OperationSummonAssistServant(OperationSummonAssistServant src) {
    this.Clone(src);
  }
  public void Clone(OperationSummonAssistServant src) {
    base.Clone(src);
    this.assist_servant_guid_ = src.assist_servant_guid_;
    this.target_pos_.Clone(src.target_pos_);
  }
  public override void Read (TProtocol iprot)
  {
    // The base reads a complete struct, up to its own stop marker, before this struct's fields are
    // read.
    base.Read(iprot);
    iprot.ReadStructBegin();
    while (true)
    {
      TField __field = iprot.ReadFieldBegin();
      if (__field.Type == TType.Stop) { 
        break;
      }
      switch (__field.ID)
      {
        // A field 10 that arrives with another type than I64 is skipped, leaving the current id.
        case 10:
          if (__field.Type == TType.I64) {
            this.assist_servant_guid_ = iprot.ReadI64();
          } else { 
            TProtocolUtil.Skip(iprot, __field.Type);
          }
          break;
        case 11:
          if (__field.Type == TType.Struct) {
            this.target_pos_.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, __field.Type);
          }
          break;
        default:
          TProtocolUtil.Skip(iprot, __field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public override void Write(TProtocol oprot) {
    base.Write(oprot);
    TStruct __struct = new TStruct("OperationSummonAssistServant");
    oprot.WriteStructBegin(__struct);
    // The id is always written; target_pos_ only when non-null, in which case a reader keeps its
    // own target_pos_.
    TField __field = new TField();
    __field.Name = "assist_servant_guid_";
    __field.Type = TType.I64;
    __field.ID = 10;
    oprot.WriteFieldBegin(__field);
    oprot.WriteI64(this.assist_servant_guid_);
    oprot.WriteFieldEnd();
    if (this.target_pos_ != null) {
      __field.Name = "target_pos_";
      __field.Type = TType.Struct;
      __field.ID = 11;
      oprot.WriteFieldBegin(__field);
      this.target_pos_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("OperationSummonAssistServant(");
    // No separator follows the base text:
    // OperationSummonAssistServant(SceneOperationBase(...)assist_servant_guid_: 0,target_pos_:
    // ...).
    __sb.Append(base.ToString());
    __sb.Append("assist_servant_guid_: ");
    __sb.Append(this.assist_servant_guid_);
    __sb.Append(",target_pos_: ");
    __sb.Append(this.target_pos_== null ? "<null>" : this.target_pos_.ToString());
    __sb.Append(")");
    return __sb.ToString();
  }

}
