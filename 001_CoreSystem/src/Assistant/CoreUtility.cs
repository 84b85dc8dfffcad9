using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CoreSystem.Assistant
{
	/// <summary>
	/// Engine chores shared by all parts: destroying, activating, attaching, quitting, hashing.
	/// </summary>
	public static class CoreUtility
	{
		// Extensions of assets that are used as they are rather than instantiated.
		private static readonly string[] ms_SourceExts = { ".png", ".jpg", ".jpeg", ".tga", ".psd", ".bmp", ".wav", ".mp3", ".ogg",
			".txt", ".bytes", ".xml", ".json", ".mat", ".asset", ".anim", ".controller", ".shader", ".ttf", ".fontsettings" };

		private struct LocalTransform
		{
			public Vector3 position;
			public Quaternion rotation;
			public Vector3 scale;
		}

		private static readonly Dictionary<Transform, LocalTransform> ms_SavedTransforms = new Dictionary<Transform, LocalTransform>();

		public static void Destroy(Object obj)
		{
			if (obj != null)
				Object.Destroy(obj);
		}

		public static void DestroyImmediate(Object obj)
		{
			if (obj != null)
				Object.DestroyImmediate(obj);
		}

		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
		{
			if (obj != null)
				Object.DestroyImmediate(obj, allowDestroyingAssets);
		}

		/// <summary>
		/// Null-safe, and only touches the object when the flag changes.
		/// </summary>
		public static void SetActive(GameObject go, bool active)
		{
			if (go != null && go.activeSelf != active)
				go.SetActive(active);
		}

		/// <summary>
		/// The same for the object a component sits on; also callable as comp.SetActive(flag).
		/// </summary>
		public static void SetActive(this Component comp, bool active)
		{
			if (comp != null)
				SetActive(comp.gameObject, active);
		}

		/// <summary>
		/// True for a loaded prefab or a part of one (in no scene), false for a scene object or null.
		/// </summary>
		public static bool IsAsset(Object obj)
		{
			GameObject go = obj is Component ? ((Component)obj).gameObject : obj as GameObject;
			return go != null && !go.scene.IsValid();
		}

		public static bool IsSourceAssetByExt(string extension)
		{
			return Array.IndexOf(ms_SourceExts, (extension ?? string.Empty).ToLowerInvariant()) >= 0;
		}

		public static bool CheckIsUrl(string text)
		{
			return !string.IsNullOrEmpty(text) && text.Contains("://");
		}

		/// <summary>
		/// Re-parents keeping the world placement.
		/// </summary>
		public static void AttachChild(Transform parent, Transform child)
		{
			child.parent = parent;
		}

		public static void SaveLocalTransform(Transform t)
		{
			ms_SavedTransforms[t] = new LocalTransform { position = t.localPosition, rotation = t.localRotation, scale = t.localScale };
		}

		/// <summary>
		/// Puts back the local values saved by SaveLocalTransform, or identity values if none.
		/// </summary>
		public static void NormalizeTransform(Transform t)
		{
			LocalTransform saved;
			if (!ms_SavedTransforms.TryGetValue(t, out saved))
				saved = new LocalTransform { position = Vector3.zero, rotation = Quaternion.identity, scale = Vector3.one };
			ms_SavedTransforms.Remove(t);
			t.localPosition = saved.position;
			t.localRotation = saved.rotation;
			t.localScale = saved.scale;
		}

		public static void GCCollect(bool deepMode)
		{
			GC.Collect();
			if (deepMode)
			{
				GC.WaitForPendingFinalizers();
				GC.Collect();
			}
		}

		public static void Quit()
		{
			Application.Quit();
		}

		/// <summary>
		/// Lower-case hex MD5 of the file.
		/// </summary>
		public static string MD5HashFromFile(string path)
		{
			using (FileStream stream = File.OpenRead(path))
			using (MD5 md5 = MD5.Create())
				return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", string.Empty).ToLowerInvariant();
		}
	}
}
