/*
 * Packs small ids into integers as bit fields and unpacks them again: a type word, a scene id and
 * a 64-bit NPC id.
 */
namespace GameObj
{
	using UnityEngine;
	using GameData;

	public class BaseTypePolicy
	{
		public static short GenType( byte flag, byte baseType, byte subType )
		{
			// Flag goes in bits 12-15, base type in bits 8-11 and sub type in bits 0-7, e.g. flag
			// 1, base 2, sub 3 gives 0x1203.
			int type = flag & 0x0F;
			type = (type << 4) | (baseType & 0x0F);
			type = (type << 8) | subType;
			return (short)type;
		}

		public static byte Flag( short typeFlag )
		{
			return (byte)((typeFlag >> 12) & 0x0F);
		}

		public static byte BaseType( short typeFlag )
		{
			return (byte)((typeFlag >> 8) & 0x0F);
		}

		public static byte SubType( short type )
		{
			return (byte)(type & 0xFF);
		}
	}

	public class SceneIDPolicy
	{
		public static int GenID( short lineNo, short sceneNo )
		{
			int id = lineNo;
			id = (id << 16) | (ushort)sceneNo;
			return id;
		}

		public static short GetLineNo( int id )
		{
			return (short)((id >> 16) & 0xFFFF);
		}

		public static short GetSceneNo( int id )
		{
			return (short)(id & 0xFFFF);
		}
	}

	public class NpcIDPolicy
	{
		public static long GenID( short classID, short orgID, short dynamicID )
		{
			// Class goes in bits 32-47, org in bits 16-31 and dynamic in bits 0-15, e.g. class 7,
			// org 1, dynamic 3 gives 0x700010003.
			ulong id = (ushort)classID;
			id = (id << 16) | (ushort)orgID;
			id = (id << 16) | (ushort)dynamicID;
			return (long)id;
		}

		public static short GetClassID( long id )
		{
			return (short)((id >> 32) & 0xFFFF);
		}

		public static short GetOrgID( long id )
		{
			return (short)((id >> 16) & 0xFFFF);
		}

		public static short GetDynamicID( long id )
		{
			return (short)(id & 0xFFFF);
		}
	}
}
