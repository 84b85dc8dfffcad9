/*
 * List row for one source target, with a description label, a skip button, and lock and skip
 * images that FillTargetData toggles by open state.
 */
using UnityEngine;
using UserInterface.Controls;
namespace UserInterface.Windows
{
    public class AtlasTargetTemplate : UIListViewItem
    {
        public UILabel desLabel = null;          //目标描述

        public GameObject skipBtn = null;        //跳转按钮
        public GameObject lockObj = null;        //  锁的显示或隐藏
        public GameObject skipTexture = null;    //  跳转的贴图

    }
}
