/*
 * Holds two int fields, class_id and cnt_or_quality, and converts them to and from a Thrift
 * protocol as fields 1 and 2; GiftCfgData reads, writes and clones these as the elements of its
 * item list.
 */
using System;
using System.Text;
using Thrift.Protocol;
public class GiftItem : TBase
{
  public int class_id = 0;
  public int cnt_or_quality = 0;

  public GiftItem()
  {
  }

  public GiftItem(GiftItem src)
  {
    this.Clone(src);
  }

  /// <summary>
  /// Both fields are ints, so copying them gives a fully separate instance.
  /// </summary>
  public void Clone(GiftItem src)
  {
    this.class_id = src.class_id;
    this.cnt_or_quality = src.cnt_or_quality;
  }

  public virtual void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    // The loop runs until the Stop marker; a field whose ID or type doesn't match is skipped, and
    // a field absent from the stream keeps its prior value, which is zero on a new instance.
    while (true)
    {
      TField tfield = iprot.ReadFieldBegin();
      if (tfield.Type == Thrift.Protocol.TType.Stop)
      {
        break;
      }
      switch (tfield.ID)
      {
        case 1:
          if (tfield.Type == Thrift.Protocol.TType.I32)
          {
            this.class_id = iprot.ReadI32();
          }
          else
          {
            TProtocolUtil.Skip(iprot, tfield.Type);
          }
          break;
        case 2:
          if (tfield.Type == Thrift.Protocol.TType.I32)
          {
            this.cnt_or_quality = iprot.ReadI32();
          }
          else
          {
            TProtocolUtil.Skip(iprot, tfield.Type);
          }
          break;
        default:
          TProtocolUtil.Skip(iprot, tfield.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  public virtual void Write(TProtocol oprot)
  {
    TStruct structure = new TStruct("GiftItem");
    oprot.WriteStructBegin(structure);
    // Both fields are always written, in ID order, so a zero value still goes on the wire.
    TField field = default(TField);
    field.Name = "class_id";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.class_id);
    oprot.WriteFieldEnd();
    field.Name = "cnt_or_quality";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.cnt_or_quality);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString()
  {
    StringBuilder sb = new StringBuilder("GiftItem(");
    sb.Append("class_id: ");
    sb.Append(this.class_id);
    sb.Append(",cnt_or_quality: ");
    sb.Append(this.cnt_or_quality);
    sb.Append(")");
    return sb.ToString();
  }
}
