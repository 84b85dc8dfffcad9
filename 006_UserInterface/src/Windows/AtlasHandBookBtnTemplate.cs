/*
 * Holds the name label and highlight mask object for one filter button in the atlas handbook's
 * button list.
 */
using CoreSystem;
using GameData;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Controls;

namespace UserInterface.Windows {


    [AddComponentMenu("SylaNo/UIElement/AtlasHandBookBtnTemplate")]
    public class AtlasHandBookBtnTemplate : UIListViewItem {
        public UILabel btnName = null;
        public GameObject maskSprite = null;
    }
}
