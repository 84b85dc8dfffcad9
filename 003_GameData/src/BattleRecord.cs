/*
 * Carries five values (an sbyte type, a long target id, a target name string, a map from sbyte
 * keys to int counts, and a long time) and moves them to and from a Thrift protocol. Clone copies
 * another instance field by field. Read fills the fields from one struct in the stream, and Write
 * emits them under the same IDs 1 to 5, so any ID or type change must be made in both. ToString
 * gives a one-line text form.
 */
using System;
using System.Text;
using CoreSystem.Basis;
using Thrift.Protocol;

public class BattleRecord : TBase
{
  public sbyte type_ = 0;

  public long target_guid_ = 0L;

  public string target_name_ = "";

  /// <summary>
  /// Keys are sbyte, so any key lies in -128..127; values go over the wire as Thrift I32.
  /// </summary>
  public Map<sbyte, int> spoils_ = new Map<sbyte, int>(0);

  public long time_ = 0L;

  public BattleRecord()
  {
  }

  public BattleRecord(BattleRecord src)
  {
    this.Clone(src);
  }

  /// <summary>
  /// Copies src into this instance. src.target_name_ must not be null, because string.Copy throws
  /// ArgumentNullException on null. The pairs are copied one at a time into this record's own map,
  /// so later edits to src.spoils_ do not show here.
  /// </summary>
  public void Clone(BattleRecord src)
  {
    this.type_ = src.type_;
    this.target_guid_ = src.target_guid_;
    this.target_name_ = string.Copy(src.target_name_);
    this.spoils_.Reset(src.spoils_.Count);
    Map<sbyte, int>.Enumerator enumerator = src.spoils_.GetEnumerator();
    while (enumerator.MoveNext())
    {
      sbyte key = enumerator.Current.Key;
      this.spoils_[key] = enumerator.Current.Value;
    }
    this.time_ = src.time_;
  }

  public virtual void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    // Loops until the Stop marker. A known ID arriving with another wire type is skipped, for
    // example ID 1 sent as I32 instead of Byte. That member then keeps its prior value, as does
    // any member absent from the stream.
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop)
        break;
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.Byte)
            this.type_ = iprot.ReadByte();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 2:
          if (field.Type == TType.I64)
            this.target_guid_ = iprot.ReadI64();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 3:
          if (field.Type == TType.String)
            this.target_name_ = iprot.ReadString();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 4:
          if (field.Type == TType.Map)
          {
            // Old pairs are dropped only when field 4 actually arrives; if it is absent, spoils_
            // keeps what it held before Read.
            this.spoils_.Clear();
            TMap tmap = iprot.ReadMapBegin();
            this.spoils_.Reset(tmap.Count);
            for (int i = 0; i < tmap.Count; ++i)
            {
              sbyte key = iprot.ReadByte();
              int num = iprot.ReadI32();
              this.spoils_[key] = num;
            }
            iprot.ReadMapEnd();
          }
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;
        case 5:
          if (field.Type == TType.I64)
            this.time_ = iprot.ReadI64();
          else
            TProtocolUtil.Skip(iprot, field.Type);
          break;
        default:
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot)
  {
    TStruct tstruct = new TStruct("BattleRecord");
    oprot.WriteStructBegin(tstruct);
    TField field = new TField();
    field.Name = "type_";
    field.Type = TType.Byte;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(this.type_);
    oprot.WriteFieldEnd();
    field.Name = "target_guid_";
    field.Type = TType.I64;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(this.target_guid_);
    oprot.WriteFieldEnd();
    // A null string or map is left out rather than written, and a reader then keeps its own value
    // for ID 3 or 4. The value-type fields 1, 2 and 5 are written unconditionally.
    if (this.target_name_ != null)
    {
      field.Name = "target_name_";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(this.target_name_);
      oprot.WriteFieldEnd();
    }
    if (this.spoils_ != null)
    {
      field.Name = "spoils_";
      field.Type = TType.Map;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      // Example: spoils_ {1:50, 3:20} becomes a header (Byte, I32, 2) followed by 1, 50, 3, 20.
      // The header count must equal the pairs emitted, because Read loops exactly that many times.
      oprot.WriteMapBegin(new TMap(TType.Byte, TType.I32, this.spoils_.Count));
      Map<sbyte, int>.Enumerator enumerator = this.spoils_.GetEnumerator();
      while (enumerator.MoveNext())
      {
        oprot.WriteByte(enumerator.Current.Key);
        oprot.WriteI32(enumerator.Current.Value);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    field.Name = "time_";
    field.Type = TType.I64;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(this.time_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString()
  {
    StringBuilder stringBuilder = new StringBuilder("BattleRecord(");
    stringBuilder.Append("type_: ");
    stringBuilder.Append(this.type_);
    stringBuilder.Append(",target_guid_: ");
    stringBuilder.Append(this.target_guid_);
    stringBuilder.Append(",target_name_: ");
    stringBuilder.Append(this.target_name_);
    stringBuilder.Append(",spoils_: ");
    // Appended as an object, so the text is whatever Map's ToString returns.
    stringBuilder.Append((object) this.spoils_);
    stringBuilder.Append(",time_: ");
    stringBuilder.Append(this.time_);
    stringBuilder.Append(")");
    return stringBuilder.ToString();
  }
}
