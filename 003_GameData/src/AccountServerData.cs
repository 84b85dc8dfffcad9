/*
 * Message types that serialize themselves with the Thrift protocol. Each class reads fields from a
 * TProtocol by numeric ID, writes them back with the same IDs and wire types, deep-copies another
 * instance through Clone and renders itself through ToString. ValiLoginRsp and RequestServersList
 * carry maps from int to ServerData, ValiLoginRsp also carries a list of Announcement, and
 * PlatformPayOrder embeds one PaySnapShot. RquestOrder extends PaySnapShot and writes the base
 * struct followed by its own as two consecutive structs, so its Read must consume them in that
 * same order. Within a class, Read and Write must agree on every field ID and type, because a
 * field whose ID or type does not match is skipped and leaves the member unchanged.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

using ACCOUNT_ID_DEF = System.Int32;
using CHANNEL_ID_DEF = System.Int32;
using CLIENT_VERSION_DEF = System.Int32;
using RESOURCE_STRING_DEF = System.Int32;
using KEY_INDEX_DEF = System.Int32;
using ERR_CODE_DEF = System.Int16;
using ITEM_ID_DEF = System.Int32;
using RESOURCE_ID_DEF = System.Int32;
using TEMPLATE_ID_DEF = System.Int32;
using CLIENT_LINK_ID_DEF = System.Int64;


/// <summary>
/// A flat struct of four string fields with wire IDs 1 to 4, carried as list elements inside
/// ValiLoginRsp.
/// </summary>
public class Announcement : TBase
{
  /// <summary>
  /// Fields start as empty strings rather than null, so a fresh instance writes all four fields.
  /// </summary>
  public string title_ = "";
  public string text_ = "";
  public string time_ = "";
  public string author_ = "";

  public Announcement() {
  }

  /// <summary>
  /// Copy constructor that delegates to Clone, so the new instance holds its own string copies of
  /// the source fields.
  /// </summary>
  public Announcement(Announcement src) {
    Clone(src);
  }

  /// <summary>
  /// String.Copy throws ArgumentNullException for a null argument, so every string field of src
  /// must be non-null before cloning.
  /// </summary>
  public void Clone(Announcement src) {
    title_ = String.Copy(src.title_);
    text_ = String.Copy(src.text_);
    time_ = String.Copy(src.time_);
    author_ = String.Copy(src.author_);
  }

  /// <summary>
  /// Loops over fields until the Stop marker, dispatching on field ID and checking the wire type
  /// before each read. Fields missing from the stream keep whatever value the instance already
  /// held, so reading into a reused object can leave stale values behind.
  /// </summary>
  public virtual void Read (TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      // Write emits the Stop marker last, and this is the only exit from the loop.
      if (field.Type == TType.Stop) {
        break;
      }
      switch (field.ID)
      {
        case 1:
          // The member is read only when the wire type is String; any other type is skipped, which
          // keeps the stream aligned for the next field.
          if (field.Type == TType.String) {
            title_ = iprot.ReadString();
          }
          else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            text_ = iprot.ReadString();
          }
          else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.String) {
            time_ = iprot.ReadString();
          }
          else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.String) {
            author_ = iprot.ReadString();
          }
          else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        // Unknown IDs are skipped whole, so data that carries extra fields still reads without
        // error.
        default: 
          TProtocolUtil.Skip(iprot, field.Type);
          break;
      }
      // ReadFieldEnd runs for every field, including skipped ones, to keep the protocol's field
      // framing balanced.
      iprot.ReadFieldEnd();
    }
    iprot.ReadStructEnd();
  }

  /// <summary>
  /// One TField is reused for every field; Name, Type and ID are all reset before each
  /// WriteFieldBegin, so nothing carries over from the previous field.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("Announcement");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    // A null string is omitted entirely rather than written empty; a reader then keeps its own
    // default or prior value for that ID.
    if (title_ != null) {
      field.Name = "title_";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(title_);
      oprot.WriteFieldEnd();
    }
    if (text_ != null) {
      field.Name = "text_";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(text_);
      oprot.WriteFieldEnd();
    }
    if (time_ != null) {
      field.Name = "time_";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(time_);
      oprot.WriteFieldEnd();
    }
    if (author_ != null) {
      field.Name = "author_";
      field.Type = TType.String;
      field.ID = 4;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(author_);
      oprot.WriteFieldEnd();
    }
    // The Stop marker is what ends the reader's field loop; without it, Read would consume bytes
    // that belong to whatever follows.
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// StringBuilder.Append of a null string appends nothing, so a null field shows as an empty value
  /// after its label.
  /// </summary>
  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("Announcement(");
    __sb.Append("title_: ");
    __sb.Append(title_);
    __sb.Append(",text_: ");
    __sb.Append(text_);
    __sb.Append(",time_: ");
    __sb.Append(time_);
    __sb.Append(",author_: ");
    __sb.Append(author_);
    __sb.Append(")");
    return __sb.ToString();
  }

}

/// <summary>
/// Struct with a name, a 64-bit id, a server map, an announcement list, a link id, a platform id
/// and a 16-bit return code. Its wire IDs are 1, 2, 3 and 5 to 8, with no field using ID 4.
/// </summary>
public class ValiLoginRsp : TBase
{
  public string account_name_ = "";
  public long account_id_ = 0;
  /// <summary>
  /// The map is keyed by int; the wire header for this field declares I32 keys and Struct values.
  /// </summary>
  public CoreSystem.Basis.Map<int, ServerData> servers_ = new CoreSystem.Basis.Map<int, ServerData>(0);
  public List<Announcement> announcement_ = new List<Announcement>();
  public long client_link_id_ = 0;
  public int platform_id_ = 0;
  public short ret_code_ = 0;

  public ValiLoginRsp() {
  }

  public ValiLoginRsp(ValiLoginRsp src) {
    Clone(src);
  }

  /// <summary>
  /// Deep copy: each map value and each list element is cloned into a new object, so later changes
  /// to src do not show through this instance.
  /// </summary>
  public void Clone(ValiLoginRsp src) {
    account_name_ = String.Copy(src.account_name_);
    account_id_ = src.account_id_;
    // The source entry count is passed to Reset before any entries are copied in.
    servers_.Reset(src.servers_.Count);
    CoreSystem.Basis.Map<int, ServerData>.Enumerator __servers_enumerator = src.servers_.GetEnumerator();
    while (__servers_enumerator.MoveNext()) {
 int __key = 0;
 // A new ServerData per entry is filled by Clone, so this instance shares no ServerData objects
 // with src.
 ServerData __val = new ServerData();
 __key = __servers_enumerator.Current.Key;
 __val.Clone(__servers_enumerator.Current.Value);
      servers_[__key] = __val;
    }
    announcement_.Clear();
   // Capacity is set after Clear, when Count is zero, so the setter cannot fall below Count; the
   // Adds that follow then need no regrowth.
   announcement_.Capacity = src.announcement_.Count;
    for (int _i7 = 0; _i7 < src.announcement_.Count; ++_i7)
    {
      Announcement _elem8 = new Announcement();
      _elem8.Clone(src.announcement_[_i7]);
      announcement_.Add(_elem8);
    }
    client_link_id_ = src.client_link_id_;
    platform_id_ = src.platform_id_;
    ret_code_ = src.ret_code_;
  }

  /// <summary>
  /// Same field loop as Announcement. The collections are cleared only when their own field
  /// arrives, so an absent field 3 or 5 leaves the previous map or list in place.
  /// </summary>
  public virtual void Read (TProtocol iprot) {
    TField field;
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      // There is no case for ID 4, so a field with that ID falls to the default branch and is
      // skipped.
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.String) {
            account_name_ = iprot.ReadString();
          }
          else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I64) {
            account_id_ = iprot.ReadI64();
          }
          else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.Map) {
            {
              // The map is emptied and then given the count from the wire header before its
              // entries are read.
              servers_.Clear();
              TMap _map2 = iprot.ReadMapBegin();
              servers_.Reset(_map2.Count);
              for( int _i3 = 0; _i3 < _map2.Count; ++_i3)
              {
                int _key4 = 0;
                ServerData _val5 = new ServerData();
                // Each map pair is encoded as key then value, matching the order Write uses, so
                // the key must be read before ServerData.Read consumes the value.
                _key4 = iprot.ReadI32();
                _val5.Read(iprot);
                servers_[_key4] = _val5;
              }
              iprot.ReadMapEnd();
            }
          }
          else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.List) {
            {
              announcement_.Clear();
              TList _list9 = iprot.ReadListBegin();
              // The list is pre-sized from the count in the stream; a negative count would make
              // the Capacity setter throw ArgumentOutOfRangeException.
              announcement_.Capacity = _list9.Count;
              for( int _i10 = 0; _i10 < _list9.Count; ++_i10)
              {
                Announcement _elem11 = new Announcement();
                _elem11.Read(iprot);
                announcement_.Add(_elem11);
              }
              iprot.ReadListEnd();
            }
          }
          else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.I64) {
            client_link_id_ = iprot.ReadI64();
          }
          else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.I32) {
            platform_id_ = iprot.ReadI32();
          }
          else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.I16) {
            ret_code_ = iprot.ReadI16();
          }
          else {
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

  /// <summary>
  /// Reference fields are written only when non-null, while value-type fields are always written,
  /// even at zero.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("ValiLoginRsp");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (account_name_ != null) {
      field.Name = "account_name_";
      field.Type = TType.String;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(account_name_);
      oprot.WriteFieldEnd();
    }
    // account_id_ is a long and is always emitted; a value of zero still goes on the wire.
    field.Name = "account_id_";
    field.Type = TType.I64;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(account_id_);
    oprot.WriteFieldEnd();
    if (servers_ != null) {
      field.Name = "servers_";
      field.Type = TType.Map;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      {
        // The header count must equal the number of pairs written after it, because the reader
        // loops exactly that many times.
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, servers_.Count));
        CoreSystem.Basis.Map<int, ServerData>.Enumerator __servers_enumerator = servers_.GetEnumerator();
        while (__servers_enumerator.MoveNext()) {
          oprot.WriteI32(__servers_enumerator.Current.Key);
          __servers_enumerator.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    if (announcement_ != null) {
      field.Name = "announcement_";
      field.Type = TType.List;
      field.ID = 5;
      oprot.WriteFieldBegin(field);
      {
        // Each element is written as a nested struct through its own Write; for example, two
        // announcements produce a List header with count 2 followed by two Announcement structs.
        oprot.WriteListBegin(new TList(TType.Struct, announcement_.Count));
        for (int _i16 = 0; _i16 < announcement_.Count; ++_i16)
        {
          announcement_[_i16].Write(oprot);
        }
        oprot.WriteListEnd();
      }
      oprot.WriteFieldEnd();
    }
    field.Name = "client_link_id_";
    field.Type = TType.I64;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(client_link_id_);
    oprot.WriteFieldEnd();
    field.Name = "platform_id_";
    field.Type = TType.I32;
    field.ID = 7;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(platform_id_);
    oprot.WriteFieldEnd();
    field.Name = "ret_code_";
    field.Type = TType.I16;
    field.ID = 8;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(ret_code_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// StringBuilder.Append(object) calls ToString on the collections, and List&lt;T&gt;.ToString
  /// returns the type name rather than the elements.
  /// </summary>
  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("ValiLoginRsp(");
    __sb.Append("account_name_: ");
    __sb.Append(account_name_);
    __sb.Append(",account_id_: ");
    __sb.Append(account_id_);
    __sb.Append(",servers_: ");
    __sb.Append(servers_);
    __sb.Append(",announcement_: ");
    __sb.Append(announcement_);
    __sb.Append(",client_link_id_: ");
    __sb.Append(client_link_id_);
    __sb.Append(",platform_id_: ");
    __sb.Append(platform_id_);
    __sb.Append(",ret_code_: ");
    __sb.Append(ret_code_);
    __sb.Append(")");
    return __sb.ToString();
  }

}

/// <summary>
/// Wraps a single int-to-ServerData map under wire ID 1, with the same map encoding that
/// ValiLoginRsp uses for its field 3.
/// </summary>
public class RequestServersList : TBase
{
  public CoreSystem.Basis.Map<int, ServerData> servers_ = new CoreSystem.Basis.Map<int, ServerData>(0);

  public RequestServersList() {
  }

  public RequestServersList(RequestServersList src) {
    Clone(src);
  }

  /// <summary>
  /// Deep-copies the map entry by entry into fresh ServerData objects, the same way
  /// ValiLoginRsp.Clone does.
  /// </summary>
  public void Clone(RequestServersList src) {
    servers_.Reset(src.servers_.Count);
    CoreSystem.Basis.Map<int, ServerData>.Enumerator __servers_enumerator = src.servers_.GetEnumerator();
    while (__servers_enumerator.MoveNext()) {
 int __key = 0;
 ServerData __val = new ServerData();
 __key = __servers_enumerator.Current.Key;
 __val.Clone(__servers_enumerator.Current.Value);
      servers_[__key] = __val;
    }
  }

  /// <summary>
  /// Only ID 1 is recognized; every other field is skipped, and the map is replaced only when field
  /// 1 is present.
  /// </summary>
  public virtual void Read (TProtocol iprot) {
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
          if (field.Type == TType.Map) {
            {
              servers_.Clear();
              TMap _map17 = iprot.ReadMapBegin();
              servers_.Reset(_map17.Count);
              for( int _i18 = 0; _i18 < _map17.Count; ++_i18)
              {
                int _key19 = 0;
                ServerData _val20 = new ServerData();
                _key19 = iprot.ReadI32();
                _val20.Read(iprot);
                servers_[_key19] = _val20;
              }
              iprot.ReadMapEnd();
            }
          }
          else {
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

  /// <summary>
  /// The map is written whenever servers_ is non-null, including when it is empty, in which case a
  /// header with count 0 is sent.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("RequestServersList");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    if (servers_ != null) {
      field.Name = "servers_";
      field.Type = TType.Map;
      field.ID = 1;
      oprot.WriteFieldBegin(field);
      {
        oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, servers_.Count));
        CoreSystem.Basis.Map<int, ServerData>.Enumerator __servers_enumerator = servers_.GetEnumerator();
        while (__servers_enumerator.MoveNext()) {
          oprot.WriteI32(__servers_enumerator.Current.Key);
          __servers_enumerator.Current.Value.Write(oprot);
        }
        oprot.WriteMapEnd();
      }
      oprot.WriteFieldEnd();
    }
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("RequestServersList(");
    __sb.Append("servers_: ");
    __sb.Append(servers_);
    __sb.Append(")");
    return __sb.ToString();
  }

}

/// <summary>
/// Five value-type fields with wire IDs 1 to 5, all always written. RquestOrder derives from it and
/// PlatformPayOrder embeds it.
/// </summary>
public class PaySnapShot : TBase
{
  public short id_ = 0;
  public sbyte type_ = 0;
  public int price_ = 0;
  public int volume_ = 0;
  public short discount_ = 0;

  public PaySnapShot() {
  }

  public PaySnapShot(PaySnapShot src) {
    Clone(src);
  }

  /// <summary>
  /// All fields are value types, so plain assignment already copies them.
  /// </summary>
  public void Clone(PaySnapShot src) {
    id_ = src.id_;
    type_ = src.type_;
    price_ = src.price_;
    volume_ = src.volume_;
    discount_ = src.discount_;
  }

  public virtual void Read (TProtocol iprot) {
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
          if (field.Type == TType.I16) {
            id_ = iprot.ReadI16();
          }
          else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          // Thrift's Byte type is signed, so ReadByte fills the sbyte field directly without
          // conversion.
          if (field.Type == TType.Byte) {
            type_ = iprot.ReadByte();
          }
          else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.I32) {
            price_ = iprot.ReadI32();
          }
          else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I32) {
            volume_ = iprot.ReadI32();
          }
          else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I16) {
            discount_ = iprot.ReadI16();
          }
          else {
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

  /// <summary>
  /// Because none of the fields can be null, every field is written on every call.
  /// </summary>
  public virtual void Write(TProtocol oprot) {
    TStruct struc = new TStruct("PaySnapShot");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "id_";
    field.Type = TType.I16;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(id_);
    oprot.WriteFieldEnd();
    field.Name = "type_";
    field.Type = TType.Byte;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteByte(type_);
    oprot.WriteFieldEnd();
    field.Name = "price_";
    field.Type = TType.I32;
    field.ID = 3;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(price_);
    oprot.WriteFieldEnd();
    field.Name = "volume_";
    field.Type = TType.I32;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(volume_);
    oprot.WriteFieldEnd();
    field.Name = "discount_";
    field.Type = TType.I16;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(discount_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// Produces text in the form PaySnapShot(id_: 3,type_: 1,price_: 600,volume_: 10,discount_: 90).
  /// </summary>
  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("PaySnapShot(");
    __sb.Append("id_: ");
    __sb.Append(id_);
    __sb.Append(",type_: ");
    __sb.Append(type_);
    __sb.Append(",price_: ");
    __sb.Append(price_);
    __sb.Append(",volume_: ");
    __sb.Append(volume_);
    __sb.Append(",discount_: ");
    __sb.Append(discount_);
    __sb.Append(")");
    return __sb.ToString();
  }

}

/// <summary>
/// Adds six fields to PaySnapShot and is serialized as the base struct followed by a second struct
/// holding these fields.
/// </summary>
public class RquestOrder : PaySnapShot
{
  public long player_id_ = 0;
  public int scene_id_ = 0;
  public long order_id_ = 0;
  public short ret_code_ = 0;
  public long account_id_ = 0;
  public int server_id_ = 0;

  public RquestOrder() {
  }

  public RquestOrder(RquestOrder src) {
    Clone(src);
  }

  /// <summary>
  /// This overload takes RquestOrder; base.Clone(src) upcasts src and copies the five inherited
  /// fields first. A call that passes a PaySnapShot-typed reference binds to the base overload and
  /// copies only those five.
  /// </summary>
  public void Clone(RquestOrder src) {
    base.Clone(src);
    player_id_ = src.player_id_;
    scene_id_ = src.scene_id_;
    order_id_ = src.order_id_;
    ret_code_ = src.ret_code_;
    account_id_ = src.account_id_;
    server_id_ = src.server_id_;
  }

  /// <summary>
  /// The base struct is read first because Write emits it first; reversing the order would read
  /// derived fields against base IDs.
  /// </summary>
  public override void Read (TProtocol iprot) {
    base.Read(iprot);
    TField field;
    // Opens the second struct, which holds only this class's fields.
    iprot.ReadStructBegin();
    while (true)
    {
      field = iprot.ReadFieldBegin();
      if (field.Type == TType.Stop) {
        break;
      }
      // IDs restart inside the second struct, so player_id_ uses ID 1 just as id_ does in the base
      // struct, and the separate struct frames keep them apart. There is no case for 3.
      switch (field.ID)
      {
        case 1:
          if (field.Type == TType.I64) {
            player_id_ = iprot.ReadI64();
          }
          else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.I32) {
            scene_id_ = iprot.ReadI32();
          }
          else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I64) {
            order_id_ = iprot.ReadI64();
          }
          else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.I16) {
            ret_code_ = iprot.ReadI16();
          }
          else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.I64) {
            account_id_ = iprot.ReadI64();
          }
          else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.I32) {
            server_id_ = iprot.ReadI32();
          }
          else {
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

  /// <summary>
  /// Emits the base struct, with its own Stop and end, and then a second struct; for example, the
  /// result is PaySnapShot fields 1 to 5, then Stop, then fields 1, 2 and 4 to 7, then Stop.
  /// </summary>
  public override void Write(TProtocol oprot) {
    base.Write(oprot);
    TStruct struc = new TStruct("RquestOrder");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "player_id_";
    field.Type = TType.I64;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(player_id_);
    oprot.WriteFieldEnd();
    field.Name = "scene_id_";
    field.Type = TType.I32;
    field.ID = 2;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(scene_id_);
    oprot.WriteFieldEnd();
    field.Name = "order_id_";
    field.Type = TType.I64;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(order_id_);
    oprot.WriteFieldEnd();
    field.Name = "ret_code_";
    field.Type = TType.I16;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteI16(ret_code_);
    oprot.WriteFieldEnd();
    field.Name = "account_id_";
    field.Type = TType.I64;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(account_id_);
    oprot.WriteFieldEnd();
    field.Name = "server_id_";
    field.Type = TType.I32;
    field.ID = 7;
    oprot.WriteFieldBegin(field);
    oprot.WriteI32(server_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  /// <summary>
  /// The base text is inserted with no separator; for default values the result starts
  /// RquestOrder(PaySnapShot(id_: 0,...,discount_: 0)player_id_: 0,scene_id_: 0 and continues.
  /// </summary>
  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("RquestOrder(");
    __sb.Append(base.ToString());
    __sb.Append("player_id_: ");
    __sb.Append(player_id_);
    __sb.Append(",scene_id_: ");
    __sb.Append(scene_id_);
    __sb.Append(",order_id_: ");
    __sb.Append(order_id_);
    __sb.Append(",ret_code_: ");
    __sb.Append(ret_code_);
    __sb.Append(",account_id_: ");
    __sb.Append(account_id_);
    __sb.Append(",server_id_: ");
    __sb.Append(server_id_);
    __sb.Append(")");
    return __sb.ToString();
  }

}

/// <summary>
/// Nine fields with wire IDs 1 to 9, one of which is a nested PaySnapShot struct at ID 8.
/// </summary>
public class PlatformPayOrder : TBase
{
  public long uid_ = 0;
  public string account_name_ = "";
  public string oid_ = "";
  public long order_id_ = 0;
  public double amount_ = 0;
  public long coins_ = 0;
  public long dtime_ = 0;
  /// <summary>
  /// Created at construction because Clone and Read fill this object in place rather than replacing
  /// it, so both need it to be non-null.
  /// </summary>
  public PaySnapShot pay_snap_shot_ = new PaySnapShot();
  public long player_id_ = 0;

  public PlatformPayOrder() {
  }

  public PlatformPayOrder(PlatformPayOrder src) {
    Clone(src);
  }

  /// <summary>
  /// String.Copy requires src.account_name_ and src.oid_ to be non-null, and pay_snap_shot_ on both
  /// objects must exist for its Clone call.
  /// </summary>
  public void Clone(PlatformPayOrder src) {
    uid_ = src.uid_;
    account_name_ = String.Copy(src.account_name_);
    oid_ = String.Copy(src.oid_);
    order_id_ = src.order_id_;
    amount_ = src.amount_;
    coins_ = src.coins_;
    dtime_ = src.dtime_;
    // The snapshot is copied field by field into the existing instance, so this object never
    // shares its snapshot with src.
    pay_snap_shot_.Clone(src.pay_snap_shot_);
    player_id_ = src.player_id_;
  }

  public virtual void Read (TProtocol iprot) {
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
          if (field.Type == TType.I64) {
            uid_ = iprot.ReadI64();
          }
          else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 2:
          if (field.Type == TType.String) {
            account_name_ = iprot.ReadString();
          }
          else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 3:
          if (field.Type == TType.String) {
            oid_ = iprot.ReadString();
          }
          else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 4:
          if (field.Type == TType.I64) {
            order_id_ = iprot.ReadI64();
          }
          else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 5:
          if (field.Type == TType.Double) {
            amount_ = iprot.ReadDouble();
          }
          else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 6:
          if (field.Type == TType.I64) {
            coins_ = iprot.ReadI64();
          }
          else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 7:
          if (field.Type == TType.I64) {
            dtime_ = iprot.ReadI64();
          }
          else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 8:
          if (field.Type == TType.Struct) {
            // Reads into the existing snapshot, so any snapshot fields missing from the nested
            // struct keep their prior values.
            pay_snap_shot_.Read(iprot);
          }
          else {
            TProtocolUtil.Skip(iprot, field.Type);
          }
          break;
        case 9:
          if (field.Type == TType.I64) {
            player_id_ = iprot.ReadI64();
          }
          else {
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
    TStruct struc = new TStruct("PlatformPayOrder");
    oprot.WriteStructBegin(struc);
    TField field = new TField();
    field.Name = "uid_";
    field.Type = TType.I64;
    field.ID = 1;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(uid_);
    oprot.WriteFieldEnd();
    if (account_name_ != null) {
      field.Name = "account_name_";
      field.Type = TType.String;
      field.ID = 2;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(account_name_);
      oprot.WriteFieldEnd();
    }
    if (oid_ != null) {
      field.Name = "oid_";
      field.Type = TType.String;
      field.ID = 3;
      oprot.WriteFieldBegin(field);
      oprot.WriteString(oid_);
      oprot.WriteFieldEnd();
    }
    field.Name = "order_id_";
    field.Type = TType.I64;
    field.ID = 4;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(order_id_);
    oprot.WriteFieldEnd();
    field.Name = "amount_";
    field.Type = TType.Double;
    field.ID = 5;
    oprot.WriteFieldBegin(field);
    oprot.WriteDouble(amount_);
    oprot.WriteFieldEnd();
    field.Name = "coins_";
    field.Type = TType.I64;
    field.ID = 6;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(coins_);
    oprot.WriteFieldEnd();
    field.Name = "dtime_";
    field.Type = TType.I64;
    field.ID = 7;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(dtime_);
    oprot.WriteFieldEnd();
    // The nested struct is omitted when null; a reader then keeps its own snapshot unchanged.
    if (pay_snap_shot_ != null) {
      field.Name = "pay_snap_shot_";
      field.Type = TType.Struct;
      field.ID = 8;
      oprot.WriteFieldBegin(field);
      pay_snap_shot_.Write(oprot);
      oprot.WriteFieldEnd();
    }
    field.Name = "player_id_";
    field.Type = TType.I64;
    field.ID = 9;
    oprot.WriteFieldBegin(field);
    oprot.WriteI64(player_id_);
    oprot.WriteFieldEnd();
    oprot.WriteFieldStop();
    oprot.WriteStructEnd();
  }

  public override string ToString() {
    System.Text.StringBuilder __sb = new System.Text.StringBuilder("PlatformPayOrder(");
    __sb.Append("uid_: ");
    __sb.Append(uid_);
    __sb.Append(",account_name_: ");
    __sb.Append(account_name_);
    __sb.Append(",oid_: ");
    __sb.Append(oid_);
    __sb.Append(",order_id_: ");
    __sb.Append(order_id_);
    __sb.Append(",amount_: ");
    __sb.Append(amount_);
    __sb.Append(",coins_: ");
    __sb.Append(coins_);
    __sb.Append(",dtime_: ");
    __sb.Append(dtime_);
    __sb.Append(",pay_snap_shot_: ");
    // Unlike the string fields, the snapshot is checked for null and printed as <null>, since
    // calling ToString on a null reference would throw.
    __sb.Append(pay_snap_shot_== null ? "<null>" : pay_snap_shot_.ToString());
    __sb.Append(",player_id_: ");
    __sb.Append(player_id_);
    __sb.Append(")");
    return __sb.ToString();
  }

}
