// Stand-in for Unity's prefab assets. A .prefab here is JSON: one object with its children, components and serialized fields:
//   { "name": "Root", "active": true, "layer": 0, "tag": "Untagged", "position": [0,0,0], "rotation": [0,0,0] (Euler degrees), "scale": [1,1,1],
//     "components": [ { "type": "Full.Type.Name", "enabled": true, "fields": { "fieldName": value, ... } } ],
//     "children": [ { ...same shape... } ] }
//   Values: numbers, strings (an enum takes its member name or number), true/false, null; arrays for T[] and List<T>;
//   [x,y,z,w] or {"x":..} for vectors and quaternions, [r,g,b,a] or {"r":..} for Color, {"x","y","width","height"} for Rect;
//   a JSON object for a [Serializable] class or struct, field by field (for a field of an abstract class, "type" names the
//   class of the value); an engine component's value kept in a property is named by the property. References:
//   {"ref": "Child/Grand"} an object of this prefab by path from the root ("" is the root): the GameObject, its Transform, or the
//   component of the field's type (or of "component": "Full.Type.Name"); {"asset": "Assets/Resources/X.prefab"} another asset file.
// A .asset file (a ScriptableObject) is JSON too: { "type": "Full.Type.Name", "fields": { ...as above... } }.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static partial class PrefabLoader
    {
        /// <summary>
        /// Reads a prefab file into an asset GameObject (outside the scene; Instantiate puts copies in).
        /// </summary>
        public static GameObject Load(string file)
        {
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }))
                {
                    List<KeyValuePair<Component, JsonElement>> pending = new List<KeyValuePair<Component, JsonElement>>();
                    // Fields are set only after the whole tree is built, so a "ref" can name an
                    // object built later, such as a child listed after the component that points
                    // to it.
                    GameObject root = Build(doc.RootElement, null, Path.GetFileNameWithoutExtension(file), pending);
                    foreach (KeyValuePair<Component, JsonElement> p in pending)
                        SetFields(p.Key, p.Value, root, file);
                    return root;
                }
            }
            catch (Exception e) when (e is JsonException || e is InvalidOperationException || e is FormatException || e is IOException)
            {
                Debug.LogError("Prefab " + file + " unreadable: " + e.Message);
                return null;
            }
        }

        /// <summary>
        /// Reads a .asset file into the ScriptableObject it holds.
        /// </summary>
        public static ScriptableObject LoadScriptable(string file)
        {
            try
            {
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file), new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true }))
                {
                    string typeName = doc.RootElement.GetProperty("type").GetString();
                    Type type = ScriptAssemblies.FindType(typeName);
                    if (type == null || !typeof(ScriptableObject).IsAssignableFrom(type))
                    {
                        Debug.LogWarning("Asset " + file + ": no ScriptableObject type " + typeName);
                        return null;
                    }
                    ScriptableObject asset = ScriptableObject.CreateInstance(type);
                    JsonElement fields;
                    if (doc.RootElement.TryGetProperty("fields", out fields))
                        SetFields(asset, fields, null, file);
                    return asset;
                }
            }
            catch (Exception e) when (e is JsonException || e is InvalidOperationException || e is FormatException || e is IOException || e is KeyNotFoundException)
            {
                Debug.LogError("Asset " + file + " unreadable: " + e.Message);
                return null;
            }
        }

        private static GameObject Build(JsonElement e, Transform parent, string defaultName, List<KeyValuePair<Component, JsonElement>> pending)
        {
            JsonElement v;
            string name = e.TryGetProperty("name", out v) ? v.GetString() : defaultName;
            GameObject go = new GameObject(name, true);
            if (parent != null)
                go.transform.SetParent(parent, false);
            if (e.TryGetProperty("active", out v))
                go.SetActive(v.GetBoolean());
            if (e.TryGetProperty("layer", out v))
                go.layer = v.GetInt32();
            if (e.TryGetProperty("tag", out v))
                go.tag = v.GetString();
            if (e.TryGetProperty("position", out v))
                go.transform.localPosition = (Vector3)ReadValue(v, typeof(Vector3), null, null);
            if (e.TryGetProperty("rotation", out v))
                go.transform.localRotation = Quaternion.Euler((Vector3)ReadValue(v, typeof(Vector3), null, null));
            if (e.TryGetProperty("scale", out v))
                go.transform.localScale = (Vector3)ReadValue(v, typeof(Vector3), null, null);
            if (e.TryGetProperty("components", out v))
            {
                foreach (JsonElement ce in v.EnumerateArray())
                {
                    string typeName = ce.GetProperty("type").GetString();
                    Type type = ScriptAssemblies.FindType(typeName);
                    if (type == null || !typeof(Component).IsAssignableFrom(type))
                    {
                        Debug.LogWarning("Prefab object " + name + ": no component type " + typeName);
                        continue;
                    }
                    // Unity allows one component of a type marked DisallowMultipleComponent per
                    // object. Here a second entry for such a type fills the one already there,
                    // while each entry of any other type adds a new component.
                    Component c = type == typeof(Transform) ? go.transform : go.GetComponent(type) != null && type.IsDefined(typeof(DisallowMultipleComponent), true) ? go.GetComponent(type) : go.AddComponent(type);
                    JsonElement f;
                    if (ce.TryGetProperty("enabled", out f) && c is Behaviour)
                        ((Behaviour)c).enabled = f.GetBoolean();
                    if (ce.TryGetProperty("fields", out f))
                        pending.Add(new KeyValuePair<Component, JsonElement>(c, f));
                }
            }
            if (e.TryGetProperty("children", out v))
            {
                foreach (JsonElement child in v.EnumerateArray())
                    Build(child, go.transform, "GameObject", pending);
            }
            return go;
        }

        private static void SetFields(object target, JsonElement fields, GameObject root, string file)
        {
            foreach (JsonProperty p in fields.EnumerateObject())
            {
                FieldInfo f = SceneCloner.FindField(target.GetType(), p.Name) ?? SceneCloner.FindField(target.GetType(), "<" + p.Name + ">k__BackingField");
                // A "type" key that matches no field is the class name ReadValue uses for an
                // abstract field type, so it is skipped without a warning.
                if (f == null && p.Name == "type")
                    continue;
                if (f == null)
                {
                    Debug.LogWarning("Prefab " + Path.GetFileName(file) + ": " + target.GetType().Name + " has no field " + p.Name);
                    continue;
                }
                f.SetValue(target, ReadValue(p.Value, f.FieldType, root, file));
            }
        }

        private static float F(JsonElement a, int i) { return i < a.GetArrayLength() ? a[i].GetSingle() : 0f; }

        private static float F(JsonElement o, string name, float def)
        {
            JsonElement v;
            return o.TryGetProperty(name, out v) ? v.GetSingle() : def;
        }

        /// <summary>
        /// Converts a JSON value to a field's type; root and file give references their context.
        /// </summary>
        public static object ReadValue(JsonElement e, Type t, GameObject root, string file)
        {
            if (e.ValueKind == JsonValueKind.Null)
                return t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t == typeof(string))
                return e.ValueKind == JsonValueKind.String ? e.GetString() : e.GetRawText();
            if (t.IsEnum)
                return e.ValueKind == JsonValueKind.String ? Enum.Parse(t, e.GetString(), true) : Enum.ToObject(t, e.GetInt64());
            if (t == typeof(bool))
                return e.GetBoolean();
            // A JSON number bound for an integer field goes through Convert.ChangeType, which
            // rounds half to even, so 2.5 gives 2 and 3.5 gives 4. A string is parsed with the
            // invariant culture.
            if (t.IsPrimitive)
                return Convert.ChangeType(e.ValueKind == JsonValueKind.String ? (object)e.GetString() : e.GetDouble(), t, System.Globalization.CultureInfo.InvariantCulture);
            if (t == typeof(Vector2))
                return e.ValueKind == JsonValueKind.Array ? new Vector2(F(e, 0), F(e, 1)) : new Vector2(F(e, "x", 0f), F(e, "y", 0f));
            if (t == typeof(Vector3))
                return e.ValueKind == JsonValueKind.Array ? new Vector3(F(e, 0), F(e, 1), F(e, 2)) : new Vector3(F(e, "x", 0f), F(e, "y", 0f), F(e, "z", 0f));
            if (t == typeof(Vector4))
                return e.ValueKind == JsonValueKind.Array ? new Vector4(F(e, 0), F(e, 1), F(e, 2), F(e, 3)) : new Vector4(F(e, "x", 0f), F(e, "y", 0f), F(e, "z", 0f), F(e, "w", 0f));
            if (t == typeof(Quaternion))
                return e.ValueKind == JsonValueKind.Array ? new Quaternion(F(e, 0), F(e, 1), F(e, 2), F(e, 3)) : new Quaternion(F(e, "x", 0f), F(e, "y", 0f), F(e, "z", 0f), F(e, "w", 1f));
            // Missing array entries read as 0, except that a color array of three entries gets
            // alpha 1, so [1,0,0] is opaque red.
            if (t == typeof(Color))
                return e.ValueKind == JsonValueKind.Array ? new Color(F(e, 0), F(e, 1), F(e, 2), e.GetArrayLength() > 3 ? F(e, 3) : 1f) : new Color(F(e, "r", 0f), F(e, "g", 0f), F(e, "b", 0f), F(e, "a", 1f));
            if (t == typeof(Color32))
                return (Color32)(Color)ReadValue(e, typeof(Color), root, file);
            if (t == typeof(Rect))
                return new Rect(F(e, "x", 0f), F(e, "y", 0f), F(e, "width", 0f), F(e, "height", 0f));
            if (t == typeof(LayerMask))
                return (LayerMask)e.GetInt32();
            if (typeof(Object).IsAssignableFrom(t))
                return ReadReference(e, t, root, file);
            if (t.IsArray)
            {
                Type et = t.GetElementType();
                Array a = Array.CreateInstance(et, e.GetArrayLength());
                int i = 0;
                foreach (JsonElement item in e.EnumerateArray())
                    a.SetValue(ReadValue(item, et, root, file), i++);
                return a;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                Type et = t.GetGenericArguments()[0];
                IList list = (IList)Activator.CreateInstance(t);
                foreach (JsonElement item in e.EnumerateArray())
                    list.Add(ReadValue(item, et, root, file));
                return list;
            }
            JsonElement concrete;
            if (t.IsAbstract && e.TryGetProperty("type", out concrete))
                t = ScriptAssemblies.FindType(concrete.GetString());
            object obj = SceneCloner.CreateInstance(t);
            SetFields(obj, e, root, file);
            return obj;
        }

        private static Object ReadReference(JsonElement e, Type t, GameObject root, string file)
        {
            JsonElement v;
            if (e.TryGetProperty("asset", out v))
            {
                Object asset = AssetFiles.Load(v.GetString());
                if (asset == null)
                    Debug.LogWarning("Prefab " + Path.GetFileName(file) + ": asset not found " + v.GetString());
                return AssetFiles.As(asset, t);
            }
            if (!e.TryGetProperty("ref", out v) || root == null)
                return null;
            Transform target = root.transform.Find(v.GetString());
            if (target == null)
            {
                Debug.LogWarning("Prefab " + Path.GetFileName(file) + ": no object at " + v.GetString());
                return null;
            }
            JsonElement c;
            Type want = e.TryGetProperty("component", out c) ? ScriptAssemblies.FindType(c.GetString()) : t;
            if (want == null)
                return null;
            if (want.IsInstanceOfType(target.gameObject) || want == typeof(Object))
                return target.gameObject;
            return typeof(Component).IsAssignableFrom(want) ? target.gameObject.GetComponent(want) : null;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed partial class DisallowMultipleComponent : Attribute { }

    /// <summary>
    /// The game's script assemblies, loaded from the program's folder as the engine would at start.
    /// </summary>
    public static partial class ScriptAssemblies
    {
        private static bool ms_Loaded;
        private static readonly Dictionary<string, Type> ms_Types = new Dictionary<string, Type>();

        public static void LoadAll()
        {
            if (ms_Loaded)
                return;
            ms_Loaded = true;
            foreach (string dll in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
            {
                try
                {
                    AssemblyName name = AssemblyName.GetAssemblyName(dll);
                    Assembly.Load(name);
                }
                catch (Exception e) when (e is BadImageFormatException || e is FileLoadException || e is FileNotFoundException)
                {
                }
            }
        }

        public static Type FindType(string fullName)
        {
            Type t;
            // Only found types are cached, so an unknown name scans every loaded assembly again on
            // each call. When several assemblies define the name, the first one listed wins.
            if (ms_Types.TryGetValue(fullName, out t))
                return t;
            LoadAll();
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                t = a.GetType(fullName, false);
                if (t != null)
                    break;
            }
            if (t != null)
                ms_Types[fullName] = t;
            return t;
        }
    }
}
