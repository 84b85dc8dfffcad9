/*
 * Holds a map from int keys to GiftCfgData entries and moves it to and from a Thrift protocol as
 * field 1, a map of I32 keys to Struct values. GiftCfgData reads, writes and clones each value
 * itself and in turn recurses into its GiftItem list, so one call here walks the whole tree.
 */
using System;
using System.Text;
using Thrift.Protocol;
using CoreSystem.Basis;
public class GiftCfg : TBase
{
  public Map<int, GiftCfgData> gift_cfg_map = new Map<int, GiftCfgData>(0);

  public GiftCfg()
  {
  }

  public GiftCfg(GiftCfg src)
  {
    this.Clone(src);
  }

  public void Clone(GiftCfg src)
  {
    this.gift_cfg_map.Reset(src.gift_cfg_map.Count);
    Map<int, GiftCfgData>.Enumerator enumerator = src.gift_cfg_map.GetEnumerator();
    while (enumerator.MoveNext())
    {
      int key = 0;
      // Each entry gets its own GiftCfgData filled by Clone, which also copies its items and name,
      // so the copy holds no objects shared with src.
      GiftCfgData giftCfgData = new GiftCfgData();
      key = enumerator.Current.Key;
      giftCfgData.Clone(enumerator.Current.Value);
      this.gift_cfg_map[key] = giftCfgData;
    }
  }

  public virtual void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      TField tfield = iprot.ReadFieldBegin();
      if (tfield.Type == Thrift.Protocol.TType.Stop)
      {
        break;
      }
      // Only field 1 with type Map is used; any other ID or a mismatched type is skipped, so extra
      // fields from a wider schema don't break the read.
      switch (tfield.ID)
      {
        case 1:
          if (tfield.Type == Thrift.Protocol.TType.Map)
          {
            this.gift_cfg_map.Clear();
            TMap tmap = iprot.ReadMapBegin();
            this.gift_cfg_map.Reset(tmap.Count);
            for (int i = 0; i < tmap.Count; i++)
            {
              int key = 0;
              GiftCfgData giftCfgData = new GiftCfgData();
              key = iprot.ReadI32();
              giftCfgData.Read(iprot);
              this.gift_cfg_map[key] = giftCfgData;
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
    TStruct structure = new TStruct("GiftCfg");
    oprot.WriteStructBegin(structure);
    TField field = default(TField);
    // If the map is set to null the field is left out, and a reader of that stream keeps its own
    // map unchanged.
    if (this.gift_cfg_map != null)
    {
      field.Name = "gift_cfg_map";
      field.Type = Thrift.Protocol.TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteMapBegin(new TMap(Thrift.Protocol.TType.I32, Thrift.Protocol.TType.Struct, this.gift_cfg_map.Count));
      Map<int, GiftCfgData>.Enumerator enumerator = this.gift_cfg_map.GetEnumerator();
      while (enumerator.MoveNext())
      {
        oprot.WriteI32(enumerator.Current.Key);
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
    StringBuilder sb = new StringBuilder("GiftCfg(");
    sb.Append("gift_cfg_map: ");
    sb.Append(this.gift_cfg_map);
    sb.Append(")");
    return sb.ToString();
  }
}
