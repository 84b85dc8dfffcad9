/*
 * Holds the references one row of the transfer list needs. FillBindData switches each
 * select/unselect pair opposite each other and fills the name, quality sprite, star list and
 * servant icon.
 */
using UnityEngine;

namespace UserInterface.Windows
{
    /// <summary>
    /// 传功界面仆从列表项
    /// </summary>
    class TransEnergyListItemProvider : MonoBehaviour
    {
        public GameObject statusSelect = null;              // 选中状态
        public GameObject statusUnSelect = null;            // 未选中状态
        public GameObject statusBackgroundSelect = null;    // 选中背景
        public GameObject statusBackgroundUnSelect = null;  // 未选中背景
        /// <summary>
        /// Passed to ServantInfoWindow.ShowStar along with the servant's grade_.
        /// </summary>
        public GameObject starList = null;                  // 星级列表
        public UILabel nameLabel = null;                    // 仆从名字
        public UISprite qualitySprite = null;               // 品质框
        public GameObject servantIcon = null;               // 仆从icon
    }
}
