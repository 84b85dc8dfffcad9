using System.Collections.Generic;
using System.Text;
using CoreSystem.Basis;
using Thrift.Protocol;

/// <summary>
/// Configuration for companion characters, carried in Thrift struct form. Every field has a Thrift
/// field ID, and Read and Write must agree on it. The IDs are 2, 4, 5, 8 and then 9 to 19. The gaps
/// are not used by this class, so Read skips any field that arrives under one of them.
/// </summary>
public class ServantCfg : TBase
{
  /// <summary>
  /// Keyed by a 16-bit ID. Written as I16 keys with struct values under field 2.
  /// </summary>
  public Map<short, ServantAttrCfg> attr_base_cfgs_ = new Map<short, ServantAttrCfg>(0);
  /// <summary>
  /// Both keys and values are 32-bit integers, written under field 4. Values are copied directly,
  /// not cloned, because int is a value type.
  /// </summary>
  public Map<int, int> level_up_expr_cfgs_ = new Map<int, int>(0);
  public Map<int, ServantRoleCfgData> role_cfgs_ = new Map<int, ServantRoleCfgData>(0);
  /// <summary>
  /// The sbyte key is written with WriteByte and read with ReadByte, so keys keep their range of
  /// -128 to 127.
  /// </summary>
  public Map<sbyte, ServantRecruitData> recruit_data_cfg_ = new Map<sbyte, ServantRecruitData>(0);
  public ServantMiscData servant_misc_cfg_ = new ServantMiscData();
  /// <summary>
  /// Each sbyte key maps to a list of 16-bit IDs. On the wire this is a map of Byte to
  /// List&lt;I16&gt;, under field 10.
  /// </summary>
  public Map<sbyte, List<short>> servant_employ_lib_ = new Map<sbyte, List<short>>(0);
  /// <summary>
  /// Same layout as servant_employ_lib_, but under field 11. The two must not be swapped in Read or
  /// Write.
  /// </summary>
  public Map<sbyte, List<short>> servant_rand_employ_lib_ = new Map<sbyte, List<short>>(0);
  /// <summary>
  /// An ordered list of structs under field 12. Element order is kept through Clone, Read and
  /// Write.
  /// </summary>
  public List<ServantRuneCfgData> servant_rune_cfg_ = new List<ServantRuneCfgData>();
  public List<ServantExtraDetail> servant_extra_detail_ = new List<ServantExtraDetail>();
  public ServantInheritanceCfg servant_inheritance_ = new ServantInheritanceCfg();
  public ServantFirstSelectCfg servant_first_select_ = new ServantFirstSelectCfg();
  public Map<short, ServantOfflineData> servants_offline_ = new Map<short, ServantOfflineData>(0);
  public ServantGradeLevelUpCfg servant_grade_level_up_ = new ServantGradeLevelUpCfg();
  public ServantSeekHeroCfg servant_seek_hero_cfg_ = new ServantSeekHeroCfg();
  /// <summary>
  /// Written last, under field 19, with I16 keys.
  /// </summary>
  public Map<short, ServantCovenantPool> servant_pool_ = new Map<short, ServantCovenantPool>(0);

  /// <summary>
  /// Leaves every field at its initializer. All collections start empty and all nested structs
  /// start as fresh instances.
  /// </summary>
  public ServantCfg()
  {
  }

  /// <summary>
  /// Copy constructor. It fills this new instance from src through Clone. The instance starts with
  /// its own empty collections, so nothing is shared with src.
  /// </summary>
  public ServantCfg(ServantCfg src)
  {
    Clone(src);
  }

  /// <summary>
  /// Deep copy of every field from src. Struct-valued entries are new instances filled by their own
  /// Clone, and short lists are rebuilt element by element. Afterwards this object shares no
  /// collection with src. Fields are handled in the same order as their field IDs. src must not be
  /// null, and none of its collections may be null.
  /// </summary>
  public void Clone(ServantCfg src)
  {
    // Reset is given the source count before entries are copied in. Each entry is then stored
    // through the indexer, so each key ends up holding the cloned value.
    attr_base_cfgs_.Reset(src.attr_base_cfgs_.Count);
    Map<short, ServantAttrCfg>.Enumerator enumerator1 = src.attr_base_cfgs_.GetEnumerator();
    while (enumerator1.MoveNext())
    {
      short key = 0;
      // A fresh instance is created for each entry. Storing src's value directly would make both
      // configs share one object.
      ServantAttrCfg servantAttrCfg = new ServantAttrCfg();
      KeyValuePair<short, ServantAttrCfg> current = enumerator1.Current;
      key = current.Key;
      ServantAttrCfg instance = servantAttrCfg;
      current = enumerator1.Current;
      ServantAttrCfg attrCfg = current.Value;
      instance.Clone(attrCfg);
      attr_base_cfgs_[key] = servantAttrCfg;
    }
    level_up_expr_cfgs_.Reset(src.level_up_expr_cfgs_.Count);
    Map<int, int>.Enumerator enumerator2 = src.level_up_expr_cfgs_.GetEnumerator();
    while (enumerator2.MoveNext())
    {
      int key = 0;
      KeyValuePair<int, int> current = enumerator2.Current;
      key = current.Key;
      current = enumerator2.Current;
      int num2 = current.Value;
      level_up_expr_cfgs_[key] = num2;
    }
    role_cfgs_.Reset(src.role_cfgs_.Count);
    Map<int, ServantRoleCfgData>.Enumerator enumerator3 = src.role_cfgs_.GetEnumerator();
    while (enumerator3.MoveNext())
    {
      int key = 0;
      ServantRoleCfgData servantRoleCfgData = new ServantRoleCfgData();
      KeyValuePair<int, ServantRoleCfgData> current = enumerator3.Current;
      key = current.Key;
      ServantRoleCfgData instance = servantRoleCfgData;
      current = enumerator3.Current;
      ServantRoleCfgData data = current.Value;
      instance.Clone(data);
      role_cfgs_[key] = servantRoleCfgData;
    }
    recruit_data_cfg_.Reset(src.recruit_data_cfg_.Count);
    Map<sbyte, ServantRecruitData>.Enumerator enumerator4 = src.recruit_data_cfg_.GetEnumerator();
    while (enumerator4.MoveNext())
    {
      sbyte key = 0;
      ServantRecruitData servantRecruitData = new ServantRecruitData();
      KeyValuePair<sbyte, ServantRecruitData> current = enumerator4.Current;
      key = current.Key;
      ServantRecruitData instance = servantRecruitData;
      current = enumerator4.Current;
      ServantRecruitData recruitData = current.Value;
      instance.Clone(recruitData);
      recruit_data_cfg_[key] = servantRecruitData;
    }
    // Fixed struct fields are cloned into the existing instances, not replaced. Any reference
    // another holder keeps to servant_misc_cfg_ therefore sees the new values.
    servant_misc_cfg_.Clone(src.servant_misc_cfg_);
    servant_employ_lib_.Reset(src.servant_employ_lib_.Count);
    Map<sbyte, List<short>>.Enumerator enumerator5 = src.servant_employ_lib_.GetEnumerator();
    while (enumerator5.MoveNext())
    {
      sbyte key = 0;
      // A new list is built for each key, so later edits to src's lists do not show up here.
      List<short> shortList = new List<short>();
      KeyValuePair<sbyte, List<short>> current1 = enumerator5.Current;
      key = current1.Key;
      shortList.Clear();
      List<short> shortList2 = shortList;
      current1 = enumerator5.Current;
      int count1 = current1.Value.Count;
      // Capacity is set to the source count on an empty list. The loop below runs up to Capacity,
      // so it copies exactly Count elements. If the source list is empty, nothing is copied and
      // the key still maps to an empty list.
      shortList2.Capacity = count1;
      int index1 = 0;
      while (index1 < shortList2.Capacity)
      {
        short num;
        current1 = enumerator5.Current;
        num = current1.Value[index1];
        shortList.Add(num);
        // Checked increment. An index overflow throws instead of wrapping.
        checked { ++index1; }
      }
      servant_employ_lib_[key] = shortList;
    }
    servant_rand_employ_lib_.Reset(src.servant_rand_employ_lib_.Count);
    Map<sbyte, List<short>>.Enumerator enumerator6 = src.servant_rand_employ_lib_.GetEnumerator();
    while (enumerator6.MoveNext())
    {
      sbyte key = 0;
      List<short> shortList = new List<short>();
      KeyValuePair<sbyte, List<short>> current1 = enumerator6.Current;
      key = current1.Key;
      shortList.Clear();
      List<short> shortList2 = shortList;
      current1 = enumerator6.Current;
      int count1 = current1.Value.Count;
      shortList2.Capacity = count1;
      int index1 = 0;
      while (index1 < shortList2.Capacity)
      {
        short num;
        current1 = enumerator6.Current;
        num = current1.Value[index1];
        shortList.Add(num);
        checked { ++index1; }
      }
      servant_rand_employ_lib_[key] = shortList;
    }
    servant_rune_cfg_.Clear();
    // Capacity is sized to the source count so the Add calls below do not regrow the list.
    servant_rune_cfg_.Capacity = src.servant_rune_cfg_.Count;
    // The rest of Clone runs in a checked block, so any overflow in index arithmetic throws
    // OverflowException.
    checked
    {
      for (int index = 0; index < src.servant_rune_cfg_.Count; ++index)
      {
        ServantRuneCfgData runeCfgData = new ServantRuneCfgData();
        runeCfgData.Clone(src.servant_rune_cfg_[index]);
        servant_rune_cfg_.Add(runeCfgData);
      }
      servant_extra_detail_.Clear();
      servant_extra_detail_.Capacity = src.servant_extra_detail_.Count;
      for (int index = 0; index < src.servant_extra_detail_.Count; ++index)
      {
        ServantExtraDetail servantExtraDetail = new ServantExtraDetail();
        servantExtraDetail.Clone(src.servant_extra_detail_[index]);
        servant_extra_detail_.Add(servantExtraDetail);
      }
      servant_inheritance_.Clone(src.servant_inheritance_);
      servant_first_select_.Clone(src.servant_first_select_);
      servants_offline_.Reset(src.servants_offline_.Count);
      Map<short, ServantOfflineData>.Enumerator enumerator7 = src.servants_offline_.GetEnumerator();
      while (enumerator7.MoveNext())
      {
        short key = 0;
        ServantOfflineData servantOfflineData = new ServantOfflineData();
        KeyValuePair<short, ServantOfflineData> current = enumerator7.Current;
        key = current.Key;
        ServantOfflineData instance = servantOfflineData;
        current = enumerator7.Current;
        ServantOfflineData data = current.Value;
        instance.Clone(data);
        servants_offline_[key] = servantOfflineData;
      }
      servant_grade_level_up_.Clone(src.servant_grade_level_up_);
      servant_seek_hero_cfg_.Clone(src.servant_seek_hero_cfg_);
      servant_pool_.Reset(src.servant_pool_.Count);
      Map<short, ServantCovenantPool>.Enumerator enumerator8 = src.servant_pool_.GetEnumerator();
      while (enumerator8.MoveNext())
      {
        short key = 0;
        ServantCovenantPool covenantPool = new ServantCovenantPool();
        KeyValuePair<short, ServantCovenantPool> current = enumerator8.Current;
        key = current.Key;
        ServantCovenantPool instance = covenantPool;
        current = enumerator8.Current;
        ServantCovenantPool servantCovenantPool = current.Value;
        instance.Clone(servantCovenantPool);
        servant_pool_[key] = covenantPool;
      }
    }
  }

  /// <summary>
  /// Fills this object from a Thrift struct. Fields arrive in any order, and the loop ends at the
  /// Stop field. A field that is absent from the input keeps its current value, because Read does
  /// not clear fields up front. Nested struct fields are read into their existing instances.
  /// </summary>
  public virtual void Read(TProtocol iprot)
  {
    checked
    {
      iprot.ReadStructBegin();
      // One field is handled per pass. ReadFieldEnd is called after every handled or skipped
      // field, and ReadStructEnd only after Stop.
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // TType.Stop marks the end of the struct.
        if (field.Type != TType.Stop)
        {
          // Each known ID is checked against its expected wire type. If the type does not match,
          // the value is skipped and the field is left unchanged, so a type change elsewhere
          // cannot corrupt this one.
          switch (field.ID)
          {
            case 2:
              if (field.Type == TType.Map)
              {
                // The map is cleared before entries are read, so a field that is present replaces
                // the old contents instead of merging with them. If a key appears twice in the
                // input, the indexer keeps the later value.
                attr_base_cfgs_.Clear();
                TMap tmap1 = iprot.ReadMapBegin();
                attr_base_cfgs_.Reset(tmap1.Count);
                int num1 = 0;
                // Reads exactly the count announced by ReadMapBegin. With a count of zero the map
                // stays empty, but it is still cleared.
                while (num1 < tmap1.Count)
                {
                  ServantAttrCfg servantAttrCfg = new ServantAttrCfg();
                  // The key is read before the value struct, matching the order used in Write.
                  short num3 = iprot.ReadI16();
                  servantAttrCfg.Read(iprot);
                  attr_base_cfgs_[num3] = servantAttrCfg;
                  ++num1;
                }
                iprot.ReadMapEnd();
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 4:
              if (field.Type == TType.Map)
              {
                level_up_expr_cfgs_.Clear();
                TMap tmap2 = iprot.ReadMapBegin();
                level_up_expr_cfgs_.Reset(tmap2.Count);
                int num1 = 0;
                while (num1 < tmap2.Count)
                {
                  int num4 = iprot.ReadI32();
                  int num5 = iprot.ReadI32();
                  level_up_expr_cfgs_[num4] = num5;
                  ++num1;
                }
                iprot.ReadMapEnd();
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 5:
              if (field.Type == TType.Map)
              {
                role_cfgs_.Clear();
                TMap tmap2 = iprot.ReadMapBegin();
                role_cfgs_.Reset(tmap2.Count);
                int num1 = 0;
                while (num1 < tmap2.Count)
                {
                  ServantRoleCfgData roleCfgData = new ServantRoleCfgData();
                  int num3 = iprot.ReadI32();
                  roleCfgData.Read(iprot);
                  role_cfgs_[num3] = roleCfgData;
                  ++num1;
                }
                iprot.ReadMapEnd();
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 8:
              if (field.Type == TType.Map)
              {
                recruit_data_cfg_.Clear();
                TMap tmap2 = iprot.ReadMapBegin();
                recruit_data_cfg_.Reset(tmap2.Count);
                int num1 = 0;
                while (num1 < tmap2.Count)
                {
                  ServantRecruitData servantRecruitData = new ServantRecruitData();
                  // The key is read as a byte into an sbyte, matching the WriteByte used for this
                  // map in Write.
                  sbyte num3 = iprot.ReadByte();
                  servantRecruitData.Read(iprot);
                  recruit_data_cfg_[num3] = servantRecruitData;
                  ++num1;
                }
                iprot.ReadMapEnd();
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 9:
              if (field.Type == TType.Struct)
              {
                servant_misc_cfg_.Read(iprot);
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 10:
              if (field.Type == TType.Map)
              {
                servant_employ_lib_.Clear();
                TMap tmap1 = iprot.ReadMapBegin();
                servant_employ_lib_.Reset(tmap1.Count);
                int num1 = 0;
                while (num1 < tmap1.Count)
                {
                  List<short> shortList = new List<short>();
                  // Each map entry is an sbyte key followed by a whole I16 list, and the list is
                  // read before the entry is stored.
                  sbyte num3 = iprot.ReadByte();
                  shortList.Clear();
                  TList tlist = iprot.ReadListBegin();
                  // Capacity comes from the list count announced in the stream.
                  shortList.Capacity = tlist.Count;
                  int num4 = 0;
                  while (num4 < tlist.Count)
                  {
                    short num6 = iprot.ReadI16();
                    shortList.Add(num6);
                    ++num4;
                  }
                  iprot.ReadListEnd();
                  servant_employ_lib_[num3] = shortList;
                  ++num1;
                }
                iprot.ReadMapEnd();
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 11:
              if (field.Type == TType.Map)
              {
                servant_rand_employ_lib_.Clear();
                TMap tmap1 = iprot.ReadMapBegin();
                servant_rand_employ_lib_.Reset(tmap1.Count);
                int num1 = 0;
                while (num1 < tmap1.Count)
                {
                  List<short> shortList = new List<short>();
                  sbyte num3 = iprot.ReadByte();
                  shortList.Clear();
                  TList tlist = iprot.ReadListBegin();
                  shortList.Capacity = tlist.Count;
                  int num4 = 0;
                  while (num4 < tlist.Count)
                  {
                    short num6 = iprot.ReadI16();
                    shortList.Add(num6);
                    ++num4;
                  }
                  iprot.ReadListEnd();
                  servant_rand_employ_lib_[num3] = shortList;
                  ++num1;
                }
                iprot.ReadMapEnd();
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 12:
              if (field.Type == TType.List)
              {
                // Lists are cleared first, and elements are appended in stream order.
                servant_rune_cfg_.Clear();
                TList tlist = iprot.ReadListBegin();
                servant_rune_cfg_.Capacity = tlist.Count;
                int num1 = 0;
                while (num1 < tlist.Count)
                {
                  ServantRuneCfgData runeCfgData = new ServantRuneCfgData();
                  runeCfgData.Read(iprot);
                  servant_rune_cfg_.Add(runeCfgData);
                  ++num1;
                }
                iprot.ReadListEnd();
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 13:
              if (field.Type == TType.List)
              {
                servant_extra_detail_.Clear();
                TList tlist = iprot.ReadListBegin();
                servant_extra_detail_.Capacity = tlist.Count;
                int num1 = 0;
                while (num1 < tlist.Count)
                {
                  ServantExtraDetail servantExtraDetail = new ServantExtraDetail();
                  servantExtraDetail.Read(iprot);
                  servant_extra_detail_.Add(servantExtraDetail);
                  ++num1;
                }
                iprot.ReadListEnd();
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 14:
              if (field.Type == TType.Struct)
              {
                servant_inheritance_.Read(iprot);
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 15:
              if (field.Type == TType.Struct)
              {
                servant_first_select_.Read(iprot);
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 16:
              if (field.Type == TType.Map)
              {
                servants_offline_.Clear();
                TMap tmap1 = iprot.ReadMapBegin();
                servants_offline_.Reset(tmap1.Count);
                int num1 = 0;
                while (num1 < tmap1.Count)
                {
                  ServantOfflineData servantOfflineData = new ServantOfflineData();
                  short num3 = iprot.ReadI16();
                  servantOfflineData.Read(iprot);
                  servants_offline_[num3] = servantOfflineData;
                  ++num1;
                }
                iprot.ReadMapEnd();
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 17:
              if (field.Type == TType.Struct)
              {
                servant_grade_level_up_.Read(iprot);
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 18:
              if (field.Type == TType.Struct)
              {
                servant_seek_hero_cfg_.Read(iprot);
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 19:
              if (field.Type == TType.Map)
              {
                servant_pool_.Clear();
                TMap tmap1 = iprot.ReadMapBegin();
                servant_pool_.Reset(tmap1.Count);
                int num1 = 0;
                while (num1 < tmap1.Count)
                {
                  ServantCovenantPool covenantPool = new ServantCovenantPool();
                  short num3 = iprot.ReadI16();
                  covenantPool.Read(iprot);
                  servant_pool_[num3] = covenantPool;
                  ++num1;
                }
                iprot.ReadMapEnd();
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            // Unknown field IDs are skipped. This lets input written with extra fields still be
            // read.
            default:
              TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          iprot.ReadFieldEnd();
        }
        else
          break;
      }
      iprot.ReadStructEnd();
    }
  }

  /// <summary>
  /// Writes every non-null field in field ID order, then a Stop marker. A collection that is empty
  /// but not null is still written, with a count of zero. A null field is omitted, and Read would
  /// then leave that field unchanged.
  /// </summary>
  public virtual void Write(TProtocol oprot)
  {
    TStruct tstruct = new TStruct("ServantCfg");
    oprot.WriteStructBegin(tstruct);
    // One TField is reused for all fields. Name, Type and ID are all overwritten before each
    // WriteFieldBegin.
    TField field1 = new TField();
    Map<short, ServantAttrCfg>.Enumerator enumerator1;
    if (attr_base_cfgs_ != null)
    {
      field1.Name = "attr_base_cfgs_";
      field1.Type = TType.Map;
      field1.ID = (short) 2;
      oprot.WriteFieldBegin(field1);
      // Checked context, so counts or indexes that overflow throw instead of wrapping.
      checked
      {
        // The key and value types here must match what Read expects for field 2: I16 keys and
        // struct values.
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, attr_base_cfgs_.Count));
        enumerator1 = attr_base_cfgs_.GetEnumerator();
        while (enumerator1.MoveNext())
        {
          oprot.WriteI16(enumerator1.Current.Key);
          enumerator1.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
    }
    Map<int, int>.Enumerator enumerator2;
    if (level_up_expr_cfgs_ != null)
    {
      field1.Name = "level_up_expr_cfgs_";
      field1.Type = TType.Map;
      field1.ID = (short) 4;
      oprot.WriteFieldBegin(field1);
      checked
      {
        oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, level_up_expr_cfgs_.Count));
        enumerator2 = level_up_expr_cfgs_.GetEnumerator();
        while (enumerator2.MoveNext())
        {
          oprot.WriteI32(enumerator2.Current.Key);
          oprot.WriteI32(enumerator2.Current.Value);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
    }
    Map<int, ServantRoleCfgData>.Enumerator enumerator3;
    if (role_cfgs_ != null)
    {
      field1.Name = "role_cfgs_";
      field1.Type = TType.Map;
      field1.ID = (short) 5;
      oprot.WriteFieldBegin(field1);
      checked
      {
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, role_cfgs_.Count));
        enumerator3 = role_cfgs_.GetEnumerator();
        while (enumerator3.MoveNext())
        {
          oprot.WriteI32(enumerator3.Current.Key);
          enumerator3.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
    }
    Map<sbyte, ServantRecruitData>.Enumerator enumerator4;
    if (recruit_data_cfg_ != null)
    {
      field1.Name = "recruit_data_cfg_";
      field1.Type = TType.Map;
      field1.ID = (short) 8;
      oprot.WriteFieldBegin(field1);
      checked
      {
        // sbyte keys are written as TType.Byte. Read checks this with ReadByte.
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, recruit_data_cfg_.Count));
        enumerator4 = recruit_data_cfg_.GetEnumerator();
        while (enumerator4.MoveNext())
        {
          oprot.WriteByte(enumerator4.Current.Key);
          enumerator4.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
    }
    if (servant_misc_cfg_ != null)
    {
      field1.Name = "servant_misc_cfg_";
      field1.Type = TType.Struct;
      field1.ID = (short) 9;
      oprot.WriteFieldBegin(field1);
      servant_misc_cfg_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    Map<sbyte, List<short>>.Enumerator enumerator5;
    if (servant_employ_lib_ != null)
    {
      field1.Name = "servant_employ_lib_";
      field1.Type = TType.Map;
      field1.ID = (short) 10;
      oprot.WriteFieldBegin(field1);
      checked
      {
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.List, servant_employ_lib_.Count));
        enumerator5 = servant_employ_lib_.GetEnumerator();
        while (enumerator5.MoveNext())
        {
          oprot.WriteByte(enumerator5.Current.Key);
          // Each value list is written with its own header: element type I16 and the list's count.
          oprot.WriteListBegin(new TList(TType.I16, enumerator5.Current.Value.Count));
          int index = 0;
          while (index < enumerator5.Current.Value.Count)
          {
            oprot.WriteI16(enumerator5.Current.Value[index]);
            ++index;
          }
          oprot.WriteListEnd();
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
    }
    Map<sbyte, List<short>>.Enumerator enumerator6;
    if (servant_rand_employ_lib_ != null)
    {
      field1.Name = "servant_rand_employ_lib_";
      field1.Type = TType.Map;
      field1.ID = (short) 11;
      oprot.WriteFieldBegin(field1);
      checked
      {
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.List, servant_rand_employ_lib_.Count));
        enumerator6 = servant_rand_employ_lib_.GetEnumerator();
        while (enumerator6.MoveNext())
        {
          oprot.WriteByte(enumerator6.Current.Key);
          oprot.WriteListBegin(new TList(TType.I16, enumerator6.Current.Value.Count));
          int index = 0;
          while (index < enumerator6.Current.Value.Count)
          {
            oprot.WriteI16(enumerator6.Current.Value[index]);
            ++index;
          }
          oprot.WriteListEnd();
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
    }
    if (servant_rune_cfg_ != null)
    {
      field1.Name = "servant_rune_cfg_";
      field1.Type = TType.List;
      field1.ID = (short) 12;
      oprot.WriteFieldBegin(field1);
      checked
      {
        oprot.WriteListBegin(new TList(TType.Struct, servant_rune_cfg_.Count));
        for (int index = 0; index < servant_rune_cfg_.Count; ++index)
          servant_rune_cfg_[index].Write(oprot);
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
    }
    if (servant_extra_detail_ != null)
    {
      field1.Name = "servant_extra_detail_";
      field1.Type = TType.List;
      field1.ID = (short) 13;
      oprot.WriteFieldBegin(field1);
      checked
      {
        oprot.WriteListBegin(new TList(TType.Struct, servant_extra_detail_.Count));
        for (int index = 0; index < servant_extra_detail_.Count; ++index)
          servant_extra_detail_[index].Write(oprot);
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
    }
    if (servant_inheritance_ != null)
    {
      field1.Name = "servant_inheritance_";
      field1.Type = TType.Struct;
      field1.ID = (short) 14;
      oprot.WriteFieldBegin(field1);
      servant_inheritance_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (servant_first_select_ != null)
    {
      field1.Name = "servant_first_select_";
      field1.Type = TType.Struct;
      field1.ID = (short) 15;
      oprot.WriteFieldBegin(field1);
      servant_first_select_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    Map<short, ServantOfflineData>.Enumerator enumerator7;
    if (servants_offline_ != null)
    {
      field1.Name = "servants_offline_";
      field1.Type = TType.Map;
      field1.ID = (short) 16;
      oprot.WriteFieldBegin(field1);
      checked
      {
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, servants_offline_.Count));
        enumerator7 = servants_offline_.GetEnumerator();
        while (enumerator7.MoveNext())
        {
          oprot.WriteI16(enumerator7.Current.Key);
          enumerator7.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
    }
    if (servant_grade_level_up_ != null)
    {
      field1.Name = "servant_grade_level_up_";
      field1.Type = TType.Struct;
      field1.ID = (short) 17;
      oprot.WriteFieldBegin(field1);
      servant_grade_level_up_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (servant_seek_hero_cfg_ != null)
    {
      field1.Name = "servant_seek_hero_cfg_";
      field1.Type = TType.Struct;
      field1.ID = (short) 18;
      oprot.WriteFieldBegin(field1);
      servant_seek_hero_cfg_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    Map<short, ServantCovenantPool>.Enumerator enumerator8;
    if (servant_pool_ != null)
    {
      field1.Name = "servant_pool_";
      field1.Type = TType.Map;
      field1.ID = (short) 19;
      oprot.WriteFieldBegin(field1);
      checked
      {
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, servant_pool_.Count));
        enumerator8 = servant_pool_.GetEnumerator();
        while (enumerator8.MoveNext())
        {
          oprot.WriteI16(enumerator8.Current.Key);
          enumerator8.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
    }
    // WriteFieldStop ends the field sequence. Read's loop depends on it to stop.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Readable summary in the form Name(field: value,...). Collections are appended through their
  /// own ToString. For List&lt;T&gt;, that gives the type name, not the elements. Nested structs
  /// that are null print as &lt;null&gt;.
  /// </summary>
  public override string ToString()
  {
    StringBuilder stringBuilder = new StringBuilder("ServantCfg(");
    stringBuilder.Append("attr_base_cfgs_: ");
    stringBuilder.Append(attr_base_cfgs_);
    stringBuilder.Append(",level_up_expr_cfgs_: ");
    stringBuilder.Append(level_up_expr_cfgs_);
    stringBuilder.Append(",role_cfgs_: ");
    stringBuilder.Append(role_cfgs_);
    stringBuilder.Append(",recruit_data_cfg_: ");
    stringBuilder.Append(recruit_data_cfg_);
    stringBuilder.Append(",servant_misc_cfg_: ");
    stringBuilder.Append(servant_misc_cfg_ == null ? "<null>" : servant_misc_cfg_.ToString());
    stringBuilder.Append(",servant_employ_lib_: ");
    stringBuilder.Append(servant_employ_lib_);
    stringBuilder.Append(",servant_rand_employ_lib_: ");
    stringBuilder.Append(servant_rand_employ_lib_);
    stringBuilder.Append(",servant_rune_cfg_: ");
    stringBuilder.Append(servant_rune_cfg_);
    stringBuilder.Append(",servant_extra_detail_: ");
    stringBuilder.Append(servant_extra_detail_);
    stringBuilder.Append(",servant_inheritance_: ");
    stringBuilder.Append(servant_inheritance_ == null ? "<null>" : servant_inheritance_.ToString());
    stringBuilder.Append(",servant_first_select_: ");
    stringBuilder.Append(servant_first_select_ == null ? "<null>" : servant_first_select_.ToString());
    stringBuilder.Append(",servants_offline_: ");
    stringBuilder.Append(servants_offline_);
    stringBuilder.Append(",servant_grade_level_up_: ");
    stringBuilder.Append(servant_grade_level_up_ == null ? "<null>" : servant_grade_level_up_.ToString());
    stringBuilder.Append(",servant_seek_hero_cfg_: ");
    stringBuilder.Append(servant_seek_hero_cfg_ == null ? "<null>" : servant_seek_hero_cfg_.ToString());
    stringBuilder.Append(",servant_pool_: ");
    stringBuilder.Append(servant_pool_);
    stringBuilder.Append(")");
    return stringBuilder.ToString();
  }
}
