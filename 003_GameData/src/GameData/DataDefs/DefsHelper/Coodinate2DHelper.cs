/*
 * Converts between float vectors and integer 2D coordinates kept in hundredths, using x plus
 * either y (Vector2) or z (Vector3) as the second axis. Set writes into the caller's object, while
 * From and Sub return one shared static instance that the next From or Sub call overwrites, so
 * copy it before calling again.
 */
using GameCommon;
using UnityEngine;

namespace GameData.DataDefs.DefsHelper
{
	public class Coodinate2DHelper
	{
		static Coodinate2D result = new Coodinate2D();

		public static void Set(Coodinate2D dest, Vector2 rVal)
		{
			
			// The int cast truncates toward zero: 2.5 becomes 250 and -0.257 becomes -25.
			dest.x_ = (int)(rVal.x * 100.0f);
			dest.y_ = (int)(rVal.y * 100.0f);
		}

		public static void Set(Coodinate2D dest, Vector3 rVal)
		{
			dest.x_ = (int)(rVal.x * 100.0f);
			dest.y_ = (int)(rVal.z * 100.0f);
		}

		public static Coodinate2D From(Vector2 rVal)
		{
			result.x_ = (int)(rVal.x * 100.0f);
			result.y_ = (int)(rVal.y * 100.0f);
			return result;
		}

		public static Coodinate2D From(Vector3 rVal)
		{
			result.x_ = (int)(rVal.x * 100.0f);
			result.y_ = (int)(rVal.z * 100.0f);
			return result;
		}

		public static Coodinate2D Sub(Coodinate2D lVal, Coodinate2D rVal)
		{
			result.x_ = lVal.x_ - rVal.x_;
			result.y_ = lVal.y_ - rVal.y_;
			return result;
		}

		public static Vector2 GetVector2(Coodinate2D val)
		{
			Vector2 result = default(Vector2);
			result.x = (float)val.x_ / 100.0f;
			result.y = (float)val.y_ / 100.0f;
			return result;
		}

		public static Vector3 GetVector3(Coodinate2D val)
		{
			Vector3 result = default(Vector3);
			result.x = (float)val.x_ / 100.0f;
			result.z = (float)val.y_ / 100.0f;
			return result;
		}
	}
}
