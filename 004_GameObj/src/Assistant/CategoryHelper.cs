using System.Collections.Generic;
using UnityEngine;

namespace GameObj.Assistant
{
    /// <summary>
    /// The category nodes of the scene ("Player", "_Effects/PoolRoot", ...): root objects named by
    /// path that objects of a kind hang under. They are kept across scene loads.
    /// </summary>
    public static class CategoryHelper
    {
        static Dictionary<string, Transform> categories = new Dictionary<string, Transform>();

        /// <summary>
        /// Creates the node of each path in the list.
        /// </summary>
        public static void Initialize(List<string> categoryList)
        {
            for (int i = 0; i < categoryList.Count; i++)
            {
                GetObject(categoryList[i]);
            }
        }

        /// <summary>
        /// The node at path ("A/B" is child B of root A), created with its parents when missing.
        /// </summary>
        public static Transform GetObject(string path)
        {
            Transform node;
            if (categories.TryGetValue(path, out node) && node != null)
            {
                return node;
            }
            int slash = path.LastIndexOf('/');
            GameObject go = new GameObject(slash < 0 ? path : path.Substring(slash + 1));
            node = go.transform;
            if (slash < 0)
            {
                Object.DontDestroyOnLoad(go);
            }
            else
            {
                node.SetParent(GetObject(path.Substring(0, slash)), false);
            }
            categories[path] = node;
            return node;
        }

        /// <summary>
        /// Hangs target under the category node, keeping its world pose when worldPositionStays.
        /// </summary>
        public static void Attach(this Transform target, string category, bool worldPositionStays)
        {
            target.SetParent(GetObject(category), worldPositionStays);
        }
    }
}
