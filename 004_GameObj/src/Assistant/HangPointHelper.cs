/*
 * Builds a static lookup from hang-point entries written as "key:value" and answers lookups by
 * key, returning an empty string for unknown keys. Initialize never clears earlier entries, so
 * repeated calls merge, and a later entry for the same key replaces the earlier value.
 */
using System;
using System.Collections.Generic;
using CoreSystem.Basis;

namespace GameObj.Assistant
{
	public static class HangPointHelper
	{
		#region Field		
		private static Map<string, string> ms_HangPointMap = new Map<string, string>();
		#endregion
		
		#region Method
		public static void Initialize(List<string> hangPointList)
		{
			for (int i = 0; i < hangPointList.Count; i++)
			{
				string hangPoint = hangPointList[i];
				string[] hangPointName = hangPoint.Split(new char[] {':'});
				
				// Entries with no colon, or with more than one, are skipped.
				if (hangPointName.Length != 2)
				{
					continue;
				}

				if (!ms_HangPointMap.ContainsKey(hangPointName[0]))
				{
					ms_HangPointMap.Add(hangPointName[0], hangPointName[1]);
				}
				else
				{
					ms_HangPointMap[hangPointName[0]] = hangPointName[1];
				}
			}
		}
		
		public static string Get(string hangPoint)
		{
			string refHangPoint = string.Empty;
			if (!ms_HangPointMap.TryGetValue(hangPoint, out refHangPoint))
			{
				return string.Empty;
			}

			return refHangPoint;
		}
		#endregion
	}
}
