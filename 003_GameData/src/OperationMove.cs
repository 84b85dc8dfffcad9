/*
 * Carries a scene movement operation: a speed, a stop distance and a destination position, on top
 * of the SceneOperationBase fields. Read and Write first hand the base part to SceneOperationBase,
 * which reads or writes a full struct, then handle a second struct with IDs 12 to 14. Both sides
 * must process the base struct first, otherwise the field IDs land in the wrong struct.
 */
using System;
using System.Text;
using CoreSystem.Basis;
using Thrift;
using Thrift.Protocol;
public class OperationMove : SceneOperationBase, TBase
{
  /// <summary>
  /// Wire field 12 as Double; a wrong wire type is skipped and leaves the old value.
  /// </summary>
  public double speed_;
  public double stop_distance_;
  /// <summary>
  /// Wire field 14; created at declaration so Clone and Read can fill it in place.
  /// </summary>
  public Coodinate3D dest_pos_ = new Coodinate3D();
  public OperationMove() {
    this.speed_ = 0;
    this.stop_distance_ = 0;
  }
  public OperationMove(OperationMove src) {
    this.Clone(src);
  }
  /// <summary>
  /// base.Clone copies creature_ before this type's own fields.
  /// </summary>
  public void Clone(OperationMove src) {
    base.Clone(src);
    this.speed_ = src.speed_;
    this.stop_distance_ = src.stop_distance_;
    this.dest_pos_.Clone(src.dest_pos_);
  }
  public override void Read (TProtocol iprot)
  {
    // base.Read consumes the base struct through its stop marker before this struct's header is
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
        case 12:
          if (__field.Type == TType.Double) {
            this.speed_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, __field.Type);
          }
          break;
        case 13:
          if (__field.Type == TType.Double) {
            this.stop_distance_ = iprot.ReadDouble();
          } else { 
            TProtocolUtil.Skip(iprot, __field.Type);
          }
          break;
        case 14:
          if (__field.Type == TType.Struct) {
            this.dest_pos_.Read(iprot);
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
    TStruct __struct = new TStruct("OperationMove");
    oprot.WriteStructBegin(__struct);
    // speed_ and stop_distance_ are always written; dest_pos_ only when non-null, and if it is
    // skipped a reader keeps its existing dest_pos_.
    TField __field = new TField();
    __field.Name = "speed_";
    __field.Type = TType.Double;
    __field.ID = 12;
    oprot.WriteFieldBegin(__field);
    oprot.WriteDouble(this.speed_);
    oprot.WriteFieldEnd();
    __field.Name = "stop_distance_";
    __field.Type = TType.Double;
    __field.ID = 13;
    oprot.WriteFieldBegin(__field);
    oprot.WriteDouble(this.stop_distance_);
    oprot.WriteFieldEnd();
    if (this.dest_pos_ != null) {
      __field.Name = "dest_pos_";
      __field.Type = TType.Struct;
      __field.ID = 14;
      oprot.WriteFieldBegin(__field);
      this.dest_pos_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("OperationMove(");
    // Base text comes first with no separator, giving OperationMove(SceneOperationBase(creature_:
    // ...)speed_: 0,...).
    __sb.Append(base.ToString());
    __sb.Append("speed_: ");
    __sb.Append(this.speed_);
    __sb.Append(",stop_distance_: ");
    __sb.Append(this.stop_distance_);
    __sb.Append(",dest_pos_: ");
    __sb.Append(this.dest_pos_== null ? "<null>" : this.dest_pos_.ToString());
    __sb.Append(")");
    return __sb.ToString();
  }

}
