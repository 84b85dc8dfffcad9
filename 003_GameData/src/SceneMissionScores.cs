/*
 * A Thrift struct that carries no fields. Read skips every field until the Stop marker, and Write
 * sends only the struct begin, Stop and struct end. Clone and ToString have no state to handle.
 * Anything a sender wrote for this struct is discarded when it is read here.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Protocol;
using CoreSystem.Basis;

public class SceneMissionScores : TBase
{
  public SceneMissionScores() {
  }

  public SceneMissionScores(SceneMissionScores src) {
    Clone(src);
  }

  public void Clone(SceneMissionScores src) {
  }

  /// <summary>
  /// Only the default case exists, so each field is skipped whole, whatever its ID or type.
  /// </summary>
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
        default:
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("SceneMissionScores");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("SceneMissionScores(");
    // The output is always "SceneMissionScores()".
    __sb.Append(")");
    return __sb.ToString();
  }

}
