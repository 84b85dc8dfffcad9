/*
 * Holds one AI configuration entry and converts it to and from Thrift. It has an id and a name,
 * string-keyed AiState records, int-keyed AiPolicyItem and AiPolicy records, and several int-,
 * short- and enum-valued maps. Read walks fields until a Stop marker and fills each member whose
 * ID and wire type both match. Write emits the same IDs in ascending order, and Clone builds an
 * independent copy, deep-copying struct values through their own Clone. Field IDs fall in three
 * groups, 1 to 5, 20 to 22 and 100 to 102, and any other ID read from a stream is skipped.
 */
using System;
using System.Text;
using CoreSystem.Basis;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;


public class AiCfgData : TBase
{
  public int id_ = 0;
  public string name_ = "";
  /// <summary>
  /// Keyed by string, and each value is a full AiState struct read and written through AiState's
  /// own methods.
  /// </summary>
  public CoreSystem.Basis.Map<string, AiState> ai_states_ = new CoreSystem.Basis.Map<string, AiState>(0);
  /// <summary>
  /// all_policy_item_idxes_ and all_policy_idxes_ are both I32-keyed maps of structs, and they are
  /// cloned, read and written in the same way as ai_states_.
  /// </summary>
  public CoreSystem.Basis.Map<int, AiPolicyItem> all_policy_item_idxes_ = new CoreSystem.Basis.Map<int, AiPolicyItem>(0);
  public CoreSystem.Basis.Map<int, AiPolicy> all_policy_idxes_ = new CoreSystem.Basis.Map<int, AiPolicy>(0);
  /// <summary>
  /// Values are EffectType enums, sent on the wire as I32 and cast back to EffectType on read.
  /// </summary>
  public CoreSystem.Basis.Map<string, EffectType> effect_cache_info_ = new CoreSystem.Basis.Map<string, EffectType>(0);
  public CoreSystem.Basis.Map<int, int> classfied_effects_ = new CoreSystem.Basis.Map<int, int>(0);
  public CoreSystem.Basis.Map<int, int> target_classfied_effects_ = new CoreSystem.Basis.Map<int, int>(0);
  /// <summary>
  /// Both key and value are short and travel as I16, so entries are limited to the range -32768 to
  /// 32767.
  /// </summary>
  public CoreSystem.Basis.Map<short, short> used_buffs_ = new CoreSystem.Basis.Map<short, short>(0);
  public CoreSystem.Basis.Map<short, short> used_skills_upon_res_id_ = new CoreSystem.Basis.Map<short, short>(0);
  /// <summary>
  /// Unlike the other int-keyed maps, this one has short values, so keys travel as I32 and values
  /// as I16.
  /// </summary>
  public CoreSystem.Basis.Map<int, short> used_skills_ = new CoreSystem.Basis.Map<int, short>(0);

  public AiCfgData() {
  }

  public AiCfgData(AiCfgData src) {
    Clone(src);
  }

  /// <summary>
  /// Copies src into this instance member by member: scalars by assignment and strings through
  /// string.Copy. Each map is sized with Reset to the source's count and then filled with every
  /// source entry. Struct values become new objects cloned from the source's, so later edits to
  /// src's AiState, AiPolicyItem or AiPolicy values do not reach this copy.
  /// </summary>
  public void Clone(AiCfgData src) {
    id_ = src.id_;
    // src.name_ must not be null, since string.Copy throws ArgumentNullException on null.
    name_ = string.Copy(src.name_);
    ai_states_.Reset(src.ai_states_.Count);
    CoreSystem.Basis.Map<System.String, AiState>.Enumerator _iter329 = src.ai_states_.GetEnumerator();
    while (_iter329.MoveNext())
    {
      string _key331 = "";
      // A fresh AiState for each entry keeps the two instances from sharing state, and
      // AiState.Clone fills it from the source value.
      AiState _val332 = new AiState();
      _key331 = string.Copy(_iter329.Current.Key);
      _val332.Clone(_iter329.Current.Value);
      this.ai_states_[_key331] = _val332;
    }
    all_policy_item_idxes_.Reset(src.all_policy_item_idxes_.Count);
    CoreSystem.Basis.Map<System.Int32, AiPolicyItem>.Enumerator _iter333 = src.all_policy_item_idxes_.GetEnumerator();
    while (_iter333.MoveNext())
    {
      int _key335 = 0;
      AiPolicyItem _val336 = new AiPolicyItem();
      _key335 = _iter333.Current.Key;
      _val336.Clone(_iter333.Current.Value);
      this.all_policy_item_idxes_[_key335] = _val336;
    }
    all_policy_idxes_.Reset(src.all_policy_idxes_.Count);
    CoreSystem.Basis.Map<System.Int32, AiPolicy>.Enumerator _iter337 = src.all_policy_idxes_.GetEnumerator();
    while (_iter337.MoveNext())
    {
      int _key339 = 0;
      AiPolicy _val340 = new AiPolicy();
      _key339 = _iter337.Current.Key;
      _val340.Clone(_iter337.Current.Value);
      this.all_policy_idxes_[_key339] = _val340;
    }
    // Enum values need no Clone call and are copied by value. The int and short values of the maps
    // that follow are copied the same way.
    effect_cache_info_.Reset(src.effect_cache_info_.Count);
    CoreSystem.Basis.Map<System.String, EffectType>.Enumerator _iter341 = src.effect_cache_info_.GetEnumerator();
    while (_iter341.MoveNext())
    {
      string _key343 = "";
      _key343 = string.Copy(_iter341.Current.Key);
      EffectType _val344 = EffectType.NORMAL;
      _val344 = _iter341.Current.Value;
      this.effect_cache_info_[_key343] = ((EffectType)_val344);
    }
    classfied_effects_.Reset(src.classfied_effects_.Count);
    CoreSystem.Basis.Map<System.Int32, System.Int32>.Enumerator _iter345 = src.classfied_effects_.GetEnumerator();
    while (_iter345.MoveNext())
    {
      int _key347 = 0;
      int _val348 = 0;
      _key347 = _iter345.Current.Key;
      _val348 = _iter345.Current.Value;
      this.classfied_effects_[_key347] = _val348;
    }
    target_classfied_effects_.Reset(src.target_classfied_effects_.Count);
    CoreSystem.Basis.Map<System.Int32, System.Int32>.Enumerator _iter349 = src.target_classfied_effects_.GetEnumerator();
    while (_iter349.MoveNext())
    {
      int _key351 = 0;
      int _val352 = 0;
      _key351 = _iter349.Current.Key;
      _val352 = _iter349.Current.Value;
      this.target_classfied_effects_[_key351] = _val352;
    }
    // Short keys and values are copied unchanged, keeping the same 16-bit width they have on the
    // wire.
    used_buffs_.Reset(src.used_buffs_.Count);
    CoreSystem.Basis.Map<System.Int16, System.Int16>.Enumerator _iter353 = src.used_buffs_.GetEnumerator();
    while (_iter353.MoveNext())
    {
      short _key355 = 0;
      short _val356 = 0;
      _key355 = _iter353.Current.Key;
      _val356 = _iter353.Current.Value;
      this.used_buffs_[_key355] = _val356;
    }
    used_skills_upon_res_id_.Reset(src.used_skills_upon_res_id_.Count);
    CoreSystem.Basis.Map<System.Int16, System.Int16>.Enumerator _iter357 = src.used_skills_upon_res_id_.GetEnumerator();
    while (_iter357.MoveNext())
    {
      short _key359 = 0;
      short _val360 = 0;
      _key359 = _iter357.Current.Key;
      _val360 = _iter357.Current.Value;
      this.used_skills_upon_res_id_[_key359] = _val360;
    }
    used_skills_.Reset(src.used_skills_.Count);
    CoreSystem.Basis.Map<System.Int32, System.Int16>.Enumerator _iter361 = src.used_skills_.GetEnumerator();
    while (_iter361.MoveNext())
    {
      int _key363 = 0;
      short _val364 = 0;
      _key363 = _iter361.Current.Key;
      _val364 = _iter361.Current.Value;
      this.used_skills_[_key363] = _val364;
    }
  }

  /// <summary>
  /// Loops until a Stop field arrives. Each known ID is accepted only with its declared wire type,
  /// and a mismatched type or an unknown ID is passed to TProtocolUtil.Skip. Any member whose field
  /// is absent keeps its current value, so reading into an already used instance can leave old and
  /// new data mixed.
  /// </summary>
  public virtual void Read (TProtocol iprot)
  {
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
          if (field.Type == TType.I32) {
            id_ = iprot.ReadI32();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            name_ = iprot.ReadString();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Map) {
            {
              // Each map is cleared before its field is read, so a present map field replaces the
              // old contents entirely. Reset is then given the element count from the map header
              // before any entries are read.
              ai_states_.Clear();
              TMap _map365 = iprot.ReadMapBegin();
              ai_states_.Reset(_map365.Count);
              // Runs exactly the header's count of times, reading a string key and then a nested
              // AiState struct, in the order Write emits them.
              for( int _i366 = 0; _i366 < _map365.Count; ++_i366)
              {
                string _key367 = "";
                AiState _val368 = new AiState();
                _key367 = iprot.ReadString();
                _val368 = new AiState();
                _val368.Read(iprot);
                ai_states_[_key367] = _val368;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.Map) {
            {
              // Read like ai_states_, except that keys are I32. Each value is a new AiPolicyItem
              // filled by its own Read, which consumes the nested struct up to its Stop marker.
              all_policy_item_idxes_.Clear();
              TMap _map369 = iprot.ReadMapBegin();
              all_policy_item_idxes_.Reset(_map369.Count);
              for( int _i370 = 0; _i370 < _map369.Count; ++_i370)
              {
                int _key371 = 0;
                AiPolicyItem _val372 = new AiPolicyItem();
                _key371 = iprot.ReadI32();
                _val372 = new AiPolicyItem();
                _val372.Read(iprot);
                all_policy_item_idxes_[_key371] = _val372;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.Map) {
            {
              all_policy_idxes_.Clear();
              TMap _map373 = iprot.ReadMapBegin();
              all_policy_idxes_.Reset(_map373.Count);
              for( int _i374 = 0; _i374 < _map373.Count; ++_i374)
              {
                int _key375 = 0;
                AiPolicy _val376 = new AiPolicy();
                _key375 = iprot.ReadI32();
                _val376 = new AiPolicy();
                _val376.Read(iprot);
                all_policy_idxes_[_key375] = _val376;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // IDs jump from 5 to 20 here, and later from 22 to 100. The IDs in between are not
        // assigned in this struct and would fall through to the default skip.
        case 20:
          if (field.Type == TType.Map) {
            {
              effect_cache_info_.Clear();
              TMap _map377 = iprot.ReadMapBegin();
              effect_cache_info_.Reset(_map377.Count);
              for( int _i378 = 0; _i378 < _map377.Count; ++_i378)
              {
                string _key379 = "";
                EffectType _val380 = EffectType.NORMAL;
                _key379 = iprot.ReadString();
                // The I32 is cast without a range check. A number with no named EffectType member,
                // say 9, is kept as (EffectType)9 and written back as 9.
                _val380 = (EffectType)iprot.ReadI32();
                effect_cache_info_[_key379] = _val380;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 21:
          if (field.Type == TType.Map) {
            {
              // Worked example for field 21: a header with count 2, followed by the I32 pairs 5,1
              // and 7,3, leaves classfied_effects_ mapping 5 to 1 and 7 to 3.
              classfied_effects_.Clear();
              TMap _map381 = iprot.ReadMapBegin();
              classfied_effects_.Reset(_map381.Count);
              for( int _i382 = 0; _i382 < _map381.Count; ++_i382)
              {
                int _key383 = 0;
                int _val384 = 0;
                _key383 = iprot.ReadI32();
                _val384 = iprot.ReadI32();
                classfied_effects_[_key383] = _val384;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 22:
          if (field.Type == TType.Map) {
            {
              target_classfied_effects_.Clear();
              TMap _map385 = iprot.ReadMapBegin();
              target_classfied_effects_.Reset(_map385.Count);
              for( int _i386 = 0; _i386 < _map385.Count; ++_i386)
              {
                int _key387 = 0;
                int _val388 = 0;
                _key387 = iprot.ReadI32();
                _val388 = iprot.ReadI32();
                target_classfied_effects_[_key387] = _val388;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 100:
          if (field.Type == TType.Map) {
            {
              // The key and value types recorded in the map header are not checked here, and
              // entries are always read as I16 pairs.
              used_buffs_.Clear();
              TMap _map389 = iprot.ReadMapBegin();
              used_buffs_.Reset(_map389.Count);
              for( int _i390 = 0; _i390 < _map389.Count; ++_i390)
              {
                short _key391 = 0;
                short _val392 = 0;
                _key391 = iprot.ReadI16();
                _val392 = iprot.ReadI16();
                used_buffs_[_key391] = _val392;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 101:
          if (field.Type == TType.Map) {
            {
              used_skills_upon_res_id_.Clear();
              TMap _map393 = iprot.ReadMapBegin();
              used_skills_upon_res_id_.Reset(_map393.Count);
              for( int _i394 = 0; _i394 < _map393.Count; ++_i394)
              {
                short _key395 = 0;
                short _val396 = 0;
                _key395 = iprot.ReadI16();
                _val396 = iprot.ReadI16();
                used_skills_upon_res_id_[_key395] = _val396;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 102:
          if (field.Type == TType.Map) {
            {
              // Keys are read as I32 and values as I16, matching the mixed header that Write
              // produces for field 102.
              used_skills_.Clear();
              TMap _map397 = iprot.ReadMapBegin();
              used_skills_.Reset(_map397.Count);
              for( int _i398 = 0; _i398 < _map397.Count; ++_i398)
              {
                int _key399 = 0;
                short _val400 = 0;
                _key399 = iprot.ReadI32();
                _val400 = iprot.ReadI16();
                used_skills_[_key399] = _val400;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown IDs are skipped whole, together with any nested content, so the rest of the
        // struct still parses.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// Emits fields in ascending ID order, the same IDs Read accepts. id_ is always written, and each
  /// reference member is written only when it is non-null. Every map writes a header and then
  /// streams its entries straight from its enumerator.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("AiCfgData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "id_";
    field.Type = TType.I32;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(id_);
    oprot.WriteFieldEnd();
    // A null name_ drops field 2 from the output, and a reader then keeps whatever name_ it
    // already had.
    if (name_ != null) {
      field.Name = "name_";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(name_);
      oprot.WriteFieldEnd();
    }
    if (ai_states_ != null) {
      field.Name = "ai_states_";
      field.Type = TType.Map;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      {
        // The header carries key type, value type and Count, and Read loops on that Count. The
        // enumeration below must therefore yield exactly Count pairs.
        oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, ai_states_.Count));
        CoreSystem.Basis.Map<System.String, AiState>.Enumerator _iter401 = ai_states_.GetEnumerator();
        while (_iter401.MoveNext())
        {
          oprot.WriteString(_iter401.Current.Key);
          _iter401.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (all_policy_item_idxes_ != null) {
      field.Name = "all_policy_item_idxes_";
      field.Type = TType.Map;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, all_policy_item_idxes_.Count));
        CoreSystem.Basis.Map<System.Int32, AiPolicyItem>.Enumerator _iter402 = all_policy_item_idxes_.GetEnumerator();
        while (_iter402.MoveNext())
        {
          oprot.WriteI32(_iter402.Current.Key);
          _iter402.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (all_policy_idxes_ != null) {
      field.Name = "all_policy_idxes_";
      field.Type = TType.Map;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, all_policy_idxes_.Count));
        CoreSystem.Basis.Map<System.Int32, AiPolicy>.Enumerator _iter403 = all_policy_idxes_.GetEnumerator();
        while (_iter403.MoveNext())
        {
          oprot.WriteI32(_iter403.Current.Key);
          _iter403.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (effect_cache_info_ != null) {
      field.Name = "effect_cache_info_";
      field.Type = TType.Map;
      field.ID = 20;
      oprot.WriteFieldBegin(field);
      {
        // Each EffectType is converted to its int value for the I32 slot, the inverse of the cast
        // in Read.
        oprot.WriteMapBegin(new TMap(TType.String, TType.I32, effect_cache_info_.Count));
        CoreSystem.Basis.Map<System.String, EffectType>.Enumerator _iter404 = effect_cache_info_.GetEnumerator();
        while (_iter404.MoveNext())
        {
          oprot.WriteString(_iter404.Current.Key);
          oprot.WriteI32((int)_iter404.Current.Value);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (classfied_effects_ != null) {
      field.Name = "classfied_effects_";
      field.Type = TType.Map;
      field.ID = 21;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, classfied_effects_.Count));
        CoreSystem.Basis.Map<System.Int32, System.Int32>.Enumerator _iter405 = classfied_effects_.GetEnumerator();
        while (_iter405.MoveNext())
        {
          oprot.WriteI32(_iter405.Current.Key);
          oprot.WriteI32(_iter405.Current.Value);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (target_classfied_effects_ != null) {
      field.Name = "target_classfied_effects_";
      field.Type = TType.Map;
      field.ID = 22;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, target_classfied_effects_.Count));
        CoreSystem.Basis.Map<System.Int32, System.Int32>.Enumerator _iter406 = target_classfied_effects_.GetEnumerator();
        while (_iter406.MoveNext())
        {
          oprot.WriteI32(_iter406.Current.Key);
          oprot.WriteI32(_iter406.Current.Value);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (used_buffs_ != null) {
      field.Name = "used_buffs_";
      field.Type = TType.Map;
      field.ID = 100;
      oprot.WriteFieldBegin(field);
      {
        // Worked example for field 100: if used_buffs_ holds one entry, 3 mapped to 1, the output
        // is an I16/I16 header with count 1, followed by I16 3 and I16 1.
        oprot.WriteMapBegin(new TMap(TType.I16, TType.I16, used_buffs_.Count));
        CoreSystem.Basis.Map<System.Int16, System.Int16>.Enumerator _iter407 = used_buffs_.GetEnumerator();
        while (_iter407.MoveNext())
        {
          oprot.WriteI16(_iter407.Current.Key);
          oprot.WriteI16(_iter407.Current.Value);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (used_skills_upon_res_id_ != null) {
      field.Name = "used_skills_upon_res_id_";
      field.Type = TType.Map;
      field.ID = 101;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I16, TType.I16, used_skills_upon_res_id_.Count));
        CoreSystem.Basis.Map<System.Int16, System.Int16>.Enumerator _iter408 = used_skills_upon_res_id_.GetEnumerator();
        while (_iter408.MoveNext())
        {
          oprot.WriteI16(_iter408.Current.Key);
          oprot.WriteI16(_iter408.Current.Value);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (used_skills_ != null) {
      field.Name = "used_skills_";
      field.Type = TType.Map;
      field.ID = 102;
      oprot.WriteFieldBegin(field);
      {
        // Keys are written as I32 and values as I16, which is the layout Read expects for field
        // 102.
        oprot.WriteMapBegin(new TMap(TType.I32, TType.I16, used_skills_.Count));
        CoreSystem.Basis.Map<System.Int32, System.Int16>.Enumerator _iter409 = used_skills_.GetEnumerator();
        while (_iter409.MoveNext())
        {
          oprot.WriteI32(_iter409.Current.Key);
          oprot.WriteI16(_iter409.Current.Value);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    // The Stop marker ends the struct, and Read's loop breaks when it sees it.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Scalars and strings are printed directly, while each map is appended through its own ToString,
  /// whose format is set by Map.
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("AiCfgData(");
    __sb.Append("id_: ");
    __sb.Append(id_);
    __sb.Append(",name_: ");
    __sb.Append(name_);
    __sb.Append(",ai_states_: ");
    __sb.Append(ai_states_);
    __sb.Append(",all_policy_item_idxes_: ");
    __sb.Append(all_policy_item_idxes_);
    __sb.Append(",all_policy_idxes_: ");
    __sb.Append(all_policy_idxes_);
    __sb.Append(",effect_cache_info_: ");
    __sb.Append(effect_cache_info_);
    __sb.Append(",classfied_effects_: ");
    __sb.Append(classfied_effects_);
    __sb.Append(",target_classfied_effects_: ");
    __sb.Append(target_classfied_effects_);
    __sb.Append(",used_buffs_: ");
    __sb.Append(used_buffs_);
    __sb.Append(",used_skills_upon_res_id_: ");
    __sb.Append(used_skills_upon_res_id_);
    __sb.Append(",used_skills_: ");
    __sb.Append(used_skills_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
