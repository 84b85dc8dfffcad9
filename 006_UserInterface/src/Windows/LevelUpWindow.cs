/*
 * Level-up popup. OnRefresh takes the new level and an optional guide flag from requestDataArray,
 * and OnPostShow plays the level-up sound and effect and clears the environment's IsShowLevelUp
 * flag. OnPostHide raises the level-up guide when the flag allows it and the local player is in
 * the home scene. FillLevelData writes four values derived from a level into either the after
 * labels or the before labels.
 */
using GameObj;
using System;
using System.Collections.Generic;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Data;
using UserInterface.Windows;


namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/LevelUpWindow")]
    public partial class LevelUpWindow :UIWindow
    {
        [SerializeField]
        List<UILabel> afterText = new List<UILabel>();
        [SerializeField]
        List<UILabel> beforeText = new List<UILabel>();
        [SerializeField]
        UILabel level = null;
        [SerializeField]
        UIPlayTween effect = null;

        /// <summary>
        /// Defaults to true; a second request value can turn off the guide that is raised on hide.
        /// </summary>
        bool raiseGuide = true;

        protected override bool OnInitialized()
        {
            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            // requestDataArray[0] must be a boxed short, or the unboxing cast throws.
            short curLevel = (short)requestDataArray[0];
           if(requestDataArray.Length>1)
           {
               // Convert.ToBoolean lets the flag arrive as a bool or as a number; for example, 0
               // gives false.
               raiseGuide = System.Convert.ToBoolean(requestDataArray[1]);
           }
           else
           {
               raiseGuide = true;
           }
            RefreshData(curLevel);
            base.OnRefresh();
        }
        protected override void OnPostHide()
        {
            if(raiseGuide)
            {
                LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
                if( player!=null)
                {
                    // The guide is raised only in the home scene; in any other scene, or with no
                    // player, hiding the window does nothing extra.
                    if(player.CurrScene!=null && player.CurrScene.GetSceneType()== (sbyte)GameConstants.SceneType.ST_Home)
                    {
                        GuideManager.Instance.RaiseGuide((sbyte)GuideTriggerType.GUIDE_LEVEL_UP);
                    }
                }
            }
            
            base.OnPostHide();
        }
        protected override void OnPostShow()
        {
            UserInterface.Controls.UISoundManager.Instance.PlaySound(UserInterface.Controls.UIAudioType.MonarchLevelUp, 1f, 1f);
            DataProvider.EnvDataMgr.IsShowLevelUp = false;
            effect.Play(true);
            base.OnPostShow();
        }
        /// <summary>
        /// With flag true the after labels are written, and with false the before labels; each list
        /// needs at least four entries. Example: if the strengthen ratio were 2, level 10 would
        /// show 20 in the first label.
        /// </summary>
        public void FillLevelData(short level,bool flag)
        {
            List<UILabel> texts = null; 
            if(flag)
            {
                texts = afterText;
                
            }
            else
            {
                texts = beforeText;
            }
             texts[0].text = (level * GameObj.Configs.GlobalConstCfgHelper.Instance.strengthen_level_ratio).ToString();
             texts[1].text = (level * GameObj.Configs.GlobalConstCfgHelper.Instance.servant_float_level_).ToString();
             // The rune limit entry for the level supplies both the fight and the assist out
             // counts.
             texts[2].text = GameObj.Configs.ServantCfgHelper.Instance.GetServantRuneLimit(level).fight_out_count_.ToString();
             texts[3].text = GameObj.Configs.ServantCfgHelper.Instance.GetServantRuneLimit(level).assist_out_count_.ToString();
            
        }
    }
}
