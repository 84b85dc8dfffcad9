/*
 * Shows one battle cell. SetBattleInfo reads the battle config by list index, sets the name and
 * queues the icon texture for loading through the owning window, which SetWindow must supply
 * first. IsMask shows or hides the lock sprite, and SetMask tints the background, icon and name
 * grey or white.
 */
using CoreSystem.Basis;
using GameData;
using GameObj;

using GameObj.Configs;
using UnityEngine;
using CoreSystem.Assistant;
using CoreSystem.Asset;


using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/BattleTemplate")]
    public class BattleTemplate : UIDataSource
    {
        #region Data

        [SerializeField]
        private UITexture battleIcon = null;

        [SerializeField]
        private UILabel battleName = null;

        [SerializeField]
        private UISprite battleMask = null;

        [SerializeField]
        private UISprite battleGround = null;


        /// <summary>
        /// Stays -1 until SetBattleInfo succeeds; the owning window reads it back on click.
        /// </summary>
        private int battleIndex = -1;

        /// <summary>
        /// 是否锁定
        /// </summary>
        private bool isMask = false;

        private string iconPath = "Textures/UI/Icon/";

        private UIWindow win = null;
        #endregion

        #region Function

        public int BattleIndex
        {
            get
            {
                return battleIndex;
            }
        }

        /// <summary>
        /// The setter also toggles the mask sprite, so assigning this property is how a cell is
        /// locked or unlocked.
        /// </summary>
        public bool IsMask
        {
            get
            {
                return this.isMask;
            }
            set
            {
                this.isMask = value;
                battleMask.gameObject.SetActive(this.isMask);
            }
        }


        /// <summary>
        /// 设置头像的灰度
        /// </summary>
        /// <param name="flag"></param>
        private void SetMask(bool flag)
        {
            if (flag)
            {
                this.battleGround.color = Color.gray;
                this.battleIcon.color = Color.gray;
                this.battleName.color = Color.gray;
            }
            else
            {
                this.battleGround.color = Color.white;
                this.battleIcon.color = Color.white;
                this.battleName.color = Color.white;
            }
        }

        public void SetWindow(UIWindow window)
        {
            this.win = window;
        }

        public void SetBattleInfo(int index)
        {
            // A null config entry returns early, leaving the cell's previous name, icon and index.
            BattleCfgData battledata = ChapterCfgHelper.Instance.battleList[index];
            string bgPath = "";

            if (battledata == null)
            {
                return;
            }
            else
            {
                bgPath = this.iconPath + battledata.battle_icon_;
            }

            if (bgPath != "")
            {
                // For battle_icon_ "b01" the path becomes "Textures/UI/Icon/b01.png". The load is
                // requested and started through the window.
                bgPath += ".png";
                this.win.RequestLoad(bgPath, battleIcon);
                this.win.BeginLoad();
            }

            this.battleName.text = battledata.battle_name_;
            this.battleIndex = index;
        }
        #endregion
    }
}
