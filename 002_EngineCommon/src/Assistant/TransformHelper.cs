using CoreSystem.Basis;
using System.Collections.Generic;
using UnityEngine;

namespace EngineCommon.Assistant
{
    /// <summary>
    /// Hierarchy helpers: paths, finding a descendant by name, attaching children, and keeping a
    /// local pose across a reparenting.
    /// </summary>
    public static class TransformHelper
    {
        private struct LocalPose
        {
            public Vector3 position;
            public Quaternion rotation;
            public Vector3 scale;
        }

        private static Dictionary<Transform, LocalPose> ms_SavedPoses = new Dictionary<Transform, LocalPose>();

        /// <summary>
        /// The names from below root down to target joined by '/', as root.Find takes them; empty
        /// when target is root. When root is not above target, the path starts at target's top.
        /// </summary>
        public static string GetPath(Transform target, Transform root)
        {
            string path = string.Empty;
            for (Transform t = target; t != null && t != root; t = t.parent)
                path = path.Length == 0 ? t.name : t.name + "/" + path;
            return path;
        }

        /// <summary>
        /// The first descendant of parent named name, depth first; null when there is none.
        /// </summary>
        public static Transform FindChild(Transform parent, string name)
        {
            if (parent == null || string.IsNullOrEmpty(name))
                return null;

            for (int i = 0; i < parent.childCount; ++i)
            {
                Transform child = parent.GetChild(i);
                if (child.name == name)
                    return child;
                Transform found = FindChild(child, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// Parents child under parent, keeping its world pose.
        /// </summary>
        public static void AttachChild(Transform parent, Transform child)
        {
            AttachChild(parent, child, false);
        }

        /// <summary>
        /// Parents child under parent; with keepLocal its local position, rotation and scale stay
        /// the values they had, now relative to parent.
        /// </summary>
        public static void AttachChild(Transform parent, Transform child, bool keepLocal)
        {
            if (child == null)
                return;

            if (!keepLocal)
            {
                child.parent = parent;
                return;
            }

            Vector3 position = child.localPosition;
            Quaternion rotation = child.localRotation;
            Vector3 scale = child.localScale;
            child.parent = parent;
            child.localPosition = position;
            child.localRotation = rotation;
            child.localScale = scale;
        }

        /// <summary>
        /// Resets the local pose: no offset, no rotation, unit scale.
        /// </summary>
        public static void NormalizeTransform(Transform transform)
        {
            transform.localPosition = Vector3.zero;
            transform.localRotation = Quaternion.identity;
            transform.localScale = Vector3.one;
        }

        public static void SaveLocalTransform(Transform transform)
        {
            LocalPose pose = new LocalPose();
            pose.position = transform.localPosition;
            pose.rotation = transform.localRotation;
            pose.scale = transform.localScale;
            ms_SavedPoses[transform] = pose;
        }

        /// <summary>
        /// Puts back the local pose SaveLocalTransform kept, once.
        /// </summary>
        public static void RevertLocalTransform(Transform transform)
        {
            LocalPose pose;
            if (!ms_SavedPoses.TryGetValue(transform, out pose))
                return;
            ms_SavedPoses.Remove(transform);
            transform.localPosition = pose.position;
            transform.localRotation = pose.rotation;
            transform.localScale = pose.scale;
        }

        public static void NormalizeTransform(GameObject go)
        {
            NormalizeTransform(go.transform);
        }

        /// <summary>
        /// Calls handler on transform and then on its descendants, depth first, until one returns
        /// true; returns whether one did.
        /// </summary>
        public static bool ForEach(Transform transform, Param1ReturnHandler<Transform, bool> handler)
        {
            if (transform == null || handler == null)
                return false;
            if (handler(transform))
                return true;
            for (int i = 0; i < transform.childCount; ++i)
            {
                if (ForEach(transform.GetChild(i), handler))
                    return true;
            }
            return false;
        }
    }
}
