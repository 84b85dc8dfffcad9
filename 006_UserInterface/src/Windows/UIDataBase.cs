/*
 * Holds shared constants for UI windows: integer codes for how a popup window was entered, texture
 * folder paths and sprite names. The class has no state or methods.
 */
using System;
using GameObj;
using UnityEngine;
using Object = UnityEngine.Object;
using CoreSystem.Assistant;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    public class UIDataBase
    {
        /// <summary>
        /// The four entry codes are distinct values from 0 to 3, so they can be compared directly.
        /// </summary>
        public const int PopUpWindowEnterByPack = 0;
        public const int PopUpWindowEnterByServant = 1;
        public const int PopUpWindowEnterByView = 2;
        public const int PopUpWindowEnterByGet = 3;

        /// <summary>
        /// The folder paths end with '/', so a file name can be appended directly.
        /// </summary>
        public const string BackGroundResPath = "Textures/UI/Background/";
        public const string HeadResPath = "Textures/UI/Head/";
        public const string EquipQualityPath = "T_UI_Text_3";
        public const string EquipPosPath = "T_UI_Text_4";
        /// <summary>
        /// Unlike the full sprite names around it, this value ends with an underscore, so it reads
        /// as a name prefix.
        /// </summary>
        public const string ServantJobPath = "UI_Panels_Jobs_";  //标志路径
        public const string ItemTypePath = "T_UI_Text_5";
        //物品等级
        public const string EquipStarPath = "UI_Common_Star_0";

        //购物界面
        public const string BoxBtnSelectPath = "UI_Login_Button_13";
        public const string BoxBtnNoSelectPath = "UI_Login_Button_12";
    }
}
