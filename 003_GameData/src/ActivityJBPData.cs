/*
 * Extends the activity record with a pool id, a reward currency type, a scene list and three keyed
 * tables, and copies or serializes all of it. Write handles the base fields first as a complete
 * struct of their own, then this class's fields as a second struct, so the wire holds two
 * back-to-back structs. Read consumes them in the same order, so the two methods must be kept in
 * step. Clone builds fresh objects for the scene entries and for each JBPParams value instead of
 * pointing at the source's.
 */
using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

/// <summary>
/// 经验池系统
/// </summary>
public class ActivityJBPData : ACTVBase
{

  /// <summary>
  /// 经验池编号
  /// </summary>
  public short jbp_class_id = 0;
  /// <summary>
  /// 收益货币类型
  /// </summary>
  public short reward_money_type_ = 0;
  /// <summary>
  /// 场景列表
  /// </summary>
  public JBPSceneList scene_list = new JBPSceneList();
  /// <summary>
  /// 经验池系统收益
  /// </summary>

  public CoreSystem.Basis.Map<short, short> reward = new CoreSystem.Basis.Map<short, short>(0);
  /// <summary>
  /// 签到对应经验收益倍率
  /// </summary>

  public CoreSystem.Basis.Map<short, short> sign_in_reward = new CoreSystem.Basis.Map<short, short>(0);
  /// <summary>
  /// 等级对应经验倍率
  /// </summary>

  public CoreSystem.Basis.Map<short, JBPParams> level_rate_ = new CoreSystem.Basis.Map<short, JBPParams>(0);

  public ActivityJBPData()
  {
  }

  /// <summary>
  /// The parameterless base constructor and the field initializers run first, so Clone finds the
  /// scene list and maps already created and only has to fill them.
  /// </summary>
  public ActivityJBPData(ActivityJBPData src)
  {
    Clone(src);
  }

  public void Clone(ActivityJBPData src)
  {
    // Copies type_ and reward_list through the base overload; without this call a clone would keep
    // its own defaults for those two fields.
    base.Clone(src);
    this.jbp_class_id = src.jbp_class_id;
    this.reward_money_type_ = src.reward_money_type_;
    scene_list.Clone(src.scene_list);
    // Each map is reset with the source's count and then refilled by assigning every source key
    // and value through the indexer.
    reward.Reset(src.reward.Count);
    {
      CoreSystem.Basis.Map<short, short>.Enumerator __enum = src.reward.GetEnumerator();
      short _k697 = 0;
      short _v698 = 0;;
      while (__enum.MoveNext()) 
      {
        _k697 = 0;
        _v698 = 0;
        _k697 = __enum.Current.Key;
        _v698 = __enum.Current.Value;
        reward[_k697] = _v698;
      }
    }
    sign_in_reward.Reset(src.sign_in_reward.Count);
    {
      CoreSystem.Basis.Map<short, short>.Enumerator __enum = src.sign_in_reward.GetEnumerator();
      short _k699 = 0;
      short _v700 = 0;;
      while (__enum.MoveNext()) 
      {
        _k699 = 0;
        _v700 = 0;
        _k699 = __enum.Current.Key;
        _v700 = __enum.Current.Value;
        sign_in_reward[_k699] = _v700;
      }
    }
    level_rate_.Reset(src.level_rate_.Count);
    {
      CoreSystem.Basis.Map<short, JBPParams>.Enumerator __enum = src.level_rate_.GetEnumerator();
      short _k701 = 0;
      JBPParams _v702 = new JBPParams();;
      while (__enum.MoveNext()) 
      {
        _k701 = 0;
        // A new JBPParams is made on every pass, so editing a clone's rates does not alter the
        // source. Reusing one object would make every key point to the same instance, holding the
        // last values copied.
        _v702 = new JBPParams();
        _k701 = __enum.Current.Key;
        _v702.Clone(__enum.Current.Value);
        level_rate_[_k701] = _v702;
      }
    }
  }

  public override void Read (TProtocol iprot)
  {
    // The base struct is read in full, including its stop marker, before this struct begins. This
    // mirrors Write, which emits the base struct first.
    base.Read(iprot);
    iprot.ReadStructBegin();
    while (true)
    {
      TField field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) { 
        break;
      }
      switch (field.ID)
      {
        // Field IDs 5, 6, 10, 30, 40 and 41 belong to this struct. Any other ID, including the
        // base's 1 and 3, is skipped in this loop.
        case 5:
          if (field.Type == TType.I16) {
            jbp_class_id = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.I16) {
            reward_money_type_ = iprot.ReadI16();
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 10:
          if (field.Type == TType.Struct) {
            scene_list.Read(iprot);
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 30:
          if (field.Type == TType.Map) {
            {
              // Each map is cleared only when its field is present and then reset with the wire
              // count. Each pair that follows is two I16 values, key first.
              reward.Clear();
              TMap _map703 = iprot.ReadMapBegin();
              reward.Reset(_map703.Count);
              for(int _i704 = 0; _i704 < _map703.Count; ++_i704)
              {
                short _key705 = 0;
                short _val706 = 0;
                _key705 = iprot.ReadI16();
                _val706 = iprot.ReadI16();
                reward[_key705] = _val706;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 40:
          if (field.Type == TType.Map) {
            {
              sign_in_reward.Clear();
              TMap _map707 = iprot.ReadMapBegin();
              sign_in_reward.Reset(_map707.Count);
              for(int _i708 = 0; _i708 < _map707.Count; ++_i708)
              {
                short _key709 = 0;
                short _val710 = 0;
                _key709 = iprot.ReadI16();
                _val710 = iprot.ReadI16();
                sign_in_reward[_key709] = _val710;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 41:
          if (field.Type == TType.Map) {
            {
              level_rate_.Clear();
              TMap _map711 = iprot.ReadMapBegin();
              level_rate_.Reset(_map711.Count);
              for(int _i712 = 0; _i712 < _map711.Count; ++_i712)
              {
                short _key713 = 0;
                // Each value is read into a new JBPParams, which consumes a whole nested struct up
                // to its stop marker before the next key is read.
                JBPParams _val714 = new JBPParams();
                _key713 = iprot.ReadI16();
                _val714.Read(iprot);
                level_rate_[_key713] = _val714;
              }
              iprot.ReadMapEnd();
            }
          } else { 
            TProtocolUtil.Skip(iprot, field.Type);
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
    // The base struct, with its own stop marker, is written completely before this struct's
    // header, matching the order Read expects.
    base.Write(oprot);
    TStruct struc = new TStruct("ActivityJBPData");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "jbp_class_id";
    field.Type = TType.I16;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(jbp_class_id);
    oprot.WriteFieldEnd();
    field.Name = "reward_money_type_";
    field.Type = TType.I16;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(reward_money_type_);
    oprot.WriteFieldEnd();
    // Only the reference fields are guarded by null checks; the two shorts above are always
    // written.
    if (scene_list != null) {
      field.Name = "scene_list";
      field.Type = TType.Struct;
      field.ID = 10;
      oprot.WriteFieldBegin(field);
      scene_list.Write(oprot);
      oprot.WriteFieldEnd();
    }
    if (reward != null) {
      field.Name = "reward";
      field.Type = TType.Map;
      field.ID = 30;
      oprot.WriteFieldBegin(field);
      {
        // The header declares the key type, the value type and the entry count. For example, a map
        // {1:100, 2:150} writes I16, I16, 2 and then the pairs 1,100 and 2,150 in the order the
        // enumerator yields them.
        oprot.WriteMapBegin(new TMap(TType.I16, TType.I16, reward.Count));
        {
          CoreSystem.Basis.Map<short, short>.Enumerator __enum = reward.GetEnumerator();
          while (__enum.MoveNext()) 
          {
            oprot.WriteI16(__enum.Current.Key);
            oprot.WriteI16(__enum.Current.Value);
          }
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (sign_in_reward != null) {
      field.Name = "sign_in_reward";
      field.Type = TType.Map;
      field.ID = 40;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I16, TType.I16, sign_in_reward.Count));
        {
          CoreSystem.Basis.Map<short, short>.Enumerator __enum = sign_in_reward.GetEnumerator();
          while (__enum.MoveNext()) 
          {
            oprot.WriteI16(__enum.Current.Key);
            oprot.WriteI16(__enum.Current.Value);
          }
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (level_rate_ != null) {
      field.Name = "level_rate_";
      field.Type = TType.Map;
      field.ID = 41;
      oprot.WriteFieldBegin(field);
      {
        // Values are declared as Struct, so each entry is a key followed by a full JBPParams
        // struct with its own stop marker.
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, level_rate_.Count));
        {
          CoreSystem.Basis.Map<short, JBPParams>.Enumerator __enum = level_rate_.GetEnumerator();
          while (__enum.MoveNext()) 
          {
            oprot.WriteI16(__enum.Current.Key);
            __enum.Current.Value.Write(oprot);
          }
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("ActivityJBPData(");
    // The base text is embedded whole, so the result nests an "ACTVBase(...)" section directly
    // before jbp_class_id with no separator.
    __sb.Append(base.ToString());
    __sb.Append("jbp_class_id: ");
    __sb.Append(jbp_class_id);
    __sb.Append(",reward_money_type_: ");
    __sb.Append(reward_money_type_);
    __sb.Append(",scene_list: ");
    __sb.Append(scene_list== null ? "<null>" : scene_list.ToString());
    __sb.Append(",reward: ");
    __sb.Append(reward);
    __sb.Append(",sign_in_reward: ");
    __sb.Append(sign_in_reward);
    __sb.Append(",level_rate_: ");
    __sb.Append(level_rate_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
