/*
 * Holds a map from sbyte keys to ShelfData records and moves it to and from a Thrift protocol as
 * field 1, a map of Byte keys to Struct values. Read and Write hand each value to ShelfData's own
 * Read and Write, so each key and its nested struct alternate in the stream. Clone builds a new
 * ShelfData for each entry rather than reusing the source's objects.
 */
using System;
using System.Text;
using Thrift.Protocol;
using CoreSystem.Basis;
public class CommodityCfg : TBase
{
  public Map<sbyte, ShelfData> all_commodity_ = new Map<sbyte, ShelfData>(0);

  public CommodityCfg()
  {
  }

  public CommodityCfg(CommodityCfg src)
  {
    this.Clone(src);
  }

  public void Clone(CommodityCfg src)
  {
    this.all_commodity_.Reset(src.all_commodity_.Count);
    Map<sbyte, ShelfData>.Enumerator enumerator = src.all_commodity_.GetEnumerator();
    while (enumerator.MoveNext())
    {
      sbyte key = (sbyte)0;
      // A fresh ShelfData per entry means the two maps don't hold the same objects.
      ShelfData shelfData = new ShelfData();
      key = enumerator.Current.Key;
      shelfData.Clone(enumerator.Current.Value);
      this.all_commodity_[key] = shelfData;
    }
  }

  public virtual void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      // Reading stops at the Stop marker; any field other than ID 1 of type Map is skipped, and if
      // field 1 is absent the map keeps its earlier contents.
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
            this.all_commodity_.Clear();
            TMap tmap = iprot.ReadMapBegin();
            this.all_commodity_.Reset(tmap.Count);
            for (int i = 0; i < tmap.Count; i++)
            {
              sbyte key = (sbyte)0;
              ShelfData shelfData = new ShelfData();
              // ReadByte must come before shelfData.Read because Write puts each key immediately
              // ahead of its struct.
              key = iprot.ReadByte();
              shelfData.Read(iprot);
              this.all_commodity_[key] = shelfData;
            }
            iprot.ReadMapEnd();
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
    TStruct structure = new TStruct("CommodityCfg");
    oprot.WriteStructBegin(structure);
    TField field = default(TField);
    if (this.all_commodity_ != null)
    {
      field.Name = "all_commodity_";
      field.Type = Thrift.Protocol.TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteMapBegin(new TMap(Thrift.Protocol.TType.Byte, Thrift.Protocol.TType.Struct, this.all_commodity_.Count));
      Map<sbyte, ShelfData>.Enumerator enumerator = this.all_commodity_.GetEnumerator();
      while (enumerator.MoveNext())
      {
        oprot.WriteByte(enumerator.Current.Key);
        enumerator.Current.Value.Write(oprot);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString()
  {
    StringBuilder sb = new StringBuilder("CommodityCfg(");
    sb.Append("all_commodity_: ");
    sb.Append(this.all_commodity_);
    sb.Append(")");
    return sb.ToString();
  }
}
