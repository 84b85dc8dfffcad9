using System.IO;
using UnityEngine;

namespace CoreSystem.Assistant
{
	/// <summary>
	/// Paths and URLs of the game's files, always with '/' separators. App files ship with the
	/// program (streaming assets); local files are written at run time (persistent data).
	/// </summary>
	public static class PathHelper
	{
		/// <summary>
		/// '\' becomes '/', and repeated separators are merged.
		/// </summary>
		public static string Adjust(string path)
		{
			if (string.IsNullOrEmpty(path))
				return string.Empty;
			path = path.Replace('\\', '/');
			while (path.Contains("//"))
				path = path.Replace("//", "/");
			return path;
		}

		public static string AdjustPath(string path)
		{
			return Adjust(path);
		}

		/// <summary>
		/// Like Adjust, but the "//" after the scheme ("http://", "file://") is kept.
		/// </summary>
		public static string AdjustUrl(string url)
		{
			if (string.IsNullOrEmpty(url))
				return string.Empty;
			int index = url.IndexOf("://");
			if (index < 0)
				return Adjust(url);
			return url.Substring(0, index + 3) + Adjust(url.Substring(index + 3));
		}

		/// <summary>
		/// Joins with one '/' between; an empty part is left out, so Combine("", "a") is "a".
		/// </summary>
		public static string Combine(string path1, string path2)
		{
			if (string.IsNullOrEmpty(path1))
				return path2 ?? string.Empty;
			if (string.IsNullOrEmpty(path2))
				return path1;
			return path1.TrimEnd('/', '\\') + "/" + path2.TrimStart('/', '\\');
		}

		public static string AppPath(string path)
		{
			return Adjust(Combine(Application.streamingAssetsPath, path));
		}

		public static string AppUrl(string path)
		{
			return "file://" + AppPath(path);
		}

		public static string LocalPath(string path)
		{
			return Adjust(Combine(Application.persistentDataPath, path));
		}

		public static string LocalUrl(string path)
		{
			return "file://" + LocalPath(path);
		}

		/// <summary>
		/// The extension with its dot, e.g. ".png"; empty if none.
		/// </summary>
		public static string GetExtension(string path)
		{
			return Path.GetExtension(path) ?? string.Empty;
		}

		public static string ChangeExtension(string path, string extension)
		{
			return Adjust(Path.ChangeExtension(path, extension));
		}

		public static string GetPathWithoutExt(string path)
		{
			string ext = GetExtension(path);
			return ext.Length == 0 ? path : path.Substring(0, path.Length - ext.Length);
		}

		public static string GetFileNameWithoutExt(string path)
		{
			return Path.GetFileNameWithoutExtension(Adjust(path));
		}

		public static string GetDirectory(string path)
		{
			return Adjust(Path.GetDirectoryName(path));
		}
	}
}
