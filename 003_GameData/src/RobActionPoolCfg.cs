/*
 * Holds a table from short keys to lists of strings, and moves it to and from a Thrift protocol
 * stream. Read parses field 1 as a map of I16 keys to string lists. Write emits the same shape and
 * ends with a stop marker. Clone builds a deep copy with fresh lists and copied strings. Read and
 * Write must agree on field id 1 and on the I16, List and String types, because Read skips any
 * field whose id or type does not match.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Thrift.Protocol;
using CoreSystem;
using CoreSystem.Basis;
 
// RobActionPoolCfg
public class RobActionPoolCfg : TBase {	
	// rob_action_map
	public CoreSystem.Basis.Map<short, List<string>> rob_action_map = new CoreSystem.Basis.Map<short, List<string>>(0);
	
	// RobActionPoolCfg
	public RobActionPoolCfg() {
	}
	 
	public  RobActionPoolCfg(RobActionPoolCfg src) {
		Clone(src);
	}
	
	public  void Clone(RobActionPoolCfg src) {
		short k0 = 0;
		List<string> v0 = new List<string>();
		int i1 = 0;
		string v1 = "";
		rob_action_map.Reset(src.rob_action_map.Count);
		
		// Each source entry gets a new list, so the copy and the source never share a list. With
		// entries 1→["a"] and 2→["b","c"], the copy ends with two separate lists of sizes 1 and 2.
		CoreSystem.Basis.Map<short, List<string>>.Enumerator enumrob_action_map = src.rob_action_map.GetEnumerator();
		while(enumrob_action_map.MoveNext()) {
			k0 = 0;
			v0 = new List<string>();
			
			k0 = enumrob_action_map.Current.Key;
			
			v0.Clear();
			v0.Capacity = enumrob_action_map.Current.Value.Count;
			for(i1 = 0; i1 < enumrob_action_map.Current.Value.Count; ++i1) {
				v1 = "";
				// string.Copy throws ArgumentNullException for a null element, so every string in
				// the source lists must be non-null for Clone to finish.
				v1 = string.Copy(enumrob_action_map.Current.Value[i1]);
				
				v0.Add(v1);
			}
			
			rob_action_map[k0] = v0;
		}
	}
	
	
	public virtual void Read (TProtocol iprot)
	{
		iprot.ReadStructBegin();
		
		short k0 = 0;
		List<string> v0 = new List<string>();
		int i1 = 0;
		string v1 = "";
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
						// Earlier contents are dropped only when a field 1 of map type arrives; if
						// the stream lacks it, the map keeps whatever it held before Read.
						rob_action_map.Clear();
						{
							TMap _map = iprot.ReadMapBegin();
							rob_action_map.Reset(_map.Count);
							for( int _i_i = 0; _i_i < _map.Count; ++_i_i)
							{
								k0 = 0;
								// A new list per key is required, since reusing one instance would
								// make every key refer to the same list of strings.
								v0 = new List<string>();
								
								k0 = iprot.ReadI16();
								
								v0.Clear();
								{
									TList _list_v0 = iprot.ReadListBegin();
									v0.Capacity = _list_v0.Count;
									for( int _i_v0 = 0; _i_v0 < _list_v0.Count; ++_i_v0)
									{
										v1 = "";
										v1 = iprot.ReadString();
										
										v0.Add(v1);
									}
									iprot.ReadListEnd();
								}
								
								rob_action_map[k0] = v0;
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
		TStruct struc = new TStruct("RobActionPoolCfg");
		oprot.WriteStructBegin(struc);
		TField field = new TField();
		if (rob_action_map != null) {
			field.Name = "rob_action_map";
			field.Type = TType.Map;
			field.ID = 1;
			oprot.WriteFieldBegin(field);
			
			// On the wire, key 3 with ["x","y"] becomes I16 3, then a list header of type String
			// and count 2, then the two strings.
			oprot.WriteMapBegin(new TMap(TType.I16, TType.List, rob_action_map.Count));
			CoreSystem.Basis.Map<short, List<string>>.Enumerator enumrob_action_map = rob_action_map.GetEnumerator();
			while(enumrob_action_map.MoveNext()) {
				
				oprot.WriteI16(enumrob_action_map.Current.Key);
				oprot.WriteListBegin(new TList(TType.String, enumrob_action_map.Current.Value.Count));
				
				for(int i1 = 0; i1 < enumrob_action_map.Current.Value.Count; i1++) {
					oprot.WriteString(enumrob_action_map.Current.Value[i1]);
				}
				oprot.WriteListEnd();
				
			}
			
			oprot.WriteMapEnd();
			oprot.WriteFieldEnd();
		}
		
		// The stop marker is what ends the field loop in Read; without it a reader would keep
		// consuming bytes past this struct.
		oprot.WriteFieldStop();
		oprot.WriteStructEnd();
	}
	
	public override string ToString() {
		StringBuilder __sb = new StringBuilder("RobActionPoolCfg(");
		__sb.Append("rob_action_map: ");
		__sb.Append(rob_action_map);
		__sb.Append(")");
		return __sb.ToString();
	}
	
}
