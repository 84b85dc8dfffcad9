/*
 * Describes per-id resource records and a container that maps an int id to such a record. Each
 * record holds two integer ids and three path strings, and both classes provide Thrift
 * serialization, deep copy and debug text. The container's Read and Write hand each map value to
 * RoleResCfgData.Read and Write, so the record's field ids 1 to 5 form the nested layout inside
 * container field 1. On read, a field with an unknown id or an unexpected type is skipped and
 * keeps its previous value.
 */
using System;
using System.Text;
using Thrift.Protocol;
using CoreSystem;
using CoreSystem.Basis;
 
// RoleResCfgData
public class RoleResCfgData : TBase {	
	// res_id_
	public int res_id_ = 0;
	
	// skill_res_id_
	public int skill_res_id_ = 0;
	
	// prefab_path_
	public string prefab_path_ = "";
	
	// skin_path_
	public string skin_path_ = "";
	
	// nude_path_
	public string nude_path_ = "";
	
	// RoleResCfgData
	public RoleResCfgData() {
	}
	 
	public  RoleResCfgData(RoleResCfgData src) {
		Clone(src);
	}
	
	public  void Clone(RoleResCfgData src) {
		res_id_ = src.res_id_;
		
		skill_res_id_ = src.skill_res_id_;
		
		// string.Copy throws ArgumentNullException on null, so all three source paths must be
		// non-null for Clone to finish; the integer fields are already overwritten if it fails
		// here.
		prefab_path_ = string.Copy(src.prefab_path_);
		
		skin_path_ = string.Copy(src.skin_path_);
		
		nude_path_ = string.Copy(src.nude_path_);
		
	}
	
	
	public virtual void Read (TProtocol iprot)
	{
		iprot.ReadStructBegin();
		while (true)
        {
			TField field = iprot.ReadFieldBegin();
			if (field.Type == TType.Stop){ 
				break;
			}
			switch (field.ID)
			{
				// Each case checks the wire type as well as the id; a field 1 sent as a string,
				// for example, is skipped and res_id_ keeps its prior value.
				case 1:
					if (field.Type == TType.I32) {
						res_id_ = iprot.ReadI32();
						
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 2:
					if (field.Type == TType.I32) {
						skill_res_id_ = iprot.ReadI32();
						
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 3:
					if (field.Type == TType.String) {
						prefab_path_ = iprot.ReadString();
						
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 4:
					if (field.Type == TType.String) {
						skin_path_ = iprot.ReadString();
						
					} else { 
						TProtocolUtil.Skip(iprot, field.Type);
					}
					break;
				case 5:
					if (field.Type == TType.String) {
						nude_path_ = iprot.ReadString();
						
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
	
	public virtual void Write (TProtocol oprot) {
		TStruct struc = new TStruct("RoleResCfgData");
		oprot.WriteStructBegin(struc);
		// The two int fields are always written, while each path is written only when non-null. A
		// null path is therefore absent on the wire, and a reader keeps its own default for it.
		TField field = new TField();
		field.Name = "res_id_";
		field.Type = TType.I32;
		field.ID = 1;
		oprot.WriteFieldBegin(field);
		
		oprot.WriteI32(res_id_);
		oprot.WriteFieldEnd();
		field.Name = "skill_res_id_";
		field.Type = TType.I32;
		field.ID = 2;
		oprot.WriteFieldBegin(field);
		
		oprot.WriteI32(skill_res_id_);
		oprot.WriteFieldEnd();
		if (prefab_path_ != null) {
			field.Name = "prefab_path_";
			field.Type = TType.String;
			field.ID = 3;
			oprot.WriteFieldBegin(field);
			
			oprot.WriteString(prefab_path_);
			oprot.WriteFieldEnd();
		}
		if (skin_path_ != null) {
			field.Name = "skin_path_";
			field.Type = TType.String;
			field.ID = 4;
			oprot.WriteFieldBegin(field);
			
			oprot.WriteString(skin_path_);
			oprot.WriteFieldEnd();
		}
		if (nude_path_ != null) {
			field.Name = "nude_path_";
			field.Type = TType.String;
			field.ID = 5;
			oprot.WriteFieldBegin(field);
			
			oprot.WriteString(nude_path_);
			oprot.WriteFieldEnd();
		}
		
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
	
	public override string ToString() {
		StringBuilder __sb = new StringBuilder("RoleResCfgData(");
		__sb.Append("res_id_: ");
		__sb.Append(res_id_);
		__sb.Append(",skill_res_id_: ");
		__sb.Append(skill_res_id_);
		__sb.Append(",prefab_path_: ");
		__sb.Append(prefab_path_);
		__sb.Append(",skin_path_: ");
		__sb.Append(skin_path_);
		__sb.Append(",nude_path_: ");
		__sb.Append(nude_path_);
		__sb.Append(")");
		return __sb.ToString();
	}
	
}
 
// RoleResCfg
public class RoleResCfg : TBase {	
	// res_map_
	public CoreSystem.Basis.Map<int, RoleResCfgData> res_map_ = new CoreSystem.Basis.Map<int, RoleResCfgData>(0);
	
	// RoleResCfg
	public RoleResCfg() {
	}
	 
	public  RoleResCfg(RoleResCfg src) {
		Clone(src);
	}
	
	public  void Clone(RoleResCfg src) {
		int k0 = 0;
		RoleResCfgData v0 = new RoleResCfgData();
		// Each value is a new RoleResCfgData filled by its own Clone, so the copied map owns
		// separate records, and later edits to one map's records do not reach the other.
		res_map_.Reset(src.res_map_.Count);
		
		CoreSystem.Basis.Map<int, RoleResCfgData>.Enumerator enumres_map = src.res_map_.GetEnumerator();
		while(enumres_map.MoveNext()) {
			k0 = 0;
			v0 = new RoleResCfgData();
			
			k0 = enumres_map.Current.Key;
			
			
			v0.Clone(enumres_map.Current.Value);
			
			res_map_[k0] = v0;
		}
	}
	
	
	public virtual void Read (TProtocol iprot)
	{
		iprot.ReadStructBegin();
		
		int k0 = 0;
		RoleResCfgData v0 = new RoleResCfgData();
		while (true)
        {
			TField field = iprot.ReadFieldBegin();
			if (field.Type == TType.Stop){ 
				break;
			}
			
			switch (field.ID)
			{
				case 1:
					if (field.Type == TType.Map) {
						res_map_.Clear();
						{
							TMap _map = iprot.ReadMapBegin();
							res_map_.Reset(_map.Count);
							for( int _i_i = 0; _i_i < _map.Count; ++_i_i)
							{
								k0 = 0;
								// A fresh record for each entry keeps keys from sharing one object
								// that later iterations would overwrite.
								v0 = new RoleResCfgData();
								
								// Each entry is an I32 key followed directly by a nested struct.
								// v0.Read consumes that struct up to its own stop marker, which
								// leaves the stream positioned at the next key.
								k0 = iprot.ReadI32();
								
								
								v0.Read(iprot);
								
								
								res_map_[k0] = v0;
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
	
	public virtual void Write (TProtocol oprot) {
		TStruct struc = new TStruct("RoleResCfg");
		oprot.WriteStructBegin(struc);
		TField field = new TField();
		if (res_map_ != null) {
			field.Name = "res_map_";
			field.Type = TType.Map;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			
			// The map header declares I32 keys, Struct values and the current count, and Read uses
			// that count to know how many key/struct pairs follow.
			oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, res_map_.Count));
			CoreSystem.Basis.Map<int, RoleResCfgData>.Enumerator enumres_map = res_map_.GetEnumerator();
			while(enumres_map.MoveNext()) {
				
				oprot.WriteI32(enumres_map.Current.Key);
				enumres_map.Current.Value.Write(oprot);
				
			}
			
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
		}
		
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
	
	public override string ToString() {
		StringBuilder __sb = new StringBuilder("RoleResCfg(");
		__sb.Append("res_map_: ");
		__sb.Append(res_map_);
		__sb.Append(")");
		return __sb.ToString();
	}
	
}
