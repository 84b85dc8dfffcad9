/*
 * Holds a group of servant configuration tables and moves them between memory and a Thrift
 * protocol stream. Read walks the incoming struct one field header at a time and matches each
 * field ID to one member, rebuilding maps and lists entry by entry. Write emits the same members
 * under the same IDs and key/value wire types, so the two methods must be changed together. Clone
 * fills an instance from another by allocating new containers and element objects and delegating
 * to each element type's own Clone. ToString renders every member as one line of text.
 */
using System.Collections.Generic;
using System.Text;
using CoreSystem.Basis;
using Thrift.Protocol;

/// <summary>
/// Implements TBase so it can be read and written like any other Thrift struct. Every field starts
/// non-null and empty, and neither Read nor Clone ever assigns null, so Write's null checks
/// normally pass and all fifteen fields are emitted.
/// </summary>
public class ServantCfg : TBase
{
  /// <summary>
  /// Wire field 2: I16 keys, struct values.
  /// </summary>
  public Map<short, ServantAttrCfg> attr_base_cfgs_ = new Map<short, ServantAttrCfg>(0);
  /// <summary>
  /// Wire field 4: I32 keys and I32 values, with no nested struct.
  /// </summary>
  public Map<int, int> level_up_expr_cfgs_ = new Map<int, int>(0);
  /// <summary>
  /// Wire field 5: I32 keys, struct values.
  /// </summary>
  public Map<int, ServantRoleCfgData> role_cfgs_ = new Map<int, ServantRoleCfgData>(0);
  /// <summary>
  /// Wire field 8: the sbyte key travels as a Thrift Byte.
  /// </summary>
  public Map<sbyte, ServantRecruitData> recruit_data_cfg_ = new Map<sbyte, ServantRecruitData>(0);
  /// <summary>
  /// Wire field 9: a single nested struct, reused in place by Read and Clone.
  /// </summary>
  public ServantMiscData servant_misc_cfg_ = new ServantMiscData();
  /// <summary>
  /// Wire field 10: each sbyte key maps to a list of 16-bit ids.
  /// </summary>
  public Map<sbyte, List<short>> servant_employ_lib_ = new Map<sbyte, List<short>>(0);
  /// <summary>
  /// Wire field 11: same shape as field 10.
  /// </summary>
  public Map<sbyte, List<short>> servant_rand_employ_lib_ = new Map<sbyte, List<short>>(0);
  /// <summary>
  /// Wire field 12: element order is kept by Read, Write and Clone.
  /// </summary>
  public List<ServantRuneCfgData> servant_rune_cfg_ = new List<ServantRuneCfgData>();
  public List<ServantExtraDetail> servant_extra_detail_ = new List<ServantExtraDetail>();
  public ServantInheritanceCfg servant_inheritance_ = new ServantInheritanceCfg();
  public ServantFirstSelectCfg servant_first_select_ = new ServantFirstSelectCfg();
  /// <summary>
  /// Wire field 16: I16 keys, struct values.
  /// </summary>
  public Map<short, ServantOfflineData> servants_offline_ = new Map<short, ServantOfflineData>(0);
  public ServantGradeLevelUpCfg servant_grade_level_up_ = new ServantGradeLevelUpCfg();
  public ServantSeekHeroCfg servant_seek_hero_cfg_ = new ServantSeekHeroCfg();
  /// <summary>
  /// Wire field 19, the highest ID in this struct: I16 keys, struct values.
  /// </summary>
  public Map<short, ServantCovenantPool> servant_pool_ = new Map<short, ServantCovenantPool>(0);

  /// <summary>
  /// Leaves every member at its empty initial value; Read or Clone is expected to fill it
  /// afterwards.
  /// </summary>
  public ServantCfg()
  {
  }

  /// <summary>
  /// Starts from the empty field initialisers, then Clone overwrites every member from src. src
  /// must be non-null, or the first access in Clone throws NullReferenceException.
  /// </summary>
  public ServantCfg(ServantCfg src)
  {
    Clone(src);
  }

  /// <summary>
  /// Copies all fifteen members from src in declaration order. Map and list members receive fresh
  /// element objects filled by the element type's own Clone, so the two configs hold separate
  /// element instances. Single struct members instead keep this instance's object and call its
  /// Clone with the source's object. src and each of its members must be non-null; a null one
  /// throws partway through, and the members before it are already copied.
  /// </summary>
  public void Clone(ServantCfg src)
  {
    // Reset receives the source count before the entries are copied in by key.
    attr_base_cfgs_.Reset(src.attr_base_cfgs_.Count);
    Map<short, ServantAttrCfg>.Enumerator attrBaseEnumerator = src.attr_base_cfgs_.GetEnumerator();
    while (attrBaseEnumerator.MoveNext())
    {
      short key = 0;
      // A new ServantAttrCfg is made per entry and filled from the source value, so the source
      // object itself is never stored here.
      ServantAttrCfg servantAttrCfg = new ServantAttrCfg();
      KeyValuePair<short, ServantAttrCfg> current = attrBaseEnumerator.Current;
      key = current.Key;
      current = attrBaseEnumerator.Current;
      servantAttrCfg.Clone(current.Value);
      attr_base_cfgs_[key] = servantAttrCfg;
    }
    // Values are plain ints, so they are assigned directly without a per-entry object.
    level_up_expr_cfgs_.Reset(src.level_up_expr_cfgs_.Count);
    Map<int, int>.Enumerator levelUpExprEnumerator = src.level_up_expr_cfgs_.GetEnumerator();
    while (levelUpExprEnumerator.MoveNext())
    {
      int key = 0;
      KeyValuePair<int, int> current = levelUpExprEnumerator.Current;
      key = current.Key;
      current = levelUpExprEnumerator.Current;
      level_up_expr_cfgs_[key] = current.Value;
    }
    role_cfgs_.Reset(src.role_cfgs_.Count);
    Map<int, ServantRoleCfgData>.Enumerator roleEnumerator = src.role_cfgs_.GetEnumerator();
    while (roleEnumerator.MoveNext())
    {
      int key = 0;
      // Same per-entry pattern as the attribute map: a new object is made for each source value.
      ServantRoleCfgData servantRoleCfgData = new ServantRoleCfgData();
      KeyValuePair<int, ServantRoleCfgData> current = roleEnumerator.Current;
      key = current.Key;
      current = roleEnumerator.Current;
      servantRoleCfgData.Clone(current.Value);
      role_cfgs_[key] = servantRoleCfgData;
    }
    recruit_data_cfg_.Reset(src.recruit_data_cfg_.Count);
    Map<sbyte, ServantRecruitData>.Enumerator recruitEnumerator = src.recruit_data_cfg_.GetEnumerator();
    while (recruitEnumerator.MoveNext())
    {
      sbyte key = 0;
      ServantRecruitData servantRecruitData = new ServantRecruitData();
      KeyValuePair<sbyte, ServantRecruitData> current = recruitEnumerator.Current;
      key = current.Key;
      current = recruitEnumerator.Current;
      servantRecruitData.Clone(current.Value);
      recruit_data_cfg_[key] = servantRecruitData;
    }
    // Single struct member: the existing object on this instance is reused and filled from the
    // source's.
    servant_misc_cfg_.Clone(src.servant_misc_cfg_);
    servant_employ_lib_.Reset(src.servant_employ_lib_.Count);
    Map<sbyte, List<short>>.Enumerator employLibEnumerator = src.servant_employ_lib_.GetEnumerator();
    while (employLibEnumerator.MoveNext())
    {
      sbyte key = 0;
      // Each key gets its own new list, so later edits to either config's lists do not reach the
      // other.
      List<short> shortList = new List<short>();
      KeyValuePair<sbyte, List<short>> current = employLibEnumerator.Current;
      key = current.Key;
      shortList.Clear();
      current = employLibEnumerator.Current;
      // The copy loop below is bounded by Capacity. This relies on Capacity equalling the count
      // just assigned: a source list of 3 ids gives Capacity 3 and copies indexes 0, 1 and 2; an
      // empty source list copies nothing.
      shortList.Capacity = current.Value.Count;
      int index = 0;
      while (index < shortList.Capacity)
      {
        current = employLibEnumerator.Current;
        shortList.Add(current.Value[index]);
        checked { ++index; }
      }
      servant_employ_lib_[key] = shortList;
    }
    // Same per-key list copy as the employ library above, applied to the random library.
    servant_rand_employ_lib_.Reset(src.servant_rand_employ_lib_.Count);
    Map<sbyte, List<short>>.Enumerator randEmployLibEnumerator = src.servant_rand_employ_lib_.GetEnumerator();
    while (randEmployLibEnumerator.MoveNext())
    {
      sbyte key = 0;
      List<short> shortList = new List<short>();
      KeyValuePair<sbyte, List<short>> current = randEmployLibEnumerator.Current;
      key = current.Key;
      shortList.Clear();
      current = randEmployLibEnumerator.Current;
      shortList.Capacity = current.Value.Count;
      int index = 0;
      while (index < shortList.Capacity)
      {
        current = randEmployLibEnumerator.Current;
        shortList.Add(current.Value[index]);
        checked { ++index; }
      }
      servant_rand_employ_lib_[key] = shortList;
    }
    // The list is emptied, pre-sized to the source count, and filled in source order, so element
    // positions match src.
    servant_rune_cfg_.Clear();
    servant_rune_cfg_.Capacity = src.servant_rune_cfg_.Count;
    // Inside checked, an index overflow throws OverflowException instead of wrapping; the block
    // covers every remaining member.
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
      // Like the misc member, these two struct members copy into the objects this instance already
      // holds.
      servant_inheritance_.Clone(src.servant_inheritance_);
      servant_first_select_.Clone(src.servant_first_select_);
      // Same keyed copy with fresh ServantOfflineData objects per entry.
      servants_offline_.Reset(src.servants_offline_.Count);
      Map<short, ServantOfflineData>.Enumerator offlineEnumerator = src.servants_offline_.GetEnumerator();
      while (offlineEnumerator.MoveNext())
      {
        short key = 0;
        ServantOfflineData servantOfflineData = new ServantOfflineData();
        KeyValuePair<short, ServantOfflineData> current = offlineEnumerator.Current;
        key = current.Key;
        current = offlineEnumerator.Current;
        servantOfflineData.Clone(current.Value);
        servants_offline_[key] = servantOfflineData;
      }
      servant_grade_level_up_.Clone(src.servant_grade_level_up_);
      servant_seek_hero_cfg_.Clone(src.servant_seek_hero_cfg_);
      // The last member copied; a fresh ServantCovenantPool is made per key.
      servant_pool_.Reset(src.servant_pool_.Count);
      Map<short, ServantCovenantPool>.Enumerator poolEnumerator = src.servant_pool_.GetEnumerator();
      while (poolEnumerator.MoveNext())
      {
        short key = 0;
        ServantCovenantPool covenantPool = new ServantCovenantPool();
        KeyValuePair<short, ServantCovenantPool> current = poolEnumerator.Current;
        key = current.Key;
        current = poolEnumerator.Current;
        covenantPool.Clone(current.Value);
        servant_pool_[key] = covenantPool;
      }
    }
  }

  /// <summary>
  /// Reads one ServantCfg struct from iprot, consuming field headers until the Stop marker. A field
  /// with a known ID replaces the matching member when its wire type matches. A field with an
  /// unexpected type, or an ID not listed (for example 1, 3, 6 or 7), is passed to
  /// TProtocolUtil.Skip so the stream position stays aligned with the next header. Members whose
  /// IDs never appear keep their current contents, so reading into a reused instance leaves those
  /// members as they were.
  /// </summary>
  public virtual void Read(TProtocol iprot)
  {
    checked
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // A Stop-type header ends the struct. Any other header's ID and type decide which member
        // is filled.
        TField field = iprot.ReadFieldBegin();
        if (field.Type != TType.Stop)
        {
          switch (field.ID)
          {
            case 2:
              if (field.Type == TType.Map)
              {
                attr_base_cfgs_.Clear();
                // The header gives the entry count that bounds the loop. Each entry is a key
                // followed by a struct value, the same order Write produces.
                TMap map = iprot.ReadMapBegin();
                attr_base_cfgs_.Reset(map.Count);
                int entry = 0;
                while (entry < map.Count)
                {
                  ServantAttrCfg servantAttrCfg = new ServantAttrCfg();
                  // The key has to be read before the value's Read, because on the wire the value
                  // struct follows its key.
                  short key = iprot.ReadI16();
                  servantAttrCfg.Read(iprot);
                  attr_base_cfgs_[key] = servantAttrCfg;
                  ++entry;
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
                TMap map = iprot.ReadMapBegin();
                level_up_expr_cfgs_.Reset(map.Count);
                int entry = 0;
                while (entry < map.Count)
                {
                  // Key and value are both 32-bit ints, matching the I32/I32 header that Write
                  // emits for field 4.
                  int key = iprot.ReadI32();
                  int value = iprot.ReadI32();
                  level_up_expr_cfgs_[key] = value;
                  ++entry;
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
                TMap map = iprot.ReadMapBegin();
                role_cfgs_.Reset(map.Count);
                int entry = 0;
                while (entry < map.Count)
                {
                  ServantRoleCfgData roleCfgData = new ServantRoleCfgData();
                  int key = iprot.ReadI32();
                  roleCfgData.Read(iprot);
                  role_cfgs_[key] = roleCfgData;
                  ++entry;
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
                TMap map = iprot.ReadMapBegin();
                recruit_data_cfg_.Reset(map.Count);
                int entry = 0;
                while (entry < map.Count)
                {
                  ServantRecruitData servantRecruitData = new ServantRecruitData();
                  // The key is one signed byte, paired with WriteByte on the write side.
                  sbyte key = iprot.ReadByte();
                  servantRecruitData.Read(iprot);
                  recruit_data_cfg_[key] = servantRecruitData;
                  ++entry;
                }
                iprot.ReadMapEnd();
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 9:
              if (field.Type == TType.Struct)
              {
                // Struct members are read into the existing object rather than a new one, so that
                // object's own Read decides what happens to its previous contents.
                servant_misc_cfg_.Read(iprot);
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 10:
              if (field.Type == TType.Map)
              {
                servant_employ_lib_.Clear();
                TMap map = iprot.ReadMapBegin();
                servant_employ_lib_.Reset(map.Count);
                int entry = 0;
                while (entry < map.Count)
                {
                  // Each map value is a list header followed by tlist.Count 16-bit ids. A fresh
                  // list is built for each key, and ReadListEnd closes it before the next key is
                  // read.
                  List<short> shortList = new List<short>();
                  sbyte key = iprot.ReadByte();
                  shortList.Clear();
                  TList tlist = iprot.ReadListBegin();
                  // Capacity comes straight from the wire count. A negative count from a malformed
                  // stream makes the List setter throw ArgumentOutOfRangeException.
                  shortList.Capacity = tlist.Count;
                  int index = 0;
                  while (index < tlist.Count)
                  {
                    short id = iprot.ReadI16();
                    shortList.Add(id);
                    ++index;
                  }
                  iprot.ReadListEnd();
                  servant_employ_lib_[key] = shortList;
                  ++entry;
                }
                iprot.ReadMapEnd();
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 11:
              if (field.Type == TType.Map)
              {
                // Same nested-list decoding as field 10, stored in the random library.
                servant_rand_employ_lib_.Clear();
                TMap map = iprot.ReadMapBegin();
                servant_rand_employ_lib_.Reset(map.Count);
                int entry = 0;
                while (entry < map.Count)
                {
                  List<short> shortList = new List<short>();
                  sbyte key = iprot.ReadByte();
                  shortList.Clear();
                  TList tlist = iprot.ReadListBegin();
                  shortList.Capacity = tlist.Count;
                  int index = 0;
                  while (index < tlist.Count)
                  {
                    short id = iprot.ReadI16();
                    shortList.Add(id);
                    ++index;
                  }
                  iprot.ReadListEnd();
                  servant_rand_employ_lib_[key] = shortList;
                  ++entry;
                }
                iprot.ReadMapEnd();
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 12:
              if (field.Type == TType.List)
              {
                // The list is emptied and refilled in wire order, with one new element object per
                // list entry.
                servant_rune_cfg_.Clear();
                TList tlist = iprot.ReadListBegin();
                servant_rune_cfg_.Capacity = tlist.Count;
                int index = 0;
                while (index < tlist.Count)
                {
                  ServantRuneCfgData runeCfgData = new ServantRuneCfgData();
                  runeCfgData.Read(iprot);
                  servant_rune_cfg_.Add(runeCfgData);
                  ++index;
                }
                iprot.ReadListEnd();
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            case 13:
              if (field.Type == TType.List)
              {
                // Same list decoding as field 12, for the extra-detail elements.
                servant_extra_detail_.Clear();
                TList tlist = iprot.ReadListBegin();
                servant_extra_detail_.Capacity = tlist.Count;
                int index = 0;
                while (index < tlist.Count)
                {
                  ServantExtraDetail servantExtraDetail = new ServantExtraDetail();
                  servantExtraDetail.Read(iprot);
                  servant_extra_detail_.Add(servantExtraDetail);
                  ++index;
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
                // Keyed struct map decoded exactly like field 2.
                servants_offline_.Clear();
                TMap map = iprot.ReadMapBegin();
                servants_offline_.Reset(map.Count);
                int entry = 0;
                while (entry < map.Count)
                {
                  ServantOfflineData servantOfflineData = new ServantOfflineData();
                  short key = iprot.ReadI16();
                  servantOfflineData.Read(iprot);
                  servants_offline_[key] = servantOfflineData;
                  ++entry;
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
                // Keyed struct map decoded exactly like field 2, for field 19.
                servant_pool_.Clear();
                TMap map = iprot.ReadMapBegin();
                servant_pool_.Reset(map.Count);
                int entry = 0;
                while (entry < map.Count)
                {
                  ServantCovenantPool covenantPool = new ServantCovenantPool();
                  short key = iprot.ReadI16();
                  covenantPool.Read(iprot);
                  servant_pool_[key] = covenantPool;
                  ++entry;
                }
                iprot.ReadMapEnd();
                break;
              }
              TProtocolUtil.Skip(iprot, field.Type);
              break;
            // Unknown IDs are skipped as a whole, so fields this type does not define are dropped
            // and the read continues.
            default:
              TProtocolUtil.Skip(iprot, field.Type);
              break;
          }
          // Closes each handled or skipped field before the next header is read.
          iprot.ReadFieldEnd();
        }
        else
          break;
      }
      // Reached only after a Stop header breaks the loop.
      iprot.ReadStructEnd();
    }
  }

  /// <summary>
  /// Writes each non-null member as a Thrift field in ascending ID order, using the IDs and wire
  /// types Read expects, and ends with a Stop marker. An unmodified instance writes all fifteen
  /// fields. Each empty collection is still written as a header with count 0 followed by its end
  /// marker.
  /// </summary>
  public virtual void Write(TProtocol oprot)
  {
    TStruct struc = new TStruct("ServantCfg");
    oprot.WriteStructBegin(struc);
    // A single TField is reused: Name, Type and ID are overwritten before every WriteFieldBegin.
    TField field = new TField();
    Map<short, ServantAttrCfg>.Enumerator attrBaseEnumerator;
    if (attr_base_cfgs_ != null)
    {
      field.Name = "attr_base_cfgs_";
      field.Type = TType.Map;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      checked
      {
        // The header count must equal the number of entries the loop writes, because the reader
        // loops exactly that many times.
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, attr_base_cfgs_.Count));
        attrBaseEnumerator = attr_base_cfgs_.GetEnumerator();
        while (attrBaseEnumerator.MoveNext())
        {
          // For each entry the key comes before the value, the order Read consumes them in.
          oprot.WriteI16(attrBaseEnumerator.Current.Key);
          attrBaseEnumerator.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
    }
    Map<int, int>.Enumerator levelUpExprEnumerator;
    if (level_up_expr_cfgs_ != null)
    {
      field.Name = "level_up_expr_cfgs_";
      field.Type = TType.Map;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      checked
      {
        // Both sides are I32, so no nested Write call is involved.
        oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, level_up_expr_cfgs_.Count));
        levelUpExprEnumerator = level_up_expr_cfgs_.GetEnumerator();
        while (levelUpExprEnumerator.MoveNext())
        {
          oprot.WriteI32(levelUpExprEnumerator.Current.Key);
          oprot.WriteI32(levelUpExprEnumerator.Current.Value);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
    }
    Map<int, ServantRoleCfgData>.Enumerator roleEnumerator;
    if (role_cfgs_ != null)
    {
      field.Name = "role_cfgs_";
      field.Type = TType.Map;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      checked
      {
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, role_cfgs_.Count));
        roleEnumerator = role_cfgs_.GetEnumerator();
        while (roleEnumerator.MoveNext())
        {
          oprot.WriteI32(roleEnumerator.Current.Key);
          roleEnumerator.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
    }
    Map<sbyte, ServantRecruitData>.Enumerator recruitEnumerator;
    if (recruit_data_cfg_ != null)
    {
      field.Name = "recruit_data_cfg_";
      field.Type = TType.Map;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      checked
      {
        // Byte-typed keys carry the sbyte; Read takes them back with ReadByte.
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, recruit_data_cfg_.Count));
        recruitEnumerator = recruit_data_cfg_.GetEnumerator();
        while (recruitEnumerator.MoveNext())
        {
          oprot.WriteByte(recruitEnumerator.Current.Key);
          recruitEnumerator.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
    }
    if (servant_misc_cfg_ != null)
    {
      field.Name = "servant_misc_cfg_";
      field.Type = TType.Struct;
      field.ID = 9;
      oprot.WriteFieldBegin(field);
      // The nested struct writes its own fields and stop marker between this field's begin and
      // end.
      servant_misc_cfg_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    Map<sbyte, List<short>>.Enumerator employLibEnumerator;
    if (servant_employ_lib_ != null)
    {
      field.Name = "servant_employ_lib_";
      field.Type = TType.Map;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      checked
      {
        // The value type is List. Each entry writes its key byte, then a nested list header with
        // that list's own count, its ids, and a list end.
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.List, servant_employ_lib_.Count));
        employLibEnumerator = servant_employ_lib_.GetEnumerator();
        while (employLibEnumerator.MoveNext())
        {
          oprot.WriteByte(employLibEnumerator.Current.Key);
          oprot.WriteListBegin(new TList(TType.I16, employLibEnumerator.Current.Value.Count));
          int index = 0;
          while (index < employLibEnumerator.Current.Value.Count)
          {
            oprot.WriteI16(employLibEnumerator.Current.Value[index]);
            ++index;
          }
          oprot.WriteListEnd();
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
    }
    Map<sbyte, List<short>>.Enumerator randEmployLibEnumerator;
    if (servant_rand_employ_lib_ != null)
    {
      field.Name = "servant_rand_employ_lib_";
      field.Type = TType.Map;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      checked
      {
        // Same nested-list encoding as field 10.
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.List, servant_rand_employ_lib_.Count));
        randEmployLibEnumerator = servant_rand_employ_lib_.GetEnumerator();
        while (randEmployLibEnumerator.MoveNext())
        {
          oprot.WriteByte(randEmployLibEnumerator.Current.Key);
          oprot.WriteListBegin(new TList(TType.I16, randEmployLibEnumerator.Current.Value.Count));
          int index = 0;
          while (index < randEmployLibEnumerator.Current.Value.Count)
          {
            oprot.WriteI16(randEmployLibEnumerator.Current.Value[index]);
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
      field.Name = "servant_rune_cfg_";
      field.Type = TType.List;
      field.ID = 12;
      oprot.WriteFieldBegin(field);
      checked
      {
        // The element count goes in the header, then each element writes itself in list order.
        oprot.WriteListBegin(new TList(TType.Struct, servant_rune_cfg_.Count));
        for (int index = 0; index < servant_rune_cfg_.Count; ++index)
          servant_rune_cfg_[index].Write(oprot);
        oprot.WriteListEnd();
        oprot.WriteFieldEnd();
      }
    }
    if (servant_extra_detail_ != null)
    {
      field.Name = "servant_extra_detail_";
      field.Type = TType.List;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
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
      field.Name = "servant_inheritance_";
      field.Type = TType.Struct;
      field.ID = 14;
      oprot.WriteFieldBegin(field);
      servant_inheritance_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (servant_first_select_ != null)
    {
      field.Name = "servant_first_select_";
      field.Type = TType.Struct;
      field.ID = 15;
      oprot.WriteFieldBegin(field);
      servant_first_select_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    Map<short, ServantOfflineData>.Enumerator offlineEnumerator;
    if (servants_offline_ != null)
    {
      field.Name = "servants_offline_";
      field.Type = TType.Map;
      field.ID = 16;
      oprot.WriteFieldBegin(field);
      checked
      {
        // Encoded like field 2: I16 key, then struct value.
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, servants_offline_.Count));
        offlineEnumerator = servants_offline_.GetEnumerator();
        while (offlineEnumerator.MoveNext())
        {
          oprot.WriteI16(offlineEnumerator.Current.Key);
          offlineEnumerator.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
    }
    if (servant_grade_level_up_ != null)
    {
      field.Name = "servant_grade_level_up_";
      field.Type = TType.Struct;
      field.ID = 17;
      oprot.WriteFieldBegin(field);
      servant_grade_level_up_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (servant_seek_hero_cfg_ != null)
    {
      field.Name = "servant_seek_hero_cfg_";
      field.Type = TType.Struct;
      field.ID = 18;
      oprot.WriteFieldBegin(field);
      servant_seek_hero_cfg_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    Map<short, ServantCovenantPool>.Enumerator poolEnumerator;
    if (servant_pool_ != null)
    {
      field.Name = "servant_pool_";
      field.Type = TType.Map;
      field.ID = 19;
      oprot.WriteFieldBegin(field);
      checked
      {
        // Encoded like field 2, for the pool map.
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, servant_pool_.Count));
        poolEnumerator = servant_pool_.GetEnumerator();
        while (poolEnumerator.MoveNext())
        {
          oprot.WriteI16(poolEnumerator.Current.Key);
          poolEnumerator.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
        oprot.WriteFieldEnd();
      }
    }
    // The Stop field is what ends the reader's loop; without it a reader would treat whatever
    // follows in the stream as more fields of this struct.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Builds one line with every member in declaration order as name: value pairs separated by
  /// commas. Struct members print their own ToString, or &lt;null&gt; when null. Collection members
  /// go through StringBuilder.Append(object), which uses the collection's own ToString and appends
  /// nothing for null; for List&lt;T&gt; that output is the type name, not the elements.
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
