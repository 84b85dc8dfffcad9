/*
 * Drives the scene-loading screen: the owner pushes progress through PercentText and PercentValue.
 * Each time the window is about to show, both are reset to zero and a random tip from the
 * game-tips config is shown.
 */
using System;
using GameObj.Configs;
using UnityEngine;
using UserInterface;
using UserInterface.Basis;
using UserInterface.Controls;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIPanels/SceneLoadWindow")]
    public class SceneLoadWindow : UIWindow
    {
        [SerializeField] private UILabel progressbarText = null;

        [SerializeField] private UISlider progressbar = null;

        [SerializeField] private UILabel gameTipsLabel = null;

        public string PercentText
        {
            set
            {
                progressbarText.text = value;
            }
        }

        public float PercentValue
        {
            set
            {
                progressbar.value = value;
            }
        }
 
        protected override void OnPreShow()
        {
            progressbarText.text = "0%";
            progressbar.value = 0;
            // The tip text gets a coloured prefix in NGUI colour markup; "[-]" ends the colour.
            gameTipsLabel.text = "[FF9900]小提示：[-]" + GetRandomGameTips();
            base.OnPreShow();
        }

        private string GetRandomGameTips()
        {
            var list = GameTipsCfgHelper.Instance.game_tips_;
            // The integer Random.Range excludes its upper bound, so the index covers 0 to Count-1;
            // the tips list must not be empty.
            return list[UnityEngine.Random.Range(0, list.Count)];
        }
    }
}
