using System;
using System.Reflection;
using UnityEngine;

namespace EngineCommon.Assistant
{
    /// <summary>
    /// Component look-ups along the hierarchy, and copying one component's settings to another.
    /// </summary>
    public static class ComponentHelper
    {
        /// <summary>
        /// The first component of type on transform or one of its parents, up to the top.
        /// </summary>
        public static Component FindUpToActor(Transform transform, Type type)
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                Component component = t.GetComponent(type);
                if (component != null)
                    return component;
            }
            return null;
        }

        /// <summary>
        /// The first component of type on transform or its descendants, depth first, inactive ones
        /// included.
        /// </summary>
        public static Component Find(Transform transform, Type type)
        {
            if (transform == null)
                return null;

            Component component = transform.GetComponent(type);
            if (component != null)
                return component;

            for (int i = 0; i < transform.childCount; ++i)
            {
                component = Find(transform.GetChild(i), type);
                if (component != null)
                    return component;
            }
            return null;
        }

        /// <summary>
        /// Copies the public fields and settable properties that src's type declares below
        /// Component onto dst.
        /// </summary>
        public static void CloneComponet(Component src, Component dst)
        {
            if (src == null || dst == null || !src.GetType().IsInstanceOfType(dst))
                return;

            const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
            for (Type type = src.GetType(); type != null && type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(flags))
                {
                    if (!field.IsInitOnly)
                        field.SetValue(dst, field.GetValue(src));
                }
                foreach (PropertyInfo property in type.GetProperties(flags))
                {
                    if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                        property.SetValue(dst, property.GetValue(src, null), null);
                }
            }
        }

        /// <summary>
        /// The horizontal radius of collider in world space: the larger half side of its bounds
        /// on the ground plane.
        /// </summary>
        public static float ColliderRadius(Collider collider)
        {
            Bounds bounds = collider.bounds;
            return Mathf.Max(bounds.extents.x, bounds.extents.z);
        }
    }
}
