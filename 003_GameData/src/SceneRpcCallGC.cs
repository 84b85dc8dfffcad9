// Thrift-generated form, written from its callers: an rpc call from the server
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

/// <summary>
/// Carries a function name string (field 1) and a binary parameters buffer (field 2), without the
/// scene and player ids that SceneRpcCallCG has.
/// </summary>
public class SceneRpcCallGC : TBase
{
  public string func_name_ = "";
  public TBinaryData parameters_data_ = new TBinaryData();

  public SceneRpcCallGC() {
  }

  public SceneRpcCallGC(SceneRpcCallGC src) {
    Clone(src);
  }

  public void Clone(SceneRpcCallGC src) {
    this.func_name_ = src.func_name_;
    // Fills the existing parameters_data_ through TBinaryData.Clone rather than sharing src's
    // holder.
    this.parameters_data_.Clone(src.parameters_data_);
  }

  public virtual void Read(TProtocol iprot) {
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
          // A func_name_ field whose type isn't String is skipped, and the previous name stays in
          // place.
          if (field.Type == TType.String) {
            func_name_ = iprot.ReadString();
          } else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            byte[] _buf1 = iprot.ReadBinary();
            // Reset loads the full array read from the wire, from offset 0 to its length, into the
            // existing holder.
            parameters_data_.Reset(_buf1, 0, _buf1.Length);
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
    TStruct struc = new TStruct("SceneRpcCallGC");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null name omits field 1, while the empty default still writes it. A reader therefore keeps
    // its own earlier name only in the null case.
    if (func_name_ != null) {
      field.Name = "func_name_";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(func_name_);
      oprot.WriteFieldEnd();
    }
    if (parameters_data_ != null) {
      field.Name = "parameters_data_";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      // Sends Size bytes of the holder's buffer, starting at ReadPos, rather than the whole
      // backing array.
      oprot.WriteBinary(parameters_data_.GetBuffer(), parameters_data_.ReadPos, parameters_data_.Size);
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("SceneRpcCallGC(");
    __sb.Append("func_name_: ");
    __sb.Append(func_name_);
    __sb.Append(",parameters_data_: ");
    __sb.Append((object)parameters_data_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
