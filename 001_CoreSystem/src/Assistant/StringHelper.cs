using System;

namespace CoreSystem.Assistant
{
	/// <summary>
	/// String comparisons and version texts. A version is "a.b.c.d" (each part 0-255); a text
	/// ending in '*' asks for a full redownload.
	/// </summary>
	public static class StringHelper
	{
		private const char redownloadMark = '*';

		public static bool Equals(string a, string b)
		{
			return string.Equals(a, b, StringComparison.Ordinal);
		}

		public static bool IEquals(string a, string b)
		{
			return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// The first line, trimmed, without the redownload mark.
		/// </summary>
		public static string CorrectVersion(string version)
		{
			if (string.IsNullOrEmpty(version))
				return string.Empty;
			string line = version.Split('\n')[0].Trim();
			return line.TrimEnd(redownloadMark).Trim();
		}

		public static bool IsNeedRedownload(string version)
		{
			return !string.IsNullOrEmpty(version) && version.Split('\n')[0].Trim().EndsWith(redownloadMark.ToString());
		}

		/// <summary>
		/// "a.b.c.d" packed as a << 24 | b << 16 | c << 8 | d, so numbers order as versions; missing
		/// or unreadable parts count as 0.
		/// </summary>
		public static uint GetVersionNumber(string version)
		{
			string[] parts = CorrectVersion(version).Split('.');
			uint number = 0;
			for (int i = 0; i < 4; i++)
			{
				uint part = 0;
				if (i < parts.Length)
					uint.TryParse(parts[i], out part);
				number = (number << 8) | Math.Min(part, 255u);
			}
			return number;
		}
	}
}
