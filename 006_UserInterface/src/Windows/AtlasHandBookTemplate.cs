/*
 * Gives each cell of the atlas handbook entry grid a grid item that the window fills per entry.
 */
using CoreSystem;
using GameData;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;

namespace UserInterface.Windows {


    [AddComponentMenu("SylaNo/UIElement/AtlasHandBookTemplate")]
    public class AtlasHandBookTemplate : UIListViewItem {
        public UIGridItem item = null;
    }
}
