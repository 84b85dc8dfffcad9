/*
 * Holds the creature_ object shared by every scene operation type and reads and writes it as a
 * struct with a single field, ID 1. Read and Write are virtual; the operation subclasses call them
 * first and then process their own struct, so this struct always comes first on the wire.
 */
using System;
using System.Text;
using CoreSystem.Basis;
using Thrift;
using Thrift.Protocol;
public class SceneOperationBase : TBase
{
  /// <summary>
  /// Created at declaration so Clone and Read can fill it without a null check.
  /// </summary>
  public BaseObjectInfo creature_ = new BaseObjectInfo();
  public SceneOperationBase() {
  }
  public SceneOperationBase(SceneOperationBase src) {
    this.Clone(src);
  }
  /// <summary>
  /// Not virtual; each subclass's Clone calls it through base.Clone before copying its own fields.
  /// </summary>
  public void Clone(SceneOperationBase src) {
    this.creature_.Clone(src.creature_);
  }
  /// <summary>
  /// Consumes the whole base struct through its stop marker, skipping unknown IDs and wrongly typed
  /// fields, so a subclass can begin its own struct right after.
  /// </summary>
  public virtual void Read (TProtocol iprot)
  {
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
            this.creature_.Read(iprot);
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

  public virtual void Write(TProtocol oprot) {
    TStruct __struct = new TStruct("SceneOperationBase");
    oprot.WriteStructBegin(__struct);
    TField __field = new TField();
    // When creature_ is null, field 1 is omitted and a reader keeps its existing creature_.
    if (this.creature_ != null) {
      __field.Name = "creature_";
      __field.Type = TType.Struct;
      __field.ID = 1;
      oprot.WriteFieldBegin(__field);
      this.creature_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("SceneOperationBase(");
    __sb.Append("creature_: ");
    // A null creature_ is printed as <null>.
    __sb.Append(this.creature_== null ? "<null>" : this.creature_.ToString());
    __sb.Append(")");
    return __sb.ToString();
  }

}
