using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace UserInterface.Basis
{
    /// <summary>
    /// Holds the values that data binders below it show. Windows and templates set their fields,
    /// then call RefreshDataBinders so the bound widgets read them again.
    /// </summary>
    public class UIDataSource : MonoBehaviour
    {
        /// <summary>
        /// Refreshes every data source under this one (itself included) for one refresh kind.
        /// </summary>
        public void RefreshDataBinders(UIDataRefreshRate refreshType)
        {
            UIDataSource[] sources = GetComponentsInChildren<UIDataSource>(true);
            for (int i = 0; i < sources.Length; ++i)
            {
                sources[i].OnRefresh(refreshType);
            }
        }

        /// <summary>
        /// Refreshes every binder of this source, whatever its refresh kind.
        /// </summary>
        public void RefreshDataBinders()
        {
            List<UIDataBinder> binders = GetBinders();
            for (int i = 0; i < binders.Count; ++i)
            {
                binders[i].Refresh();
            }
        }

        /// <summary>
        /// A binder refreshes on its own kind, and on window initialization unless it is
        /// editor-only.
        /// </summary>
        protected virtual void OnRefresh(UIDataRefreshRate refreshType)
        {
            List<UIDataBinder> binders = GetBinders();
            for (int i = 0; i < binders.Count; ++i)
            {
                UIDataRefreshRate rate = binders[i].refreshRate;
                if (rate == refreshType
                    || (refreshType == UIDataRefreshRate.WindowInitialize && rate != UIDataRefreshRate.OnlyEditor))
                {
                    binders[i].Refresh();
                }
            }
        }

        private List<UIDataBinder> GetBinders()
        {
            List<UIDataBinder> result = new List<UIDataBinder>();
            UIDataBinder[] binders = GetComponentsInChildren<UIDataBinder>(true);
            for (int i = 0; i < binders.Length; ++i)
            {
                if (binders[i].Source == this)
                {
                    result.Add(binders[i]);
                }
            }
            return result;
        }
    }

    /// <summary>
    /// Shows one member of a data source on the widget of its own object: a string on a label's
    /// text or a sprite's name, a colour on a widget, a bool as the object's active flag.
    /// </summary>
    [AddComponentMenu("SylaNo/UIControls/UIDataBinder")]
    public class UIDataBinder : MonoBehaviour
    {
        /// <summary>
        /// The source read from; when empty, the nearest data source above this object.
        /// </summary>
        public UIDataSource source = null;
        public string member = string.Empty;
        public UIDataRefreshRate refreshRate = UIDataRefreshRate.WindowRefresh;

        public UIDataSource Source
        {
            get
            {
                for (Transform t = transform.parent; source == null && t != null; t = t.parent)
                {
                    source = t.GetComponent<UIDataSource>();
                }
                return source;
            }
        }

        public void Refresh()
        {
            UIDataSource src = Source;
            if (src == null || string.IsNullOrEmpty(member))
            {
                return;
            }

            object value = null;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (System.Type type = src.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(member, flags | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    value = field.GetValue(src);
                    break;
                }
                PropertyInfo property = type.GetProperty(member, flags | BindingFlags.DeclaredOnly);
                if (property != null)
                {
                    value = property.GetValue(src, null);
                    break;
                }
            }

            if (value is bool)
            {
                gameObject.SetActive((bool)value);
            }
            else if (value is Color)
            {
                UIWidget widget = GetComponent<UIWidget>();
                if (widget != null)
                {
                    widget.color = (Color)value;
                }
            }
            else
            {
                string text = value == null ? string.Empty : value.ToString();
                UILabel label = GetComponent<UILabel>();
                UISprite sprite = GetComponent<UISprite>();
                if (label != null)
                {
                    label.text = text;
                }
                else if (sprite != null)
                {
                    sprite.spriteName = text;
                }
            }
        }

        void LateUpdate()
        {
            if (refreshRate == UIDataRefreshRate.EachFrame)
            {
                Refresh();
            }
        }
    }
}
