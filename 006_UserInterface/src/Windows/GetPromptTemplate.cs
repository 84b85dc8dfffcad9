/*
 * Displays one obtained item as an icon with a "name X count" label and plays its effect tween.
 * itemIcon is not serialized; OnDuplicateEnd supplies it from the duplicated objects and binds it
 * to GetPromptPopUpWindow, so FillData needs that to have run first.
 */
using System;
using UnityEngine;
using GameObj;
using GameObj.Configs;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/GetPromptTemplate")]
    public sealed class GetPromptTemplate : UIDataSource
    {
        private UIGridItem itemIcon = null;
        [SerializeField]
        private UIPlayTween effect = null;
        [SerializeField]
        private UILabel label = null;

        [HideInInspector]
        [SerializeField]
        private string text = string.Empty;

        public void FillData(ItemDataBase item)
        {
            itemIcon.ShowItemInfo(item, 9);
            // Reads the name from the icon's label, so ShowItemInfo must run before this line.
            label.text = itemIcon.NameLabel.text + " X " + item.count_.ToString();
            // SendMessage with DontRequireReceiver calls an OnClick method on the tween's
            // GameObject if one exists, and raises no error if none does.
            effect.SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
        }

        private void OnDuplicateEnd(UnityEngine.Object[] items)
        {
            if (items == null) return;

            UIWindow window = UIManager.Window<GetPromptPopUpWindow>();
            // Each duplicated object that has a UIGridItem is bound to the window; itemIcon ends
            // up as the last one found.
            for (int i = 0; i < items.Length; i++)
            {
                GameObject go = items[i] as GameObject;
                if (go == null) continue;

                UIGridItem txt = go.GetComponent<UIGridItem>();
                if (txt == null) continue;

                txt.SetWindow(window);
                itemIcon = txt;
            }
        }
    }
}
