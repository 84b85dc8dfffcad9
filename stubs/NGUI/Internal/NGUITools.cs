// Stand-in for NGUI's NGUITools and NGUIMath helpers: active checks, parent search, hierarchy names, sound volume, widget bounds.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
    public static float soundVolume
    {
        get { return PlayerPrefs.GetFloat("Sound", 1f); }
        set { PlayerPrefs.SetFloat("Sound", value); }
    }

    public static bool GetActive(GameObject go)
    {
        return go != null && go.activeInHierarchy;
    }

    public static bool GetActive(Behaviour mb)
    {
        return mb != null && mb.enabled && mb.gameObject.activeInHierarchy;
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        return go == null ? null : FindInParents<T>(go.transform);
    }

    /// <summary>
    /// The first component of the type on the object or on one of its parents, active or not.
    /// </summary>
    public static T FindInParents<T>(Transform trans) where T : Component
    {
        for (Transform t = trans; t != null; t = t.parent)
        {
            T comp = t.GetComponent<T>();
            if (comp != null)
                return comp;
        }
        return null;
    }

    /// <summary>
    /// The object's path from its root, as "Root/Child/Object".
    /// </summary>
    public static string GetHierarchy(GameObject obj)
    {
        if (obj == null)
            return "";
        string path = obj.name;
        for (Transform t = obj.transform.parent; t != null; t = t.parent)
            path = t.name + "/" + path;
        return path;
    }
}

public static class NGUIMath
{
    /// <summary>
    /// The box around every active widget under content, in the local space of relativeTo.
    /// Content without widgets gives an empty box at its own position.
    /// </summary>
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
    {
        UIWidget[] widgets = content.GetComponentsInChildren<UIWidget>();
        bool any = false;
        Vector3 min = Vector3.zero;
        Vector3 max = Vector3.zero;
        foreach (UIWidget w in widgets)
        {
            if (!w.enabled)
                continue;
            foreach (Vector3 corner in w.worldCorners)
            {
                Vector3 p = relativeTo.InverseTransformPoint(corner);
                if (!any)
                {
                    min = max = p;
                    any = true;
                }
                else
                {
                    min = Vector3.Min(min, p);
                    max = Vector3.Max(max, p);
                }
            }
        }
        if (!any)
            return new Bounds(relativeTo.InverseTransformPoint(content.position), Vector3.zero);
        return new Bounds((min + max) * 0.5f, max - min);
    }

    public static Bounds CalculateRelativeWidgetBounds(Transform trans)
    {
        return CalculateRelativeWidgetBounds(trans, trans);
    }

    // Removes NGUI's inline markup ([ff0000], [-], [b], [url=...]) so only the printed characters remain.
    internal static string StripSymbols(string text)
    {
        if (string.IsNullOrEmpty(text))
            return text;
        System.Text.StringBuilder sb = new System.Text.StringBuilder(text.Length);
        for (int i = 0; i < text.Length; i++)
        {
            if (text[i] == '[')
            {
                int end = text.IndexOf(']', i);
                if (end > i && IsSymbol(text.Substring(i + 1, end - i - 1)))
                {
                    i = end;
                    continue;
                }
            }
            sb.Append(text[i]);
        }
        return sb.ToString();
    }

    static bool IsSymbol(string s)
    {
        if (s == "-" || s == "b" || s == "/b" || s == "i" || s == "/i" || s == "u" || s == "/u" ||
            s == "s" || s == "/s" || s == "sub" || s == "/sub" || s == "sup" || s == "/sup" || s == "/url" || s == "c" || s == "/c")
            return true;
        if (s.StartsWith("url="))
            return true;
        if (s.Length != 6 && s.Length != 8)
            return false;
        foreach (char c in s)
        {
            if (!System.Uri.IsHexDigit(c))
                return false;
        }
        return true;
    }
}
