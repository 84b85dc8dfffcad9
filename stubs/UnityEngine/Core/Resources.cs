// Stand-in for Unity's Resources, TextAsset and AssetBundle: assets are the files under the project's Assets/ folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public partial class TextAsset : Object
    {
        private byte[] m_Bytes;

        public TextAsset() : this(new byte[0])
        {
        }

        public TextAsset(byte[] bytes)
        {
            m_Bytes = bytes ?? new byte[0];
        }

        public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text ?? string.Empty))
        {
        }

        public byte[] bytes { get { return m_Bytes; } }

        public string text
        {
            get
            {
                int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
            }
        }

        public override string ToString() { return text; }
    }

    /// <summary>
    /// Reads asset files: .prefab and .asset (PrefabLoader), text-like files (TextAsset), and any extension
    /// another stand-in registers in fileLoaders. One object per file, kept until unloaded.
    /// </summary>
    public static partial class AssetFiles
    {
        private static readonly Dictionary<string, Object> ms_Loaded = new Dictionary<string, Object>();
        private static readonly string[] ms_TextExts = { ".txt", ".bytes", ".json", ".xml", ".csv", ".htm", ".html", ".yaml", ".fnt" };

        /// <summary>
        /// Loaders by lower-case extension (".png" ...), given the full file path.
        /// </summary>
        public static readonly Dictionary<string, Func<string, Object>> fileLoaders = new Dictionary<string, Func<string, Object>>();

        /// <summary>
        /// Full path of a project-relative asset path ("Assets/Resources/x.prefab").
        /// </summary>
        public static string FullPath(string assetPath)
        {
            return Path.IsPathRooted(assetPath) ? assetPath : Path.Combine(Application.projectRoot, assetPath);
        }

        public static Object Load(string file)
        {
            file = Path.GetFullPath(FullPath(file));
            Object obj;
            if (ms_Loaded.TryGetValue(file, out obj) && obj != null)
                return obj;
            if (!File.Exists(file))
                return null;
            string ext = Path.GetExtension(file).ToLowerInvariant();
            Func<string, Object> loader;
            if (ext == ".prefab")
                obj = PrefabLoader.Load(file);
            else if (ext == ".asset")
                obj = PrefabLoader.LoadScriptable(file);
            else if (Array.IndexOf(ms_TextExts, ext) >= 0)
                obj = new TextAsset(File.ReadAllBytes(file));
            else if (fileLoaders.TryGetValue(ext, out loader))
                obj = loader(file);
            else
                return null;
            if (obj != null)
            {
                if (string.IsNullOrEmpty(obj.name))
                    obj.name = Path.GetFileNameWithoutExtension(file);
                ms_Loaded[file] = obj;
            }
            return obj;
        }

        internal static void UnloadFile(string file)
        {
            ms_Loaded.Remove(Path.GetFullPath(FullPath(file)));
        }

        internal static void Unload(Object obj)
        {
            foreach (KeyValuePair<string, Object> pair in new List<KeyValuePair<string, Object>>(ms_Loaded))
            {
                if ((object)pair.Value == (object)obj)
                    ms_Loaded.Remove(pair.Key);
            }
        }

        /// <summary>
        /// The object as the asked type: itself, or for a component type the component on a
        /// prefab's root.
        /// </summary>
        internal static Object As(Object obj, Type type)
        {
            if (obj == null || type == null || type.IsInstanceOfType(obj))
                return obj;
            GameObject go = obj as GameObject;
            if (go != null && typeof(Component).IsAssignableFrom(type))
                return go.GetComponent(type);
            return null;
        }
    }

    public static partial class Resources
    {
        // Lower-case path below a Resources folder, without extension -> files.
        private static Dictionary<string, List<string>> ms_Index;

        private static Dictionary<string, List<string>> Index
        {
            get
            {
                if (ms_Index != null)
                    return ms_Index;
                ms_Index = new Dictionary<string, List<string>>();
                if (!Directory.Exists(Application.dataPath))
                    return ms_Index;
                foreach (string dir in Directory.GetDirectories(Application.dataPath, "Resources", SearchOption.AllDirectories))
                {
                    foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
                    {
                        string rel = Path.GetRelativePath(dir, file).Replace('\\', '/');
                        string key = Path.ChangeExtension(rel, null).ToLowerInvariant();
                        List<string> list;
                        if (!ms_Index.TryGetValue(key, out list))
                            ms_Index[key] = list = new List<string>();
                        list.Add(file);
                    }
                }
                return ms_Index;
            }
        }

        /// <summary>
        /// Loads by a path below any Resources folder, without extension, in any letter case.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null)
                return null;
            List<string> files;
            if (!Index.TryGetValue(path.Replace('\\', '/').Trim('/').ToLowerInvariant(), out files))
                return null;
            foreach (string file in files)
            {
                Object obj = AssetFiles.As(AssetFiles.Load(file), systemTypeInstance);
                if (obj != null)
                    return obj;
            }
            return null;
        }

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static T Load<T>(string path) where T : Object
        {
            return (T)Load(path, typeof(T));
        }

        /// <summary>
        /// Unity's UnloadAsset frees the asset's memory and rejects GameObjects. Here the object
        /// only leaves the cache and stays usable, and the next load of its file reads it anew.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload)
        {
            AssetFiles.Unload(assetToUnload);
        }

        /// <summary>
        /// Memory is the runtime's to manage; the operation is done at once.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation op = new AsyncOperation();
            op.Complete();
            return op;
        }
    }

    /// <summary>
    /// A bundle file here is JSON: {"assets": ["Assets/...", ...]}, paths from the project root;
    /// the first is the main asset.
    /// </summary>
    public partial class AssetBundle : Object
    {
        private readonly List<string> m_Paths = new List<string>();

        internal static AssetBundle FromBytes(byte[] bytes)
        {
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(bytes))
                {
                    JsonElement assets;
                    if (doc.RootElement.ValueKind != JsonValueKind.Object || !doc.RootElement.TryGetProperty("assets", out assets))
                        return null;
                    AssetBundle bundle = new AssetBundle();
                    foreach (JsonElement e in assets.EnumerateArray())
                        bundle.m_Paths.Add(e.GetString());
                    return bundle;
                }
            }
            catch (JsonException)
            {
                return null;
            }
        }

        public Object mainAsset
        {
            get { return m_Paths.Count > 0 ? AssetFiles.Load(m_Paths[0]) : null; }
        }

        public bool Contains(string name)
        {
            return Find(name) != null;
        }

        private string Find(string name)
        {
            foreach (string p in m_Paths)
            {
                if (string.Equals(Path.GetFileNameWithoutExtension(p), name, StringComparison.OrdinalIgnoreCase) || string.Equals(p, name, StringComparison.OrdinalIgnoreCase))
                    return p;
            }
            return null;
        }

        public Object Load(string name, Type type)
        {
            string p = Find(name);
            return p == null ? null : AssetFiles.As(AssetFiles.Load(p), type);
        }

        public Object Load(string name) { return Load(name, typeof(Object)); }

        public Object[] LoadAll(Type type)
        {
            List<Object> list = new List<Object>();
            foreach (string p in m_Paths)
            {
                Object o = AssetFiles.As(AssetFiles.Load(p), type);
                if (o != null)
                    list.Add(o);
            }
            return list.ToArray();
        }

        public Object[] LoadAll() { return LoadAll(typeof(Object)); }

        public void Unload(bool unloadAllLoadedObjects)
        {
            // Unity's Unload(true) destroys every object loaded from the bundle. Here those
            // objects are only dropped from the cache and stay usable, and Unload(false) leaves
            // the cache as it is.
            if (unloadAllLoadedObjects)
            {
                foreach (string p in m_Paths)
                    AssetFiles.UnloadFile(p);
            }
            m_Destroyed = true;
        }
    }
}
