/*
 * Byte IDs for collider groups; bullets tag their effects with BULLET.
 */
using UnityEngine;

namespace GameObj
{
	public class CollisionGroups
	{
		public const byte SKILL = 0;
		public const byte BULLET = 1;
		public const byte MAX = 2;
	}
}
