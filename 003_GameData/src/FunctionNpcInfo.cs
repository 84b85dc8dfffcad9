/*
 * Extends NpcInfo with a single talk script ID, which is serialized as a second struct right after
 * the base one. Read calls base.Read before reading its own struct, and Write calls base.Write
 * before writing its own. Both sides must keep this base-then-derived order.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

public class FunctionNpcInfo : NpcInfo
{
  public int talk_script_id_ = 0;

  public FunctionNpcInfo()
  {
  }

  /// <summary>
  /// Performs a deep copy on <i>other</i>.
  /// </summary>
  public FunctionNpcInfo(FunctionNpcInfo src)
  {
    Clone(src);
  }

  /// <summary>
  /// The base fields are copied first through NpcInfo.Clone, then the one field this class adds.
  /// </summary>
  public void Clone(FunctionNpcInfo src)
  {
    base.Clone ( src );
    talk_script_id_ = src.talk_script_id_;
  }

  public override void Read (TProtocol iprot)
  {
    base.Read (iprot);
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        // The only field ID read here is 102; any other field inside this second struct is
        // skipped.
        case 102:
          {
            if (field.Type == TType.I32) {
              talk_script_id_ = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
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

  public override void Write(TProtocol oprot) {
    base.Write (oprot);
    TStruct struc = new TStruct("FunctionNpcInfo");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "talk_script_id_";
    field.Type = TType.I32;
    field.ID = 102;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(talk_script_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("FunctionNpcInfo(");
    // The base text is appended directly, with no separator before this class's field.
    __sb.Append(base.ToString());
    __sb.Append("talk_script_id_: ");
    __sb.Append(talk_script_id_);
    __sb.Append(")");
    return __sb.ToString();
  }
}
