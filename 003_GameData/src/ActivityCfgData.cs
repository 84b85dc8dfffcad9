/*
 * Holds one activity's configuration record and moves it to and from a Thrift protocol stream.
 * Read walks the incoming fields until a Stop marker and matches each one by numeric ID and wire
 * type. Write emits the same IDs in ascending order and closes with the Stop marker that Read
 * waits for. Clone fills this object from another one, sending the nested time, reward, buffer and
 * open-time values through their own Clone methods instead of sharing references. ToString renders
 * every field on one line for logs, and TimeLimit, Reward and OpenTime read and write their own
 * parts of the stream.
 */
using System;
using System.Text;
using CoreSystem.Basis;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;


/// <summary>
/// Wire field numbers run 1 to 16 and 18 to 21, and any other side that reads or writes this record
/// must use the same numbers. A renumbered field is treated as unknown and skipped.
/// </summary>
public class ActivityCfgData : TBase
{
    /// <summary>
    /// Field 1, sent as a 16-bit integer and always written, even when 0.
    /// </summary>
    public Int16 activity_id_ = 0;
    public string name_ = "";
    public string desc_ = "";
    public Int32 min_level_ = 0;
    public Int32 max_level_ = 0;
    public SByte refresh_type_ = 0;
    public SByte activity_type_ = 0;
    /// <summary>
    /// Created by the initializer so Clone and Read can fill it in place, because Clone calls into
    /// this instance and would throw if it were null.
    /// </summary>
    public TimeLimit refresh_time_ = new TimeLimit();
    public string activity_icon_ = "";
    public string activity_map_ = "";
    /// <summary>
    /// The only 64-bit field (ID 11).
    /// </summary>
    public Int64 cd_interval_ = 0;
    public Int32 default_times_ = 0;
    /// <summary>
    /// Raw bytes carried as field 13. Read, Clone and Write cast this object to TMemoryBufferEx, so
    /// it must be of that type or the casts throw.
    /// </summary>
    public TBinaryData activity_list_ = new TBinaryData();
    public Int32 reward_condition_ = 0;
    public Reward activity_reward_ = new Reward();
    /// <summary>
    /// Keyed by a 16-bit number, with one OpenTime window per key, and sent as field 16.
    /// </summary>
    public Map<Int16, OpenTime> open_time_ = new Map<Int16, OpenTime>(0);
    public Int32 sign_in_con_ = 0;
    public Int32 cd_increase_ = 0;
    public Int32 max_cd_ = 0;
    public string icon_path_ = "";

    public ActivityCfgData()
    {
    }

    /// <summary>
    /// Field initializers run before this body, so the nested objects that Clone fills in already
    /// exist.
    /// </summary>
    public ActivityCfgData(ActivityCfgData src)
    {
        Clone(src);
    }

    /// <summary>
    /// src must be non-null and so must its strings, because string.Copy throws
    /// ArgumentNullException on a null argument.
    /// </summary>
    public void Clone(ActivityCfgData src)
    {
        activity_id_ = src.activity_id_;
        name_ = string.Copy(src.name_);
        desc_ = string.Copy(src.desc_);
        min_level_ = src.min_level_;
        max_level_ = src.max_level_;
        refresh_type_ = src.refresh_type_;
        activity_type_ = src.activity_type_;
        refresh_time_.Clone(src.refresh_time_);
        activity_icon_ = string.Copy(src.activity_icon_);
        activity_map_ = string.Copy(src.activity_map_);
        cd_interval_ = src.cd_interval_;
        default_times_ = src.default_times_;
        ((TMemoryBufferEx)activity_list_).Clone((TMemoryBufferEx)src.activity_list_);
        reward_condition_ = src.reward_condition_;
        activity_reward_.Clone(src.activity_reward_);
        open_time_.Reset(src.open_time_.Count);
        foreach (var item in src.open_time_)
        {
            Int16 key = 0;
            // A fresh OpenTime per entry, so this map never holds src's OpenTime instances.
            OpenTime value = new OpenTime();
            key = item.Key;
            value.Clone(item.Value);
            this.open_time_[key] = value;
        }
        sign_in_con_ = src.sign_in_con_;
        cd_increase_ = src.cd_increase_;
        max_cd_ = src.max_cd_;
        icon_path_ = string.Copy(src.icon_path_);
    }

    /// <summary>
    /// Fills fields in place from the stream. A field absent from the stream keeps whatever value
    /// this object already had, and so does a field whose wire type doesn't match, because that
    /// value is skipped.
    /// </summary>
    public virtual void Read (TProtocol iprot)
    {
        iprot.ReadStructBegin();
        while (true)
        {
            TField field = iprot.ReadFieldBegin();
            // Stop ends the struct, and Write always emits it last.
            if (field.Type == TType.Stop)
            {
                break;
            }
            // Unknown IDs, 17 among them, fall to default and are skipped, so extra fields from a
            // sender don't derail the read.
            switch (field.ID)
            {
                case 1:
                    if (field.Type == TType.I16)
                    {
                        activity_id_ = (Int16)iprot.ReadI16();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == TType.String)
                    {
                        name_ = (string)iprot.ReadString();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == TType.String)
                    {
                        desc_ = (string)iprot.ReadString();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == TType.I32)
                    {
                        min_level_ = (Int32)iprot.ReadI32();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == TType.I32)
                    {
                        max_level_ = (Int32)iprot.ReadI32();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == TType.Byte)
                    {
                        refresh_type_ = (SByte)iprot.ReadByte();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 7:
                    if (field.Type == TType.Byte)
                    {
                        activity_type_ = (SByte)iprot.ReadByte();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 8:
                    if (field.Type == TType.Struct)
                    {
                        // Reads into the existing TimeLimit instead of replacing it.
                        refresh_time_.Read(iprot);
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 9:
                    if (field.Type == TType.String)
                    {
                        activity_icon_ = (string)iprot.ReadString();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 10:
                    if (field.Type == TType.String)
                    {
                        activity_map_ = (string)iprot.ReadString();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 11:
                    if (field.Type == TType.I64)
                    {
                        cd_interval_ = (Int64)iprot.ReadI64();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 12:
                    if (field.Type == TType.I32)
                    {
                        default_times_ = (Int32)iprot.ReadI32();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 13:
                    // Binary values use the String wire type, hence this check for a byte field.
                    if (field.Type == TType.String)
                    {
                        // The whole array becomes the buffer's contents, from offset 0 for its
                        // full length.
                        byte[] _buf5 = iprot.ReadBinary();
                        ((TMemoryBufferEx)activity_list_).Reset(_buf5, 0, _buf5.Length);
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 14:
                    if (field.Type == TType.I32)
                    {
                        reward_condition_ = (Int32)iprot.ReadI32();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 15:
                    if (field.Type == TType.Struct)
                    {
                        activity_reward_.Read(iprot);
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 16:
                    if (field.Type == TType.Map)
                    {
                        {
                            // Cleared first so entries from an earlier read don't remain alongside
                            // the new ones.
                            open_time_.Clear();
                            TMap _map0 = iprot.ReadMapBegin();
                            open_time_.Reset(_map0.Count);
                            for( int _i1 = 0; _i1 < _map0.Count; ++_i1)
                            {
                                Int16 _key2 = 0;
                                OpenTime _val3 = new OpenTime();
                                // Each entry is a 16-bit key followed by an OpenTime struct, the
                                // same order Write uses.
                                _key2 = (Int16)iprot.ReadI16();
                                _val3.Read(iprot);
                                open_time_[_key2] = _val3;
                            }
                            iprot.ReadMapEnd();
                        }
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 18:
                    if (field.Type == TType.I32)
                    {
                        sign_in_con_ = (Int32)iprot.ReadI32();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 19:
                    if (field.Type == TType.I32)
                    {
                        cd_increase_ = (Int32)iprot.ReadI32();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 20:
                    if (field.Type == TType.I32)
                    {
                        max_cd_ = (Int32)iprot.ReadI32();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 21:
                    if (field.Type == TType.String)
                    {
                        icon_path_ = (string)iprot.ReadString();
                    } else { 
                        TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                default: 
                    TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            // Closes the field whether it was read or skipped, keeping the protocol in step for
            // the next ReadFieldBegin.
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Numeric fields are written every time, zeros included. Strings, nested structs, the buffer
    /// and the map are written only when non-null, so a null one is absent on the wire and the
    /// reader keeps its own value for it.
    /// </summary>
    public virtual void Write(TProtocol oprot) {
        TStruct struc = new TStruct("ActivityCfgData");
        oprot.WriteStructBegin(struc);
        // One TField is reused for every field, and Name, Type and ID are all overwritten before
        // each WriteFieldBegin.
        TField field = new TField();
        field.Name = "activity_id_";
        field.Type = TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(activity_id_);
        oprot.WriteFieldEnd();
        if (name_ != null) {
            field.Name = "name_";
            field.Type = TType.String;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(name_);
            oprot.WriteFieldEnd();
        }
        if (desc_ != null) {
            field.Name = "desc_";
            field.Type = TType.String;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(desc_);
            oprot.WriteFieldEnd();
        }
        field.Name = "min_level_";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(min_level_);
        oprot.WriteFieldEnd();
        field.Name = "max_level_";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(max_level_);
        oprot.WriteFieldEnd();
        field.Name = "refresh_type_";
        field.Type = TType.Byte;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(refresh_type_);
        oprot.WriteFieldEnd();
        field.Name = "activity_type_";
        field.Type = TType.Byte;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(activity_type_);
        oprot.WriteFieldEnd();
        if (refresh_time_ != null) {
            field.Name = "refresh_time_";
            field.Type = TType.Struct;
            field.ID = 8;
            oprot.WriteFieldBegin(field);
            refresh_time_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        if (activity_icon_ != null) {
            field.Name = "activity_icon_";
            field.Type = TType.String;
            field.ID = 9;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(activity_icon_);
            oprot.WriteFieldEnd();
        }
        if (activity_map_ != null) {
            field.Name = "activity_map_";
            field.Type = TType.String;
            field.ID = 10;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(activity_map_);
            oprot.WriteFieldEnd();
        }
        field.Name = "cd_interval_";
        field.Type = TType.I64;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(cd_interval_);
        oprot.WriteFieldEnd();
        field.Name = "default_times_";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(default_times_);
        oprot.WriteFieldEnd();
        if (activity_list_ != null) {
            field.Name = "activity_list_";
            field.Type = TType.String;
            field.ID = 13;
            oprot.WriteFieldBegin(field);
            // Passes the backing array with ReadPos as the offset and Size as the length. Read
            // later restores it as a buffer that starts at offset 0.
            oprot.WriteBinary(((TMemoryBufferEx)activity_list_).GetBuffer(), ((TMemoryBufferEx)activity_list_).ReadPos, ((TMemoryBufferEx)activity_list_).Size);
            oprot.WriteFieldEnd();
        }
        field.Name = "reward_condition_";
        field.Type = TType.I32;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(reward_condition_);
        oprot.WriteFieldEnd();
        if (activity_reward_ != null) {
            field.Name = "activity_reward_";
            field.Type = TType.Struct;
            field.ID = 15;
            oprot.WriteFieldBegin(field);
            activity_reward_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        if (open_time_ != null) {
            field.Name = "open_time_";
            field.Type = TType.Map;
            field.ID = 16;
            oprot.WriteFieldBegin(field);
            {
                // The map header gives the key and value wire types and the entry count, then the
                // entries follow.
                oprot.WriteMapBegin(new TMap(TType.I16, TType.Struct, open_time_.Count));
                foreach (var _iter4 in open_time_)
                {
                    oprot.WriteI16((Int16)(_iter4.Key));
                    _iter4.Value.Write(oprot);
                }
                oprot.WriteMapEnd();
            }
            oprot.WriteFieldEnd();
        }
        field.Name = "sign_in_con_";
        field.Type = TType.I32;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(sign_in_con_);
        oprot.WriteFieldEnd();
        field.Name = "cd_increase_";
        field.Type = TType.I32;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(cd_increase_);
        oprot.WriteFieldEnd();
        field.Name = "max_cd_";
        field.Type = TType.I32;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(max_cd_);
        oprot.WriteFieldEnd();
        if (icon_path_ != null) {
            field.Name = "icon_path_";
            field.Type = TType.String;
            field.ID = 21;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(icon_path_);
            oprot.WriteFieldEnd();
        }
        // This Stop marker is what ends the field loop in Read.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    /// <summary>
    /// Builds a one-line dump in ID order. Nested structs print as &lt;null&gt; when null, while a
    /// null string appends nothing.
    /// </summary>
    public override string ToString() {
        StringBuilder __sb = new StringBuilder("ActivityCfgData(");
        __sb.Append("activity_id_: ");
        __sb.Append(activity_id_);
        __sb.Append(",name_: ");
        __sb.Append(name_);
        __sb.Append(",desc_: ");
        __sb.Append(desc_);
        __sb.Append(",min_level_: ");
        __sb.Append(min_level_);
        __sb.Append(",max_level_: ");
        __sb.Append(max_level_);
        __sb.Append(",refresh_type_: ");
        __sb.Append(refresh_type_);
        __sb.Append(",activity_type_: ");
        __sb.Append(activity_type_);
        __sb.Append(",refresh_time_: ");
        __sb.Append(refresh_time_== null ? "<null>" : refresh_time_.ToString());
        __sb.Append(",activity_icon_: ");
        __sb.Append(activity_icon_);
        __sb.Append(",activity_map_: ");
        __sb.Append(activity_map_);
        __sb.Append(",cd_interval_: ");
        __sb.Append(cd_interval_);
        __sb.Append(",default_times_: ");
        __sb.Append(default_times_);
        __sb.Append(",activity_list_: ");
        // Cast to object so Append uses the buffer's own ToString.
        __sb.Append((object)activity_list_);
        __sb.Append(",reward_condition_: ");
        __sb.Append(reward_condition_);
        __sb.Append(",activity_reward_: ");
        __sb.Append(activity_reward_== null ? "<null>" : activity_reward_.ToString());
        __sb.Append(",open_time_: ");
        // Appends whatever ToString the Map type provides.
        __sb.Append(open_time_);
        __sb.Append(",sign_in_con_: ");
        __sb.Append(sign_in_con_);
        __sb.Append(",cd_increase_: ");
        __sb.Append(cd_increase_);
        __sb.Append(",max_cd_: ");
        __sb.Append(max_cd_);
        __sb.Append(",icon_path_: ");
        __sb.Append(icon_path_);
        __sb.Append(")");
        return __sb.ToString();
    }

}
