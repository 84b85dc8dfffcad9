/*
 * Holds a map of int keys to short values and one int total, and moves them to and from a Thrift
 * protocol as fields 1 and 2. Clone copies another instance, Read fills the fields from a stream,
 * Write emits them in field-ID order, and ToString renders them as text. TreasureBoxCfg stores
 * instances of this class as its map values.
 */
using System;
using System.Text;
using Thrift.Protocol;
using CoreSystem.Basis;
public class BoxPoolInfo : TBase
{
  public Map<int, short> pool_ids_ = new Map<int, short>(0);
  public int total_odds_ = 0;

  public BoxPoolInfo()
  {
  }

  public BoxPoolInfo(BoxPoolInfo src)
  {
    this.Clone(src);
  }

  /// <summary>
  /// Copies src into this instance; the map values are shorts, so copying each key and value leaves
  /// no object shared between the two.
  /// </summary>
  public void Clone(BoxPoolInfo src)
  {
    this.pool_ids_.Reset(src.pool_ids_.Count);
    Map<int, short>.Enumerator enumerator = src.pool_ids_.GetEnumerator();
    while (enumerator.MoveNext())
    {
      int key = 0;
      short num = 0;
      key = enumerator.Current.Key;
      num = enumerator.Current.Value;
      this.pool_ids_[key] = num;
    }
    this.total_odds_ = src.total_odds_;
  }

  public virtual void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    // Fields may arrive in any order and end with a Stop marker; a field whose ID is unknown or
    // whose type doesn't match is skipped, so extra fields don't break the read, and a field that
    // never arrives keeps its current value.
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
          if (tfield.Type == Thrift.Protocol.TType.Map)
          {
            this.pool_ids_.Clear();
            TMap tmap = iprot.ReadMapBegin();
            this.pool_ids_.Reset(tmap.Count);
            for (int i = 0; i < tmap.Count; i++)
            {
              int key = 0;
              short num = 0;
              key = iprot.ReadI32();
              num = iprot.ReadI16();
              this.pool_ids_[key] = num;
            }
            iprot.ReadMapEnd();
          }
          else
          {
            TProtocolUtil.Skip(iprot, tfield.Type);
          }
          break;
        case 2:
          if (tfield.Type == Thrift.Protocol.TType.I32)
          {
            this.total_odds_ = iprot.ReadI32();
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
    TStruct structure = new TStruct("BoxPoolInfo");
    oprot.WriteStructBegin(structure);
    TField field = default(TField);
    // The map is written only when it is non-null; if it is left out, a reader keeps whatever map
    // it already had.
    if (this.pool_ids_ != null)
    {
      field.Name = "pool_ids_";
      field.Type = Thrift.Protocol.TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // For example, entries 5→3 and 9→7 go out as a header (I32, I16, 2) followed by each key and
      // then its value, such as 5, 3, 9, 7, in enumeration order.
      oprot.WriteMapBegin(new TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.I16, this.pool_ids_.Count));
      Map<int, short>.Enumerator enumerator = this.pool_ids_.GetEnumerator();
      while (enumerator.MoveNext())
      {
        oprot.WriteI32(enumerator.Current.Key);
        oprot.WriteI16(enumerator.Current.Value);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    field.Name = "total_odds_";
    field.Type = Thrift.Protocol.TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(this.total_odds_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString()
  {
    StringBuilder sb = new StringBuilder("BoxPoolInfo(");
    sb.Append("pool_ids_: ");
    sb.Append(this.pool_ids_);
    sb.Append(",total_odds_: ");
    sb.Append(this.total_odds_);
    sb.Append(")");
    return sb.ToString();
  }
}
