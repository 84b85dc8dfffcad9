/*
 * A mission reward cell that shows one reward, either an item or gold/silver money, as a grid icon
 * plus a quality-coloured label, and can fly across the screen with its TweenPosition. The grid
 * icon is not serialized; it is taken from the first object handed to OnDuplicatorComplete, so
 * that callback has to run before any Fill method is called. Each Fill method first activates the
 * cell, while the parameterless FillData hides it so the owner can blank unused cells. For the
 * flight, set the path with ResetTweenPosition, then call PlayTweens.
 */
using UnityEngine;
using GameObj;
using UserInterface.Basis;
using UserInterface.Data;
using GameObj.Configs;
using CoreSystem;
using CoreSystem.Assistant;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/RewardItemCell")]
    public sealed class MissionRewardItemCell : UIDataSource 
    {
        /// <summary>
        /// Label that shows the coloured reward name and amount, or only the amount when no item
        /// config is found.
        /// </summary>
        [SerializeField]
        private UILabel mLabel = null;          //数量标志

        private TweenPosition tweenPosition = null;

        private UIGridItem mGridItem = null;		//物品格子

        void Awake()
        {
            // The TweenPosition must sit on this same GameObject. PlayTweens and
            // ResetTweenPosition both use it directly.
            tweenPosition = gameObject.GetComponent<TweenPosition>();
        }

        /// <summary>
        /// 播放物品飞行动画
        /// </summary>
        public void PlayTweens()
        {
            // Rewinds before playing forward, so the flight restarts from `from` even if an
            // earlier run finished or is still running.
            tweenPosition.ResetToBeginning();
            tweenPosition.Play(true);
        }

        /// <summary>
        /// 重设置物品的飞行动画
        /// </summary>
        /// <param name="from">开始坐标</param>
        /// <param name="to">结束坐标</param>
        /// <param name="duration">动画时间</param>
        /// <param name="delay">延时播放</param>
        public void ResetTweenPosition(Vector3 from, Vector3 to, float duration, float delay)
        {
            // Only writes the tween settings; nothing moves until PlayTweens is called.
            tweenPosition.from = from;
            tweenPosition.to = to;
            tweenPosition.duration = duration;
            tweenPosition.delay = delay;
        }

        //-------------------------------Fill data-------------------------------
        public void FillItemData(UIWindow win, int itemId, MissionRewradItemInfo itemInfo)
        {
            // The cell is shown before its contents are filled, so a cell hidden by FillData()
            // becomes usable again.
            ShowCell();
            GameObj.Configs.ItemCfgDataHelper itemData = GameObj.Configs.ItemCfgHelper.Instance.Get(itemId);
            if (null != itemData)
            {
                // The colour comes from the reward's own quality, not the config quality, and
                // NGUI's "[-]" closes that colour before the amount. For example, a count of 5
                // gives "<colour>Name[-] x5".
                mLabel.text = ColorCfgHelper.Instance.GetQualityColor(itemInfo.quality_) +
                                     itemData.data.name_ + "[-] x" + itemInfo.count_.ToString();
            }
            else
            {
                // Fallback when the item id has no config: only the amount is shown, such as "x5".
                mLabel.text = "x" + itemInfo.count_.ToString();
            }
            mGridItem.ShowAllItem(win, itemId, itemInfo.quality_, itemInfo.count_);
        }

        public void FillMoney(UIWindow win, sbyte moneyType, long count)
        {
            ShowCell();
            int itemId = 0;
            // Any type other than gold is treated as silver and mapped to the silver item id from
            // global config.
            if (moneyType == (sbyte)RESOURCE_TYPE.RT_GOLD) itemId = GlobalConstCfgHelper.Instance.gold_item_id_;
            else itemId = GlobalConstCfgHelper.Instance.silver_item_id_;
            ItemCfgDataHelper itemData = ItemCfgHelper.Instance.Get(itemId);
            if (null != itemData)
            {
                // Money has no reward-specific quality, so the colour comes from the money item's
                // configured quality.
                mLabel.text = ColorCfgHelper.Instance.GetQualityColor(itemData.data.quality_) +
                                     itemData.data.name_ + "[-] x" + count.ToString();
            }
            else
            {
                mLabel.text = "x" + count.ToString();
            }
            mGridItem.ShowMoney(win, count, moneyType);
        }

        public void FillData()
        {
            // The parameterless overload only hides the cell; the reward element uses it for cells
            // beyond the rewards it has.
            HideCell();
        }

        //-------------------------------Duplicator------------------------------
        private void OnDuplicatorComplete(GameObject[] gos)
        {
            // Takes the first UIGridItem under the first duplicated object, searching inactive
            // children too. If none is found it logs and leaves mGridItem unset.
            if (gos.Length == 0) return;
            UIGridItem[] mGridItemS = gos[0].GetComponentsInChildren<UIGridItem>(true);
            if (0 == mGridItemS.Length)
            {
                DebugHelper.Log("关卡结算面板初始化错误：奖励物品格子组件上获取 UIGridItem 失败！！！");
                return;
            }
            mGridItem = mGridItemS[0];
        }

        //------------------------------辅助函数------------------------------
        void ShowCell()
        {
            if (!this.gameObject.activeSelf) this.gameObject.SetActive(true);
        }

        void HideCell()
        {
            if (gameObject.activeSelf) gameObject.SetActive(false);
        }
    }
}
