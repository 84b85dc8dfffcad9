/*
 * Two Thrift structs for training settings. TrainingLevelData holds a short level and four int
 * amounts. BaseCampCfgData holds a byte count, a time limit stored as long, a map of condition
 * entries keyed by signed byte, and a map of TrainingLevelData keyed by short. BaseCampCfgData
 * numbers its fields 10 to 13, and its Read and Write hand each map value to the value type's own
 * Read or Write. Clone builds fresh value objects for both maps, so a copy can change without
 * affecting its source.
 */
using System.Text;

using Thrift.Protocol;

/* 少侠修习配置数据 */
public class TrainingLevelData : TBase
{
  /// <summary>
  /// Wire field 1 as I16, so it holds values from -32768 to 32767.
  /// </summary>
  public short level_ = 0;
  public int silver_cost_ = 0;
  public int item_class_id_ = 0;
  public int item_count_ = 0;
  public int exp_ = 0;

  public TrainingLevelData()
  {
  }

  public TrainingLevelData(TrainingLevelData src)
  {
    Clone(src);
  }


  /// <summary>
  /// Every field is a value type, so plain assignment gives a fully independent copy.
  /// </summary>
  public void Clone(TrainingLevelData src)
  {
    level_ = src.level_;
    silver_cost_ = src.silver_cost_;
    item_class_id_ = src.item_class_id_;
    item_count_ = src.item_count_;
    exp_ = src.exp_;
  }

  /// <summary>
  /// Each field is read only when its wire type matches. For example, an I64 sent as field 2 is
  /// skipped, and silver_cost_ keeps its old value.
  /// </summary>
  public virtual void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      var schemeField = iprot.ReadFieldBegin();
      if (schemeField.Type == TType.Stop) { 
				break;
      }
			
      switch (schemeField.ID)
      {
        case 1: 
					if (schemeField.Type == TType.I16) {
					      level_ = iprot.ReadI16();
					} else { 
						TProtocolUtil.Skip(iprot, schemeField.Type);
					}
					break;
        case 2: 
					if (schemeField.Type == TType.I32) {
					      silver_cost_ = iprot.ReadI32();
					} else { 
						TProtocolUtil.Skip(iprot, schemeField.Type);
					}
					break;
        case 3: 
					if (schemeField.Type == TType.I32) {
					      item_class_id_ = iprot.ReadI32();
					} else { 
						TProtocolUtil.Skip(iprot, schemeField.Type);
					}
					break;
        case 4: 
					if (schemeField.Type == TType.I32) {
					      item_count_ = iprot.ReadI32();
					} else { 
						TProtocolUtil.Skip(iprot, schemeField.Type);
					}
					break;
        case 5: 
					if (schemeField.Type == TType.I32) {
					      exp_ = iprot.ReadI32();
					} else { 
						TProtocolUtil.Skip(iprot, schemeField.Type);
					}
					break;
        default: 
	        TProtocolUtil.Skip(iprot, schemeField.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// All five fields are always written, in ID order 1 to 5, because none of them can be null.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    var struc = new TStruct("TrainingLevelData");
    oprot.WriteStructBegin(struc);
    var field = new TField();
    field.Name = "level_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(level_);
    oprot.WriteFieldEnd();
    field.Name = "silver_cost_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(silver_cost_);
    oprot.WriteFieldEnd();
    field.Name = "item_class_id_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(item_class_id_);
    oprot.WriteFieldEnd();
    field.Name = "item_count_";
    field.Type = TType.I32;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(item_count_);
    oprot.WriteFieldEnd();
    field.Name = "exp_";
    field.Type = TType.I32;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(exp_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Example output: TrainingLevelData(level_: 3,silver_cost_: 100,item_class_id_: 0,item_count_:
  /// 0,exp_: 50).
  /// </summary>
  public override string ToString() {
    StringBuilder __sb = new StringBuilder("TrainingLevelData(");
    __sb.Append("level_: ");
    __sb.Append(level_);
    __sb.Append(",silver_cost_: ");
    __sb.Append(silver_cost_);
    __sb.Append(",item_class_id_: ");
    __sb.Append(item_class_id_);
    __sb.Append(",item_count_: ");
    __sb.Append(item_count_);
    __sb.Append(",exp_: ");
    __sb.Append(exp_);
    __sb.Append(")");
    return __sb.ToString();
  }

}

/* 少侠修习 */
public class BaseCampCfgData : TBase
{
  /// <summary>
  /// Wire field 10 as a Byte; as an sbyte it holds -128 to 127.
  /// </summary>
  public sbyte max_training_count_ = 0;
  /// <summary>
  /// Wire field 11; the sbyte key allows at most 256 distinct entries.
  /// </summary>
  public CoreSystem.Basis.Map<sbyte,TrainingConditionCfgData> data_ = new CoreSystem.Basis.Map<sbyte,TrainingConditionCfgData>(0);
  /// <summary>
  /// Wire field 12, sent and read as I64.
  /// </summary>
  public long training_time_limit_ = 0L;
  /// <summary>
  /// Wire field 13; its short keys are read with ReadI16 and written with WriteI16.
  /// </summary>
  public CoreSystem.Basis.Map<short,TrainingLevelData> level_data_ = new CoreSystem.Basis.Map<short,TrainingLevelData>(0);

  public BaseCampCfgData()
  {
  }

  public BaseCampCfgData(BaseCampCfgData src)
  {
    Clone(src);
  }


  /// <summary>
  /// Copies the two scalar fields directly and rebuilds both maps with new value objects cloned
  /// from src, so no entry is shared with src.
  /// </summary>
  public void Clone(BaseCampCfgData src)
  {
    max_training_count_ = src.max_training_count_;
    {
      this.data_.Reset(src.data_.Count);
      var __enumerator14 = (src.data_).GetEnumerator();
      while (__enumerator14.MoveNext())
      {
        var _key0 = (sbyte)0;
        var _value1 = new TrainingConditionCfgData();
        _key0 = __enumerator14.Current.Key;
        {
          _value1.Clone(__enumerator14.Current.Value);
        }
        data_[_key0] = _value1;
      }
    }
    training_time_limit_ = src.training_time_limit_;
    {
      this.level_data_.Reset(src.level_data_.Count);
      var __enumerator15 = (src.level_data_).GetEnumerator();
      while (__enumerator15.MoveNext())
      {
        var _key2 = (short)0;
        var _value3 = new TrainingLevelData();
        _key2 = __enumerator15.Current.Key;
        {
          _value3.Clone(__enumerator15.Current.Value);
        }
        level_data_[_key2] = _value3;
      }
    }
  }

  /// <summary>
  /// Fields may arrive in any order, and each case fills only its own member. IDs below 10 or above
  /// 13 are skipped like any other unknown ID.
  /// </summary>
  public virtual void Read(TProtocol iprot)
  {
    iprot.ReadStructBegin();
    while (true)
    {
      var schemeField = iprot.ReadFieldBegin();
      if (schemeField.Type == TType.Stop) { 
				break;
      }
			
      switch (schemeField.ID)
      {
        case 10: 
					if (schemeField.Type == TType.Byte) {
					      max_training_count_ = iprot.ReadByte();
					} else { 
						TProtocolUtil.Skip(iprot, schemeField.Type);
					}
					break;
        case 11: 
					if (schemeField.Type == TType.Map) {
					  {
					    data_.Clear();
					    var _map4 = iprot.ReadMapBegin();
					    // The loop runs exactly the header's count times; each entry is a key byte
					    // followed by a TrainingConditionCfgData struct.
					    data_.Reset(_map4.Count);
					    for(var _i5 = 0; _i5 < _map4.Count; ++_i5)
					    {
					      var _key6 = (sbyte)0;
					      var _val7 = new TrainingConditionCfgData();
					      // The key must be read before the value struct, matching the
					      // key-then-value order Write uses.
					      _key6 = iprot.ReadByte();
					      {
					        _val7.Read(iprot);
					      }
					      data_[_key6] = _val7;
					    }
					    iprot.ReadMapEnd();
					  }
					} else { 
						TProtocolUtil.Skip(iprot, schemeField.Type);
					}
					break;
        case 12: 
					if (schemeField.Type == TType.I64) {
					      training_time_limit_ = iprot.ReadI64();
					} else { 
						TProtocolUtil.Skip(iprot, schemeField.Type);
					}
					break;
        case 13: 
					if (schemeField.Type == TType.Map) {
					  {
					    level_data_.Clear();
					    var _map8 = iprot.ReadMapBegin();
					    // Same pattern as field 11, but each key is a 16-bit level number and each
					    // value is read by TrainingLevelData.Read.
					    level_data_.Reset(_map8.Count);
					    for(var _i9 = 0; _i9 < _map8.Count; ++_i9)
					    {
					      var _key10 = (short)0;
					      var _val11 = new TrainingLevelData();
					      _key10 = iprot.ReadI16();
					      {
					        _val11.Read(iprot);
					      }
					      level_data_[_key10] = _val11;
					    }
					    iprot.ReadMapEnd();
					  }
					} else { 
						TProtocolUtil.Skip(iprot, schemeField.Type);
					}
					break;
        default: 
	        TProtocolUtil.Skip(iprot, schemeField.Type);
          break;
      }
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// The two scalar fields are always written, while each map is written only when non-null; the
  /// Stop marker ends the struct either way.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    var struc = new TStruct("BaseCampCfgData");
    oprot.WriteStructBegin(struc);
    var field = new TField();
    field.Name = "max_training_count_";
    field.Type = TType.Byte;
    field.ID = 10;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(max_training_count_);
    oprot.WriteFieldEnd();
    if (data_ != null) {
      field.Name = "data_";
      field.Type = TType.Map;
      field.ID = 11;
      oprot.WriteFieldBegin(field);
      {
        // The Byte key type and Struct value type in this header are what Read's field 11 case
        // reads back.
        oprot.WriteMapBegin(new TMap(TType.Byte, TType.Struct, data_.Count));
        var __enumerator12 = data_.GetEnumerator();
        while (__enumerator12.MoveNext())
        {
          oprot.WriteByte(__enumerator12.Current.Key);
          __enumerator12.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    field.Name = "training_time_limit_";
    field.Type = TType.I64;
    field.ID = 12;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(training_time_limit_);
    oprot.WriteFieldEnd();
    if (level_data_ != null) {
      field.Name = "level_data_";
      field.Type = TType.Map;
      field.ID = 13;
      oprot.WriteFieldBegin(field);
      {
        // The I16 keys declared here correspond to the ReadI16 call Read uses for field 13.
        oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, level_data_.Count));
        var __enumerator13 = level_data_.GetEnumerator();
        while (__enumerator13.MoveNext())
        {
          oprot.WriteI16(__enumerator13.Current.Key);
          __enumerator13.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    StringBuilder __sb = new StringBuilder("BaseCampCfgData(");
    __sb.Append("max_training_count_: ");
    __sb.Append(max_training_count_);
    __sb.Append(",data_: ");
    // Both maps are formatted through their own ToString via the object cast.
    __sb.Append((object)data_);
    __sb.Append(",training_time_limit_: ");
    __sb.Append(training_time_limit_);
    __sb.Append(",level_data_: ");
    __sb.Append((object)level_data_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
