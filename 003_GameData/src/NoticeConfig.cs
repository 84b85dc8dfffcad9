// Thrift-generated form, written from its callers: notices
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Basis;

public class NoticeConfig : TBase
{
  /// <summary>
  /// Notices keyed by int, with each value a whole NoticeInfo struct. MiscNoticeData derives from
  /// this class and inherits this field along with Read and Write.
  /// </summary>
  public Map<int, NoticeInfo> notice_map_ = new Map<int, NoticeInfo>(0);

  public NoticeConfig() {
  }

  /// <summary>
  /// Reads field 1 as a map of I32 keys to NoticeInfo structs and skips any other field. The map is
  /// replaced on each match, so a second read drops the old notices.
  /// </summary>
  public virtual void Read(TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true) {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      switch (field.ID) {
        case 1:
          if (field.Type == TType.Map) {
            notice_map_ = new Map<int, NoticeInfo>(0);
            TMap _map1 = iprot.ReadMapBegin();
            for (int _i2 = 0; _i2 < _map1.Count; ++_i2)
            {
              int _key3;
              NoticeInfo _val4;
              _key3 = iprot.ReadI32();
              // A new NoticeInfo is created for each entry and filled by its own Read, so entries
              // never share objects.
              _val4 = new NoticeInfo();
              _val4.Read(iprot);
              notice_map_[_key3] = _val4;
            }
            iprot.ReadMapEnd();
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

  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("NoticeConfig");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (notice_map_ != null) {
      field.Name = "notice_map_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      // The header declares I32 keys, Struct values and the count. Each entry is then a key
      // followed by the value's own struct encoding.
      oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, notice_map_.Count));
      foreach (KeyValuePair<int, NoticeInfo> _iter5 in notice_map_)
      {
        oprot.WriteI32(_iter5.Key);
        _iter5.Value.Write(oprot);
      }
      oprot.WriteMapEnd();
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

}
