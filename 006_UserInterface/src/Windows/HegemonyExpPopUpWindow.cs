/*
 * Popup for a servant's experience gain, fed a ShuaiYinItem as the first request value. OnRefresh
 * uses the item's guid to fetch the servant. It fills the progress bar with (current exp + gained
 * exp) / exp needed, flags a level-up when that reaches the need, shows name, level and gradation,
 * and loads a head texture. Confirming marks the item finished as NORMAL and raises
 * HEGEMONY_SHUAIYING_FINISH with its position. Show and hide are reported to GuideManager.
 */
using System;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Data;
using UserInterface.Controls;
using UserInterface.Windows;
using GameObj;
using UserInterface.Events;
using CoreSystem.Basis;
using GameObj.Configs;
using UserInterface.Windows.Common;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/HegemonyExpPopUpWindow")]
    public class HegemonyExpPopUpWindow : UIWindow
    {
        ShuaiYinItem shuaiYinItemData = null;
        public UIGridItem heroStatus = null;
        public UILabel heroLevel = null;
        public GameObject levelUpTex = null;
        public UILabel getExp = null;
        public UISlider sliderObj = null;
        public UILabel sliderLabel = null;
        public GameObject lvUpTexture = null;
        public UILabel heroName = null;
        public UILabel heroGr = null;
        public UITexture heroTex = null;
        /// <summary>
        /// Hash of the window's name, which identifies this window to GuideManager on show and
        /// hide.
        /// </summary>
        private int GuideWindowID = "HegemonyExpPopUpWindow".GetHashCode();

        protected override bool OnPrepared ()
        {
            return base.OnPrepared ();
        }

        protected override bool OnInitialized()
        {
            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            // requestDataArray[0] must be a ShuaiYinItem, or the cast throws InvalidCastException.
            shuaiYinItemData = (ShuaiYinItem)requestDataArray[0];
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            ServantItemData sid = player.GetServantData(shuaiYinItemData.guid);

            ((UIProgressBar)sliderObj).value = ((float)sid.level_expr_ + (float)shuaiYinItemData.exp) / LevelExpCfgHelper.Instance.GetServantExp(sid);
            // Shows the bar value times 100 without rounding. For example, (300 + 100) / 800 = 0.5
            // gives "50%".
            sliderLabel.text = ((float)((UIProgressBar)sliderObj).value * 100).ToString() + "%";
            getExp.text = "获得经验 : [00ffff]" + shuaiYinItemData.exp.ToString() + "[-]";
            // The level-up marker appears when current plus gained exp is at least the exp needed
            // for the servant's level.
            if (LevelExpCfgHelper.Instance.GetServantExp(sid) <= sid.level_expr_ + shuaiYinItemData.exp)
            {
                lvUpTexture.SetActive(true);
            }
            else
            {
                lvUpTexture.SetActive(false);
            }

            ServantAttrCfg attr = ServantCfgHelper.Instance.GetAttrCfg(sid.class_id_);
            heroName.text = attr.name_;
            heroLevel.text = "Lv. " + sid.level_.ToString();
            heroGr.text = "+ " + sid.gradation_.ToString();
            
            ServantAttrCfg sac = ServantCfgHelper.Instance.GetAttrCfg(sid.class_id_);
            string head_icon_id = HeadResCfgHelper.Instance.Get(sac.icon_id_);
            string tex = "Textures/UI/Head/" + head_icon_id;
            // Reads the fifth character from the end as a digit, adds one and rebuilds the path
            // with ".png". For example, a path ending "x3.png" becomes one ending "x4.png", and 9
            // becomes "10". A non-digit there makes Convert.ToInt32 throw FormatException.
            int end_word = System.Convert.ToInt32(tex[tex.Length-5].ToString());
            ++end_word;
            string newTextStr = tex.Substring(0, tex.Length-5);
            newTextStr += end_word.ToString();
            newTextStr += ".png";

            // The texture is queued and loading is started before base.OnRefresh runs.
            RequestLoad(newTextStr, heroTex);
            BeginLoad();

            base.OnRefresh();
        }

        protected override void OnPostShow()
        {
            GuideManager.Instance.OnWindowShow(GuideWindowID);
            base.OnPostShow();
        }

        protected override void OnPostHide()
        {
            GuideManager.Instance.OnWindowHide(GuideWindowID);
            base.OnPostHide();
        }

        private void OnConfirm(UIEventDispatcher sender)
        {
            // The finish type is set on the shared item before the event is raised, so handlers
            // see NORMAL.
            shuaiYinItemData.finishType = FinshType.NORMAL;
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HEGEMONY_SHUAIYING_FINISH, (sbyte)shuaiYinItemData.pos);
        }

        /// <summary>
        /// On rollback the window is reopened with the ShuaiYinItem it last showed.
        /// </summary>
        protected override object OnRequestShowByRollback()
        {
            return new object[1] { shuaiYinItemData };
        }
    }
}
