/*
 * Result window after a hegemony battle: win or lose state, the point change, a player exp bar and
 * one cell per reward. OnRefresh acts only when requestData is a SceneMissionReward. Reward keys
 * are checked in the order 0, 1, 2, 4, 3, and each key present fills the next free cell, so the
 * cells are packed without gaps. Keys 0 and 1 use fixed icon files; keys 2 to 4 use the icon of a
 * producer item from the hegemony config. Enter hides the HUD money panel, raises LEAVE_ROOM and
 * shuts the window.
 */
using UnityEngine;
using CoreSystem.Basis;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;
using GameObj.Configs;
using GameData;

namespace UserInterface.Windows
{
    /// <summary>
    /// Holds references to one reward cell's background, count label and icon.
    /// </summary>
    public class HegemonyRewardItem : MonoBehaviour
    {
        public UITexture background = null;
        public UILabel uiLabel = null;
        public UITexture foreground = null;
    }
    [AddComponentMenu("SylaNo/UIWindows/HegemonyRewardWindow")]
    public class HegemonyRewardWindow : UIWindow
    {
        public GameObject iconContainer = null;
        public UILabel point = null;
        public GameObject winObject = null;
        public GameObject loseObject = null;
        public GameObject redArrow = null;
        public GameObject greenArrow = null;
        public UISlider sliderObject = null;
        public UILabel playerExp = null;
        public GameObject uislider = null;
        string iconPath = "Textures/UI/Icon/";

        protected override bool OnPrepared()
        {
            return base.OnPrepared();
        }

        protected override bool OnInitialized()
        {
            return base.OnInitialized();
        }
        /// <summary>
        /// The bar shows exp before the gain, which appears only as text. For example, exp 300 with
        /// 1000 needed for the current level gives 0.3.
        /// </summary>
        public void FillData(int addExp)
        {
            playerExp.text = " + " + addExp.ToString();
            float beforeVaule = DataProvider.LocalFullPlayerData.exp_;
            float maxValue = GameObj.Configs.LevelExpCfgHelper.Instance.GetPlayerExp(DataProvider.LocalFullPlayerData.level_);
            sliderObject.value = beforeVaule / maxValue;
        }

        protected override void OnRefresh()
        {
            SceneMissionReward data = requestData as SceneMissionReward;
            if (data != null)
            {
                MissionRewradItemInfo item = null;
                int index = 0;
                var itemObj = iconContainer.GetComponentsInChildren<HegemonyRewardItem>(true);
                // The point text is the absolute gap between the reward gold and the current
                // hegemony point: 120 before and 90 now gives "30". The arrows come from
                // is_passed_, not from the sign of the gap.
                int beforevalue = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.point_;
                int curvalue = data.rewards_.gold_;
                point.text = Mathf.Abs(curvalue - beforevalue).ToString();
                uislider.SetActive(true);
                FillData(data.rewards_.exp_);
                if (data.is_passed_)
                {
                    winObject.SetActive(true);
                    greenArrow.SetActive(true);
                    redArrow.SetActive(false);
                    loseObject.SetActive(false);
                }
                else
                {
                    winObject.SetActive(false);
                    loseObject.SetActive(true);
                    greenArrow.SetActive(false);
                    redArrow.SetActive(true);
                }
                // Hides every cell first, inactive ones included, so cells from an earlier refresh
                // do not show.
                for (int i = 0; i < itemObj.Length; ++i)
                {
                    itemObj[i].background.gameObject.SetActive(false);
                    itemObj[i].foreground.gameObject.SetActive(false);
                    itemObj[i].gameObject.SetActive(false);
                }
                // Each reward key present needs another cell in itemObj, since index is not
                // checked against its length.
                if (data.rewards_.reward_items_.ContainsKey(0))
                {
                    item = data.rewards_.reward_items_[0];
                    itemObj[index].gameObject.SetActive(true);
                    RequestLoad(iconPath + "UI_ItemIcon_133.png", itemObj[index].foreground);
                    // The count is made non-negative in the reward data itself, not in a copy.
                    item.count_ = Mathf.Abs(item.count_);
                    itemObj[index].uiLabel.text = item.count_.ToString();
                    itemObj[index].background.gameObject.SetActive(false);
                    itemObj[index].foreground.gameObject.SetActive(true);
                    ++index;
                }
                if (data.rewards_.reward_items_.ContainsKey(1))
                {
                    item = data.rewards_.reward_items_[1];
                    itemObj[index].gameObject.SetActive(true);
                    RequestLoad(iconPath + "UI_Domineer_MuCai.png", itemObj[index].foreground);
                    item.count_ = Mathf.Abs(item.count_);
                    itemObj[index].uiLabel.text = item.count_.ToString();
                    itemObj[index].background.gameObject.SetActive(false);
                    itemObj[index].foreground.gameObject.SetActive(true);
                    ++index;
                }
                if (data.rewards_.reward_items_.ContainsKey(2))
                {
                    // Key 2 shows the XiaoChang producer's item; if its config is missing, the
                    // cell still shows the count without loading an icon.
                    int resid = HegemonyCfgHelper.Instance.misc_data_.produce_item_class_id_[(sbyte)ResourceProducerType.XiaoChang];
                    ItemCfgDataHelper xiaochangcfg = ItemCfgHelper.Instance.Get(resid);
                    if(xiaochangcfg!=null)
                    {
                        string iconpath = iconPath + xiaochangcfg.data.icon_id_;
                        iconpath += ".png";
                        RequestLoad(iconpath, itemObj[index].foreground);
                    }
                    item = data.rewards_.reward_items_[2];
                    itemObj[index].gameObject.SetActive(true);
                    item.count_ = Mathf.Abs(item.count_);
                    itemObj[index].uiLabel.text = item.count_.ToString();
                    itemObj[index].background.gameObject.SetActive(false);
                    itemObj[index].foreground.gameObject.SetActive(true);
                    ++index;
                }
                // Key 4 (MuKu) is checked before key 3 (JunJiYin), so its cell comes first.
                if (data.rewards_.reward_items_.ContainsKey(4))
                {
                    int resid = HegemonyCfgHelper.Instance.misc_data_.produce_item_class_id_[(sbyte)ResourceProducerType.MuKu];
                    ItemCfgDataHelper xiaochangcfg = ItemCfgHelper.Instance.Get(resid);
                    if(xiaochangcfg!=null)
                    {
                        string iconpath = iconPath + xiaochangcfg.data.icon_id_;
                        iconpath += ".png";
                        RequestLoad(iconpath, itemObj[index].foreground);
                    }
                    item = data.rewards_.reward_items_[4];
                    itemObj[index].gameObject.SetActive(true);
                    item.count_ = Mathf.Abs(item.count_);
                    itemObj[index].uiLabel.text = item.count_.ToString();
                    itemObj[index].background.gameObject.SetActive(false);
                    itemObj[index].foreground.gameObject.SetActive(true);
                    ++index;
                }
                if (data.rewards_.reward_items_.ContainsKey(3))
                {
                    int resid = HegemonyCfgHelper.Instance.misc_data_.produce_item_class_id_[(sbyte)ResourceProducerType.JunJiYin];
                    ItemCfgDataHelper xiaochangcfg = ItemCfgHelper.Instance.Get(resid);
                    if(xiaochangcfg!=null)
                    {
                        string iconpath = iconPath + xiaochangcfg.data.icon_id_;
                        iconpath += ".png";
                        RequestLoad(iconpath, itemObj[index].foreground);
                    }
                    item = data.rewards_.reward_items_[3];
                    itemObj[index].gameObject.SetActive(true);
                    item.count_ = Mathf.Abs(item.count_);
                    itemObj[index].uiLabel.text = item.count_.ToString();
                    itemObj[index].background.gameObject.SetActive(false);
                    itemObj[index].foreground.gameObject.SetActive(true);
                    ++index;
                }
                // Starts the icon loads queued above.
                BeginLoad();
            }
            // The base refresh runs whether or not the data matched.
            base.OnRefresh();
        }

        void OnPressEnter(UIEventDispatcher sender)
        {
            // The HUD window may not exist, so it is checked before its money panel is hidden.
            if (UIManager.Window<UnsafeHUDWindow>() != null)
            {
                UIManager.Window<UnsafeHUDWindow>().MONEYSHOW.SetActive(false);
            }
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.LEAVE_ROOM);
            Shutdown();
        }
        /// <summary>
        /// Empty override, so the base OnPreShow is not called.
        /// </summary>
        protected override void OnPreShow()
        {
        }
    }
}
