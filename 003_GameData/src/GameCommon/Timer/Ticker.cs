using System;

namespace GameCommon.Timer
{
	public static class Ticker
	{
		/// <summary>
		/// Milliseconds of the wall clock since 1970 (UTC).
		/// </summary>
		public static long GetTick()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		}
	}
}
