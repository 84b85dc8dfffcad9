/*
 * Carries a scene operation that adds one position, pos_, to the SceneOperationBase fields. Read
 * and Write first delegate to the base, which handles a complete struct of its own, then process a
 * second struct holding only pos_ as field 1. The wire form is therefore two structs back to back,
 * and both methods must keep that order.
 */
using System;
using System.Text;
using CoreSystem.Basis;
using Thrift;
using Thrift.Protocol;
public class OperationCancelMove : SceneOperationBase, TBase
{
  public Coodinate3D pos_ = new Coodinate3D();
  public OperationCancelMove() {
  }
  /// <summary>
  /// The pos_ initializer has already run, so Clone can copy into it.
  /// </summary>
  public OperationCancelMove(OperationCancelMove src) {
    this.Clone(src);
  }
  public void Clone(OperationCancelMove src) {
    base.Clone(src);
    this.pos_.Clone(src.pos_);
  }
  public override void Read (TProtocol iprot)
  {
    // The base struct is consumed up to its own stop marker first, so field ID 1 below belongs to
    // this struct, not the base's.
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
        case 1:
          if (__field.Type == TType.Struct) {
            this.pos_.Read(iprot);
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
    TStruct __struct = new TStruct("OperationCancelMove");
    oprot.WriteStructBegin(__struct);
    TField __field = new TField();
    if (this.pos_ != null) {
      __field.Name = "pos_";
      __field.Type = TType.Struct;
      __field.ID = 1;
      oprot.WriteFieldBegin(__field);
      this.pos_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("OperationCancelMove(");
    __sb.Append(base.ToString());
    __sb.Append("pos_: ");
    // With no separator after the base text, the result reads
    // OperationCancelMove(SceneOperationBase(creature_: ...)pos_: ...).
    __sb.Append(this.pos_== null ? "<null>" : this.pos_.ToString());
    __sb.Append(")");
    return __sb.ToString();
  }

}
