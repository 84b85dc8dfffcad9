/*
 * Provides Thrift structs for a random-name list, a personal wealth rank list and two kinds of
 * email record. Each class pairs public fields with a deep-copy Clone, a Read that fills fields
 * from a TProtocol by field id, a Write that emits them in ascending id order, and a ToString that
 * lists field values. Read and Write of one class must agree on each field's id and wire type.
 * Read skips any id or type it does not expect, so a reader still works when a writer sends extra
 * fields. ws_link_id_ sits under ids 1, 3, 12 or 22 depending on the class, so ids are per class
 * and cannot be reused across classes. AddEmailInfoDataDD writes the base struct and then a second
 * struct holding only its own field, and reads them back in that order.
 */
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// Holds a list of names, an Int16 result and a ws_link_id_ under Thrift ids 1 to 3. Here
/// ws_link_id_ is id 1, unlike DBGetPersWealthRankInfoListRsp, where it is id 3.
/// </summary>
public class DBGetRandNamesRsp : Thrift.Protocol.TBase
{
    public long ws_link_id_ = 0;
    /// <summary>
    /// Starts as an empty list rather than null, so Write emits an empty list field by default.
    /// Read and Clone refill this same instance instead of replacing it.
    /// </summary>
    public List<System.String> rand_names = new List<System.String>();
    public Int16 result_ = 0;
    public DBGetRandNamesRsp()
    {
    }

    /// <summary>
    /// Builds an independent copy. src must be non-null, since Clone dereferences it at once.
    /// </summary>
    public DBGetRandNamesRsp(DBGetRandNamesRsp src)
    {
        Clone(src);
    }

    /// <summary>
    /// Overwrites every field from src. The list is emptied first, so earlier contents of this
    /// object do not survive. Each name is copied with string.Copy, which gives a new string
    /// instance and throws ArgumentNullException if an element is null.
    /// </summary>
    public void Clone(DBGetRandNamesRsp src)
    {
        this.ws_link_id_ = src.ws_link_id_;
        this.rand_names.Clear();
        // Setting Capacity after Clear is legal even when the count is 0. Sizing to src's count
        // means the loop's Adds never grow the list; for example, 5 names reserve 5 slots up
        // front.
        this.rand_names.Capacity = src.rand_names.Count;
        for (int i = 0; i < src.rand_names.Count; i++)
        {
            System.String elem = "";
            elem = string.Copy(src.rand_names[i]);
            this.rand_names.Add(elem);
        }
        this.result_ = src.result_;
    }

    /// <summary>
    /// Fills fields from the protocol until a Stop field marks the end of the struct. Fields absent
    /// from the input keep their current values, so reading into a reused object can mix old and
    /// new scalars. The list is cleared only when its own field arrives.
    /// </summary>
    public virtual void Read(Thrift.Protocol.TProtocol iprot)
    {
        iprot.ReadStructBegin();
        while (true)
        {
            Thrift.Protocol.TField field = iprot.ReadFieldBegin();
            // Stop has to be tested before the switch, because a Stop header has no id or payload
            // to consume.
            if (field.Type == Thrift.Protocol.TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                // Each case checks the wire type as well as the id. A matching id with a different
                // type is skipped whole, leaving the field as it was.
                case 1:
                    if (field.Type == Thrift.Protocol.TType.I64)
                    {
                        this.ws_link_id_ = iprot.ReadI64();
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == Thrift.Protocol.TType.List)
                    {
                        {
                            this.rand_names.Clear();
                            Thrift.Protocol.TList _list = iprot.ReadListBegin();
                            // Capacity comes from the count on the wire. A list header of 3
                            // strings reserves 3 slots, and the loop makes exactly three
                            // ReadString calls. A negative count makes the Capacity setter throw
                            // ArgumentOutOfRangeException.
                            this.rand_names.Capacity = _list.Count;
                            for (int _i0 = 0; _i0 < _list.Count; ++_i0)
                            {
                                System.String _elem1 = "";
                                _elem1 = iprot.ReadString();
                                this.rand_names.Add(_elem1);
                            }
                            iprot.ReadListEnd();
                        }
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == Thrift.Protocol.TType.I16)
                    {
                        this.result_ = iprot.ReadI16();
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                // Unknown ids are skipped according to their wire type, which lets this reader
                // accept structs that carry extra fields.
                default:
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            // ReadFieldEnd runs after both the read path and the skip path, so the protocol is
            // positioned for the next field header.
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes ws_link_id_ and result_ unconditionally, and rand_names only when it is non-null,
    /// then the Stop marker. The single TField instance is reused, with its name, type and id
    /// rewritten before each WriteFieldBegin.
    /// </summary>
    public virtual void Write(Thrift.Protocol.TProtocol oprot)
    {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DBGetRandNamesRsp");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        field.Name = "ws_link_id_";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(this.ws_link_id_);
        oprot.WriteFieldEnd();
        // A null list is left off the wire entirely. A reader receiving that struct then keeps
        // whatever list it already holds.
        if (this.rand_names != null)
        {
            field.Name = "rand_names";
            field.Type = Thrift.Protocol.TType.List;
            field.ID = 2;
            oprot.WriteFieldBegin(field);
            {
                // The list header records element type String and the count, which must equal the
                // number of WriteString calls that follow. For two names, that is a header with
                // count 2 followed by two strings.
                oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, this.rand_names.Count));
                foreach (System.String _iter2 in this.rand_names)
                {
                    oprot.WriteString(_iter2);
                }
                oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
        }
        field.Name = "result_";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(this.result_);
        oprot.WriteFieldEnd();
        // The Stop field is what ends the reader's loop. Without it, Read would take the following
        // bytes as another field header.
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    /// <summary>
    /// Appending the List goes through StringBuilder.Append(object), which calls the list's
    /// ToString. For List&lt;T&gt; that yields the generic type name, not the names themselves.
    /// </summary>
    public override string ToString()
    {
        StringBuilder __sb = new StringBuilder("DBGetRandNamesRsp(");
        __sb.Append("ws_link_id_: ");
        __sb.Append(this.ws_link_id_);
        __sb.Append(",rand_names: ");
        __sb.Append(this.rand_names);
        __sb.Append(",result_: ");
        __sb.Append(this.result_);
        __sb.Append(")");
        return __sb.ToString();
    }

}

/// <summary>
/// Carries only the name list, at id 1. DBGetRandNamesRsp sends its names at id 2 and an I64 at id
/// 1, so reading that struct with this class would skip both and leave rand_names unchanged.
/// </summary>
public class DBSendGetRandNamesToWS : Thrift.Protocol.TBase
{
    public List<System.String> rand_names = new List<System.String>();
    public DBSendGetRandNamesToWS()
    {
    }

    public DBSendGetRandNamesToWS(DBSendGetRandNamesToWS src)
    {
        Clone(src);
    }

    /// <summary>
    /// Same deep copy as DBGetRandNamesRsp.Clone, limited to the list.
    /// </summary>
    public void Clone(DBSendGetRandNamesToWS src)
    {
        this.rand_names.Clear();
        this.rand_names.Capacity = src.rand_names.Count;
        for (int i = 0; i < src.rand_names.Count; i++)
        {
            System.String elem = "";
            elem = string.Copy(src.rand_names[i]);
            this.rand_names.Add(elem);
        }
    }

    /// <summary>
    /// Only id 1 sent as a List is taken, and every other field is skipped. A struct without id 1
    /// leaves rand_names untouched.
    /// </summary>
    public virtual void Read(Thrift.Protocol.TProtocol iprot)
    {
        iprot.ReadStructBegin();
        while (true)
        {
            Thrift.Protocol.TField field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                case 1:
                    if (field.Type == Thrift.Protocol.TType.List)
                    {
                        {
                            // Clearing before reading makes Read replace an existing list rather
                            // than append to it.
                            this.rand_names.Clear();
                            Thrift.Protocol.TList _list = iprot.ReadListBegin();
                            this.rand_names.Capacity = _list.Count;
                            for (int _i0 = 0; _i0 < _list.Count; ++_i0)
                            {
                                System.String _elem1 = "";
                                _elem1 = iprot.ReadString();
                                this.rand_names.Add(_elem1);
                            }
                            iprot.ReadListEnd();
                        }
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                default:
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    public virtual void Write(Thrift.Protocol.TProtocol oprot)
    {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DBSendGetRandNamesToWS");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // The list is the only field, so a null list produces a struct holding just the Stop
        // marker.
        if (this.rand_names != null)
        {
            field.Name = "rand_names";
            field.Type = Thrift.Protocol.TType.List;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            {
                oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.String, this.rand_names.Count));
                foreach (System.String _iter2 in this.rand_names)
                {
                    oprot.WriteString(_iter2);
                }
                oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    public override string ToString()
    {
        StringBuilder __sb = new StringBuilder("DBSendGetRandNamesToWS(");
        __sb.Append("rand_names: ");
        __sb.Append(this.rand_names);
        __sb.Append(")");
        return __sb.ToString();
    }

}

/// <summary>
/// Wraps a list of PersonalWealthRankData structs at id 1, with no result or link id.
/// </summary>
public class DBGetPersWealthRankInfoListDW : Thrift.Protocol.TBase
{
    public List<PersonalWealthRankData> rank_list_ = new List<PersonalWealthRankData>();
    public DBGetPersWealthRankInfoListDW()
    {
    }

    public DBGetPersWealthRankInfoListDW(DBGetPersWealthRankInfoListDW src)
    {
        Clone(src);
    }

    /// <summary>
    /// Each element is a new PersonalWealthRankData filled through its own Clone, so the copy
    /// shares no element objects with src.
    /// </summary>
    public void Clone(DBGetPersWealthRankInfoListDW src)
    {
        // Clearing first means a Clone into a non-empty object replaces its entries instead of
        // appending to them.
        this.rank_list_.Clear();
        this.rank_list_.Capacity = src.rank_list_.Count;
        for (int i = 0; i < src.rank_list_.Count; i++)
        {
            PersonalWealthRankData elem = new PersonalWealthRankData();
            elem.Clone(src.rank_list_[i]);
            this.rank_list_.Add(elem);
        }
    }

    public virtual void Read(Thrift.Protocol.TProtocol iprot)
    {
        iprot.ReadStructBegin();
        while (true)
        {
            Thrift.Protocol.TField field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                case 1:
                    if (field.Type == Thrift.Protocol.TType.List)
                    {
                        {
                            this.rank_list_.Clear();
                            Thrift.Protocol.TList _list = iprot.ReadListBegin();
                            // Elements are created fresh and read their nested structs through
                            // PersonalWealthRankData.Read. The loop relies on each call leaving
                            // the protocol at the start of the next element.
                            this.rank_list_.Capacity = _list.Count;
                            for (int _i0 = 0; _i0 < _list.Count; ++_i0)
                            {
                                PersonalWealthRankData _elem1 = new PersonalWealthRankData();
                                _elem1.Read(iprot);
                                this.rank_list_.Add(_elem1);
                            }
                            iprot.ReadListEnd();
                        }
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                default:
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    public virtual void Write(Thrift.Protocol.TProtocol oprot)
    {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DBGetPersWealthRankInfoListDW");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        if (this.rank_list_ != null)
        {
            field.Name = "rank_list_";
            field.Type = Thrift.Protocol.TType.List;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            {
                // The list header declares Struct elements, and each element writes its own struct
                // body. The declared count must therefore equal the number of Write calls in the
                // loop.
                oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, this.rank_list_.Count));
                foreach (PersonalWealthRankData _iter2 in this.rank_list_)
                {
                    _iter2.Write(oprot);
                }
                oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    public override string ToString()
    {
        StringBuilder __sb = new StringBuilder("DBGetPersWealthRankInfoListDW(");
        __sb.Append("rank_list_: ");
        __sb.Append(this.rank_list_);
        __sb.Append(")");
        return __sb.ToString();
    }

}

/// <summary>
/// Holds the same list as DBGetPersWealthRankInfoListDW, plus result_ at id 2 and ws_link_id_ at id
/// 3.
/// </summary>
public class DBGetPersWealthRankInfoListRsp : Thrift.Protocol.TBase
{
    public List<PersonalWealthRankData> rank_list_ = new List<PersonalWealthRankData>();
    public Int16 result_ = 0;
    public long ws_link_id_ = 0;
    public DBGetPersWealthRankInfoListRsp()
    {
    }

    public DBGetPersWealthRankInfoListRsp(DBGetPersWealthRankInfoListRsp src)
    {
        Clone(src);
    }

    /// <summary>
    /// Copies the list element by element through Clone, then copies the two scalar fields.
    /// </summary>
    public void Clone(DBGetPersWealthRankInfoListRsp src)
    {
        this.rank_list_.Clear();
        this.rank_list_.Capacity = src.rank_list_.Count;
        for (int i = 0; i < src.rank_list_.Count; i++)
        {
            PersonalWealthRankData elem = new PersonalWealthRankData();
            elem.Clone(src.rank_list_[i]);
            this.rank_list_.Add(elem);
        }
        this.result_ = src.result_;
        this.ws_link_id_ = src.ws_link_id_;
    }

    /// <summary>
    /// Ids 1 to 3 map to the list, result_ and ws_link_id_. Because ws_link_id_ is id 3 here but id
    /// 1 in DBGetRandNamesRsp, a reader must use the class that matches the sender.
    /// </summary>
    public virtual void Read(Thrift.Protocol.TProtocol iprot)
    {
        iprot.ReadStructBegin();
        while (true)
        {
            Thrift.Protocol.TField field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                case 1:
                    if (field.Type == Thrift.Protocol.TType.List)
                    {
                        {
                            this.rank_list_.Clear();
                            Thrift.Protocol.TList _list = iprot.ReadListBegin();
                            this.rank_list_.Capacity = _list.Count;
                            for (int _i0 = 0; _i0 < _list.Count; ++_i0)
                            {
                                PersonalWealthRankData _elem1 = new PersonalWealthRankData();
                                _elem1.Read(iprot);
                                this.rank_list_.Add(_elem1);
                            }
                            iprot.ReadListEnd();
                        }
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == Thrift.Protocol.TType.I16)
                    {
                        this.result_ = iprot.ReadI16();
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == Thrift.Protocol.TType.I64)
                    {
                        this.ws_link_id_ = iprot.ReadI64();
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                default:
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    public virtual void Write(Thrift.Protocol.TProtocol oprot)
    {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("DBGetPersWealthRankInfoListRsp");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        // The list is optional on the wire, but result_ and ws_link_id_ below are always written.
        // A struct with a null list still carries ids 2 and 3.
        if (this.rank_list_ != null)
        {
            field.Name = "rank_list_";
            field.Type = Thrift.Protocol.TType.List;
            field.ID = 1;
            oprot.WriteFieldBegin(field);
            {
                oprot.WriteListBegin(new Thrift.Protocol.TList(Thrift.Protocol.TType.Struct, this.rank_list_.Count));
                foreach (PersonalWealthRankData _iter2 in this.rank_list_)
                {
                    _iter2.Write(oprot);
                }
                oprot.WriteListEnd();
            }
            oprot.WriteFieldEnd();
        }
        field.Name = "result_";
        field.Type = Thrift.Protocol.TType.I16;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(this.result_);
        oprot.WriteFieldEnd();
        field.Name = "ws_link_id_";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(this.ws_link_id_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    public override string ToString()
    {
        StringBuilder __sb = new StringBuilder("DBGetPersWealthRankInfoListRsp(");
        __sb.Append("rank_list_: ");
        __sb.Append(this.rank_list_);
        __sb.Append(",result_: ");
        __sb.Append(this.result_);
        __sb.Append(",ws_link_id_: ");
        __sb.Append(this.ws_link_id_);
        __sb.Append(")");
        return __sb.ToString();
    }

}

/// <summary>
/// Holds email_type_, addresser_id_, addressee_name_, subject_ and text_ at ids 1 to 5.
/// AddEmailInfoDataDD builds on this layout.
/// </summary>
public class AddEmailInfoData : Thrift.Protocol.TBase
{
    /// <summary>
    /// Read with ReadByte and written with WriteByte, so it holds values in the signed byte range
    /// -128 to 127.
    /// </summary>
    public sbyte email_type_ = 0;
    public long addresser_id_ = 0;
    public System.String addressee_name_ = "";
    public System.String subject_ = "";
    public System.String text_ = "";
    public AddEmailInfoData()
    {
    }

    public AddEmailInfoData(AddEmailInfoData src)
    {
        Clone(src);
    }

    /// <summary>
    /// string.Copy throws ArgumentNullException for a null source string, so all three strings in
    /// src must be non-null here, even though Write accepts nulls.
    /// </summary>
    public void Clone(AddEmailInfoData src)
    {
        this.email_type_ = src.email_type_;
        this.addresser_id_ = src.addresser_id_;
        this.addressee_name_ = string.Copy(src.addressee_name_);
        this.subject_ = string.Copy(src.subject_);
        this.text_ = string.Copy(src.text_);
    }

    /// <summary>
    /// Virtual so that AddEmailInfoDataDD can read a second struct after this one. Ids 3 to 5
    /// replace the strings only when they arrive as String.
    /// </summary>
    public virtual void Read(Thrift.Protocol.TProtocol iprot)
    {
        iprot.ReadStructBegin();
        while (true)
        {
            Thrift.Protocol.TField field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                case 1:
                    if (field.Type == Thrift.Protocol.TType.Byte)
                    {
                        this.email_type_ = iprot.ReadByte();
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == Thrift.Protocol.TType.I64)
                    {
                        this.addresser_id_ = iprot.ReadI64();
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == Thrift.Protocol.TType.String)
                    {
                        this.addressee_name_ = iprot.ReadString();
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == Thrift.Protocol.TType.String)
                    {
                        this.subject_ = iprot.ReadString();
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    if (field.Type == Thrift.Protocol.TType.String)
                    {
                        this.text_ = iprot.ReadString();
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                default:
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    public virtual void Write(Thrift.Protocol.TProtocol oprot)
    {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AddEmailInfoData");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        field.Name = "email_type_";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(this.email_type_);
        oprot.WriteFieldEnd();
        field.Name = "addresser_id_";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(this.addresser_id_);
        oprot.WriteFieldEnd();
        // Each string is written only when it is non-null. The two numeric fields above are always
        // present.
        if (this.addressee_name_ != null)
        {
            field.Name = "addressee_name_";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(this.addressee_name_);
            oprot.WriteFieldEnd();
        }
        if (this.subject_ != null)
        {
            field.Name = "subject_";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(this.subject_);
            oprot.WriteFieldEnd();
        }
        if (this.text_ != null)
        {
            field.Name = "text_";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(this.text_);
            oprot.WriteFieldEnd();
        }
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    public override string ToString()
    {
        StringBuilder __sb = new StringBuilder("AddEmailInfoData(");
        __sb.Append("email_type_: ");
        __sb.Append(this.email_type_);
        __sb.Append(",addresser_id_: ");
        __sb.Append(this.addresser_id_);
        __sb.Append(",addressee_name_: ");
        __sb.Append(this.addressee_name_);
        __sb.Append(",subject_: ");
        __sb.Append(this.subject_);
        __sb.Append(",text_: ");
        __sb.Append(this.text_);
        __sb.Append(")");
        return __sb.ToString();
    }

}

/// <summary>
/// Adds ws_link_id_ by extending AddEmailInfoData. On the wire this is two consecutive structs: the
/// base one with ids 1 to 5, then one holding only id 22.
/// </summary>
public class AddEmailInfoDataDD : AddEmailInfoData
{
    public long ws_link_id_ = 0;
    public AddEmailInfoDataDD()
    {
    }

    public AddEmailInfoDataDD(AddEmailInfoDataDD src)
    {
        Clone(src);
    }

    /// <summary>
    /// Overloads the base Clone rather than overriding it, because the parameter type differs.
    /// base.Clone copies the five inherited fields before ws_link_id_ is set.
    /// </summary>
    public void Clone(AddEmailInfoDataDD src)
    {
        base.Clone(src);
        this.ws_link_id_ = src.ws_link_id_;
    }

    /// <summary>
    /// Calls base.Read first, which reads the first struct through its Stop marker, then reads a
    /// second struct looking only for id 22. This order must match Write, or the base fields would
    /// be taken from the wrong struct.
    /// </summary>
    public override void Read(Thrift.Protocol.TProtocol iprot)
    {
        base.Read(iprot);
        iprot.ReadStructBegin();
        while (true)
        {
            Thrift.Protocol.TField field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                // Id 22 does not collide with the base ids 1 to 5. Any other id in this second
                // struct is skipped.
                case 22:
                    if (field.Type == Thrift.Protocol.TType.I64)
                    {
                        this.ws_link_id_ = iprot.ReadI64();
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                default:
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes the complete base struct, including its Stop field, then a separate struct for
    /// ws_link_id_. A plain AddEmailInfoData reader therefore stops after the first struct and
    /// leaves the second one unread.
    /// </summary>
    public override void Write(Thrift.Protocol.TProtocol oprot)
    {
        base.Write(oprot);
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("AddEmailInfoDataDD");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        field.Name = "ws_link_id_";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(this.ws_link_id_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    public override string ToString()
    {
        StringBuilder __sb = new StringBuilder("AddEmailInfoDataDD(");
        // Nests the base class's text, so the output reads
        // AddEmailInfoDataDD(AddEmailInfoData(...)ws_link_id_: n).
        __sb.Append(base.ToString());
        __sb.Append("ws_link_id_: ");
        __sb.Append(this.ws_link_id_);
        __sb.Append(")");
        return __sb.ToString();
    }

}

/// <summary>
/// Holds email_type_, addressee_id_, subject_, text_, an EmailAttachment struct, expire_time_ and
/// ws_link_id_. Ids run from 1 to 6 and then jump to 12.
/// </summary>
public class SysAddEmailInfoData : Thrift.Protocol.TBase
{
    public sbyte email_type_ = 0;
    public long addressee_id_ = 0;
    public System.String subject_ = "";
    public System.String text_ = "";
    /// <summary>
    /// Created non-null and refilled in place by both Clone and Read, so any other holder of this
    /// reference sees those updates.
    /// </summary>
    public EmailAttachment attachment_data_ = new EmailAttachment();
    public long expire_time_ = 0;
    public long ws_link_id_ = 0;
    public SysAddEmailInfoData()
    {
    }

    public SysAddEmailInfoData(SysAddEmailInfoData src)
    {
        Clone(src);
    }

    public void Clone(SysAddEmailInfoData src)
    {
        this.email_type_ = src.email_type_;
        this.addressee_id_ = src.addressee_id_;
        this.subject_ = string.Copy(src.subject_);
        this.text_ = string.Copy(src.text_);
        // Copies into the existing attachment object through EmailAttachment.Clone instead of
        // replacing it, so attachment_data_ must be non-null at this point.
        this.attachment_data_.Clone(src.attachment_data_);
        this.expire_time_ = src.expire_time_;
        this.ws_link_id_ = src.ws_link_id_;
    }

    public virtual void Read(Thrift.Protocol.TProtocol iprot)
    {
        iprot.ReadStructBegin();
        while (true)
        {
            Thrift.Protocol.TField field = iprot.ReadFieldBegin();
            if (field.Type == Thrift.Protocol.TType.Stop)
            {
                break;
            }
            switch (field.ID)
            {
                case 1:
                    if (field.Type == Thrift.Protocol.TType.Byte)
                    {
                        this.email_type_ = iprot.ReadByte();
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 2:
                    if (field.Type == Thrift.Protocol.TType.I64)
                    {
                        this.addressee_id_ = iprot.ReadI64();
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 3:
                    if (field.Type == Thrift.Protocol.TType.String)
                    {
                        this.subject_ = iprot.ReadString();
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 4:
                    if (field.Type == Thrift.Protocol.TType.String)
                    {
                        this.text_ = iprot.ReadString();
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 5:
                    // The nested struct is read in place into the current attachment_data_. If the
                    // wire type is wrong, the attachment keeps its earlier contents.
                    if (field.Type == Thrift.Protocol.TType.Struct)
                    {
                        this.attachment_data_.Read(iprot);
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                case 6:
                    if (field.Type == Thrift.Protocol.TType.I64)
                    {
                        this.expire_time_ = iprot.ReadI64();
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                // This reader has no cases for ids 7 to 11. Fields with those ids, like any other
                // unknown id, are skipped.
                case 12:
                    if (field.Type == Thrift.Protocol.TType.I64)
                    {
                        this.ws_link_id_ = iprot.ReadI64();
                    }
                    else
                    {
                        Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    }
                    break;
                default:
                    Thrift.Protocol.TProtocolUtil.Skip(iprot, field.Type);
                    break;
            }
            iprot.ReadFieldEnd();
        }
        iprot.ReadStructEnd();
    }

    public virtual void Write(Thrift.Protocol.TProtocol oprot)
    {
        Thrift.Protocol.TStruct struc = new Thrift.Protocol.TStruct("SysAddEmailInfoData");
        oprot.WriteStructBegin(struc);
        Thrift.Protocol.TField field = new Thrift.Protocol.TField();
        field.Name = "email_type_";
        field.Type = Thrift.Protocol.TType.Byte;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(this.email_type_);
        oprot.WriteFieldEnd();
        field.Name = "addressee_id_";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(this.addressee_id_);
        oprot.WriteFieldEnd();
        if (this.subject_ != null)
        {
            field.Name = "subject_";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 3;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(this.subject_);
            oprot.WriteFieldEnd();
        }
        if (this.text_ != null)
        {
            field.Name = "text_";
            field.Type = Thrift.Protocol.TType.String;
            field.ID = 4;
            oprot.WriteFieldBegin(field);
            oprot.WriteString(this.text_);
            oprot.WriteFieldEnd();
        }
        // A null attachment is left off the wire rather than written as an empty struct.
        if (this.attachment_data_ != null)
        {
            field.Name = "attachment_data_";
            field.Type = Thrift.Protocol.TType.Struct;
            field.ID = 5;
            oprot.WriteFieldBegin(field);
            this.attachment_data_.Write(oprot);
            oprot.WriteFieldEnd();
        }
        field.Name = "expire_time_";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(this.expire_time_);
        oprot.WriteFieldEnd();
        field.Name = "ws_link_id_";
        field.Type = Thrift.Protocol.TType.I64;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(this.ws_link_id_);
        oprot.WriteFieldEnd();
        oprot.WriteFieldStop();
        oprot.WriteStructEnd();
    }

    public override string ToString()
    {
        StringBuilder __sb = new StringBuilder("SysAddEmailInfoData(");
        __sb.Append("email_type_: ");
        __sb.Append(this.email_type_);
        __sb.Append(",addressee_id_: ");
        __sb.Append(this.addressee_id_);
        __sb.Append(",subject_: ");
        __sb.Append(this.subject_);
        __sb.Append(",text_: ");
        __sb.Append(this.text_);
        __sb.Append(",attachment_data_: ");
        // The attachment is printed as <null> when missing. A null string field adds no text at
        // all, because Append with a null string appends nothing.
        __sb.Append(this.attachment_data_ == null ? "<null>" : this.attachment_data_.ToString());
        __sb.Append(",expire_time_: ");
        __sb.Append(this.expire_time_);
        __sb.Append(",ws_link_id_: ");
        __sb.Append(this.ws_link_id_);
        __sb.Append(")");
        return __sb.ToString();
    }

}
