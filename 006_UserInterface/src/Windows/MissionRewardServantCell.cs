/*
 * A mission reward cell for one servant: its grid icon, an experience bar, the experience gained
 * as "EXP+n", and a level-up marker whose tweeners replay when the servant levelled up. The grid
 * icon arrives through OnDuplicatorComplete, and the level-up tweeners are gathered once in Awake.
 * Fill methods activate the cell; the parameterless FillData hides it. ResetLevelUpGo clears the
 * marker once the window closes.
 */
using UnityEngine;
using System.Collections.Generic;
using CoreSystem;
using CoreSystem.Assistant;
using UserInterface.Basis;
using UserInterface.Data;
using UserInterface.Controls;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/RewardServantCell")]
    public sealed class MissionRewardServantCell : UIDataSource
    {
        [SerializeField]
        private GameObject upGo = null;

        [SerializeField]
        private UILabel expLabel = null;            //经验数值

        [SerializeField]
        private UISlider mSlider = null;            //经验条

        private UIGridItem mGridItem = null;		//物品格子

        /// <summary>
        /// Tweeners under upGo, collected once in Awake and replayed every time a level-up is
        /// shown.
        /// </summary>
        private List<UITweener> levelUpTweens = new List<UITweener>();      //如果提升等级，则播放的动画

        void Awake() 
        {
            if (null != upGo)
            {
                // Only active descendants are collected here because no includeInactive flag is
                // passed.
                UITweener[] tweeners = upGo.GetComponentsInChildren<UITweener>();
                levelUpTweens.AddRange(tweeners);
            }
        }

        //------------------------------------Fill data--------------------------------------
        /// <summary>
        /// 填充副将数据
        /// </summary>
        /// <param name="servantItemData">副将数据</param>
        /// <param name="exp">提升的经验</param>
        /// <param name="isUp">是否提升</param>
        public void FillData(UIWindow win, ServantItemData servantItemData, int exp, bool isUp)
        {
            ShowCell();
            mGridItem.SetWindow(win);
            mGridItem.ShowServantInfo(servantItemData);
            // The bar fraction is current level experience over the experience this servant needs.
            // For example, 30 of 120 gives 0.25.
            float currExp = (float)servantItemData.level_expr_;
            float maxExp = (float)GameObj.Configs.LevelExpCfgHelper.Instance.GetServantExp(servantItemData);
            DebugHelper.Log("curExp : " + servantItemData.level_expr_ + " needExp : " + GameObj.Configs.LevelExpCfgHelper.Instance.GetServantExp(servantItemData));
            mSlider.value = currExp / maxExp;
            expLabel.text = "EXP+" + exp.ToString();
            // The marker is shown and its tweeners are rewound and replayed only on level-up.
            // Otherwise it is hidden, so a cell reused from an earlier fill never keeps a stale
            // marker.
            if (isUp)
            {
                upGo.SetActive(true);
                for (int cnt = 0; cnt < levelUpTweens.Count; cnt++)
                {
                    levelUpTweens[cnt].ResetToBeginning();
                    levelUpTweens[cnt].Play(true);
                }
            }
            else upGo.SetActive(false);
        }

        /// <summary>
        /// 让升级标志消失
        /// </summary>
        public void ResetLevelUpGo()
        {
            // Unlike FillData, this checks upGo for null, so it can be called on cells set up
            // without a marker.
            if (null != upGo) upGo.SetActive(false);
        }

        /// <summary>
        /// 隐藏副将格子
        /// </summary>
        public void FillData()
        {
            HideCell();
        }

        //-------------------------------Duplicator------------------------------
        private void OnDuplicatorComplete(GameObject[] gos)
        {
            if (gos.Length == 0) return;
            // Uses the first UIGridItem under the first duplicated object, including inactive
            // children. If none is found it logs and leaves the grid icon unset.
            UIGridItem[] mGridItemS = gos[0].GetComponentsInChildren<UIGridItem>(true);
            if (0 == mGridItemS.Length)
            {
                DebugHelper.Log("关卡结算面板初始化错误：副将格子组件上获取 UIGridItem 失败！！！");
                return;
            }
            mGridItem = mGridItemS[0];
        }

        //------------------------------辅助函数------------------------------
        void ShowCell()
        {
            if (!gameObject.activeSelf) gameObject.SetActive(true);
        }

        void HideCell()
        {
            if (gameObject.activeSelf) gameObject.SetActive(false);
        }
    }
}
