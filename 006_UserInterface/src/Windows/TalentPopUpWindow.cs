/*
 * Defines TalentPopUpWindowData, the request payload, and TalentPopUpWindow, which shows a talent
 * item's name, quality, type, level and level description along with one or two action buttons.
 * OnRefresh casts requestData to the payload. FillTalentData computes the shown level as the tree
 * level plus an equip bonus chosen by item position, then picks buttons by _button_enum_ and fills
 * the texts from TalentCfg and BuffCfg. The change and level-up buttons open TalentWindow or
 * TalentLevelUpWindow with the payload's data, and equip calls the caller's handler. mGridItem
 * must be set by OnInitializeGridItem before the first fill.
 */
using UnityEngine;
using System;
using UserInterface.Basis;
using UserInterface.Events;
using GameData;
using GameObj;
using CoreSystem;
using CoreSystem.Assistant;
using UserInterface.Controls;
using CoreSystem.Basis;
using GameObj.Configs;
using UserInterface.Data;

namespace UserInterface.Windows
{
    public class TalentPopUpWindowData
    {
        /// <summary>
        /// Position for an item outside any equip slot. Non-negative positions are slots, and slot
        /// 0 gets its own bonus label.
        /// </summary>
        public static sbyte ITEM_POS_OTHER = -2;

        /// <summary>
        /// Selects which buttons FillTalentData shows; a value outside 0 to 4 leaves every button
        /// hidden.
        /// </summary>
        public static int BUTTON_TYPE_CHANGE = 0;
        public static int BUTTON_TYPE_EQUIP = 1;
        public static int BUTTON_TYPE_LEVELUP = 2;
        public static int BUTTON_TYPE_LEVELUP_AND_CHANGE = 3;
        public static int BUTTON_TYPE_CLOSE = 4;

        /// <summary>
        /// Invoked by OnEquipClick; when null, the equip button does nothing.
        /// </summary>
        public DefaultEventHandler userEventHandle = null;

        public TalentPopUpWindowData(long gid, ItemDataBase data, sbyte pos, int btntype, DefaultEventHandler handle = null)
        {
            _target_guid_ = gid;
            _item_data_ = data;
            _item_pos_ = pos;
            _button_enum_ = btntype;
            userEventHandle = handle;
        }

        public ItemDataBase _item_data_
        {
            get;
            private set;
        }

        public sbyte _item_pos_
        {
            get;
            private set;
        }

        public long _target_guid_ 
        {
            get;
            private set;
        }

        public int _button_enum_
        {
            get;
            private set;
        }
    }


    /// <summary>
    /// 技能 Talent PopUpwin2
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/TalentPopUpWindow")]
    public class TalentPopUpWindow : Basis.UIWindow
    {
        [SerializeField]
        private UILabel mNameLabel = null;

        [SerializeField]
        private UISprite mQualitySprite = null;

        [SerializeField]
        private UILabel mLevelLabel = null;

        [SerializeField]
        private UISprite mTypeSprite = null;

        [SerializeField]
        private UILabel mDescLabel = null;

        [SerializeField]
        private GameObject mLevelUpBtn = null;

        [SerializeField]
        private GameObject mChangeBtn = null;

        [SerializeField]
        private GameObject mEquipBtn = null;

        [SerializeField]
        private GameObject mCloseBtn = null;

        UIGridItem mGridItem = null;
        TalentPopUpWindowData mCurData = null;

        private UITouchSound m_TouchSound = null;

        public TalentPopUpWindow()
            : base()
        {
        }

        protected override bool OnPrepared()
        {
            return base.OnPrepared();
        }

        protected override bool OnInitialized()
        {
            // The touch sound component may be absent, so OnPreShow checks it for null.
            m_TouchSound = base.gameObject.GetComponent<UITouchSound>();
            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            // Without requestData, mCurData keeps the previous payload and nothing is refilled.
            if(requestData != null)
            {
                // "as" yields null for any other payload type.
                mCurData = requestData as TalentPopUpWindowData;
                FillTalentData();
            }
          
            base.OnRefresh();
        }

        protected override void OnPreShow()
        {
            if (m_TouchSound != null)
            {
                m_TouchSound.Play();
            }
            base.OnPreShow();
        }

        protected override void OnPostShow()
        {
            base.OnPostShow();
        }
        protected override void OnPostHide()
        {
            base.OnPostHide();
        }

        private void FillTalentData()
        {
            mGridItem.ShowTalentInfo(mCurData._item_data_);

            // A tree level of 0 is treated as 1 with a warning, so the shown level and the
            // description index start at 1.
            var treeLevel = TalentCfgHelper.Instance.GetLevel(mCurData._item_data_);

            if(treeLevel == 0)
            {
                treeLevel = 1;
                DebugHelper.LogWarning("天赋等级为 0 错误：" + mCurData._item_data_.class_id_);
            }

            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();

            short plusLevel = 0;
            short totalLevel = 0;
            bool isXianTian = false;
            // ITEM_POS_OTHER looks up the bonus by owner GUID and class id, and only when
            // owner_guid_ is above 100. A slot position looks it up by target GUID and slot. Other
            // negative positions get no bonus.
            if (mCurData._item_pos_ == TalentPopUpWindowData.ITEM_POS_OTHER)
            {
                if (mCurData._item_data_.owner_guid_ > 100)
                {
                    plusLevel = player.GetTalentEquipAddLevel(mCurData._item_data_.owner_guid_, mCurData._item_data_.class_id_);
                }                
            }
            else if (mCurData._item_pos_ >= 0)
            {
                if (mCurData._item_pos_ == 0)
                {
                    isXianTian = true;
                }
                plusLevel = player.GetTalentEquipPosAddLevel(mCurData._target_guid_, mCurData._item_pos_);
            }

            // Example: tree level 3 with bonus 2 shows 5, followed by the green bonus note.
            totalLevel = (short)(treeLevel + plusLevel);

            mLevelLabel.text = totalLevel.ToString();

            if (plusLevel != 0)
            {
                if (isXianTian)
                {
                    mLevelLabel.text += " [00ff00](先天+" + plusLevel + ")[-]";
                }
                else
                {
                    mLevelLabel.text += " [00ff00](天位+" + plusLevel + ")[-]";
                }
            }

            // All four buttons are hidden first, so only the chosen ones remain visible.
            mLevelUpBtn.SetActive(false);
            mEquipBtn.SetActive(false);
            mChangeBtn.SetActive(false);
            mCloseBtn.SetActive(false);

            // A single button is centered; LEVELUP_AND_CHANGE places two buttons at x -230 and
            // 230.
            if (mCurData._button_enum_ == TalentPopUpWindowData.BUTTON_TYPE_CLOSE)
            {
                mCloseBtn.SetActive(true);
                mCloseBtn.transform.localPosition = Vector3.zero;
            }
            else if (mCurData._button_enum_ == TalentPopUpWindowData.BUTTON_TYPE_LEVELUP)
            {
                mLevelUpBtn.SetActive(true);
                mLevelUpBtn.transform.localPosition = Vector3.zero;
            }
            else if (mCurData._button_enum_ == TalentPopUpWindowData.BUTTON_TYPE_EQUIP)
            {
                mEquipBtn.SetActive(true);
                mEquipBtn.transform.localPosition = Vector3.zero;
            }
            else if (mCurData._button_enum_ == TalentPopUpWindowData.BUTTON_TYPE_CHANGE)
            {
                mChangeBtn.SetActive(true);
                mChangeBtn.transform.localPosition = Vector3.zero;
            }
            else if (mCurData._button_enum_ == TalentPopUpWindowData.BUTTON_TYPE_LEVELUP_AND_CHANGE)
            {
                mLevelUpBtn.SetActive(true);
                mLevelUpBtn.transform.localPosition = new Vector3(-230, 0);
                mChangeBtn.SetActive(true);
                mChangeBtn.transform.localPosition = new Vector3(230, 0);
            }

            // Without a talent config, the name, description, quality and type sprites keep their
            // previous values.
            var bufferData = TalentCfgHelper.Instance.Get(mCurData._item_data_.class_id_);

            if(bufferData != null)
            {
                mNameLabel.text = ColorCfgHelper.Instance.GetQualityColor(bufferData.quality_) + bufferData.name_;

                var evenBufferData = BuffCfgHelper.Instance.Get(bufferData.buff_id_);

                if(evenBufferData != null)
                {
                    // Clamps the level to the last configured description, e.g. 5 entries and a
                    // level of 7 show entry 5.
                    if (evenBufferData.levelsData.Count < totalLevel)
                    {
                        DebugHelper.LogWarning("读取天赋等级说明配置错误!!! ID: " + mCurData._item_data_.class_id_ + " Level : " + totalLevel);
                        totalLevel = (short)(evenBufferData.levelsData.Count);
                    }

                    // levelsData is indexed directly by the total level.
                    mDescLabel.text = evenBufferData.levelsData[totalLevel].data.description_;
                }

                mQualitySprite.spriteName = "T_UI_Text_3" + bufferData.quality_;

                mQualitySprite.spriteName = "T_UI_Text_3" + bufferData.quality_;

                // attr_type_ -1 selects one type sprite, and any other value selects the other.
                if (bufferData.attr_type_ == -1)
                {
                    mTypeSprite.spriteName = "T_UI_Text_61";
                }
                else
                {
                    mTypeSprite.spriteName = "T_UI_Text_62";
                }               
            }
        }

        /// <summary>
        /// 点击更改 跳转到 详细
        /// </summary>
        /// <param name="sender"></param>
        private void OnChangeClick(UIEventDispatcher sender)
        {
            // Passes the target GUID, slot and item on to TalentWindow.
            UIManager.Show<TalentWindow>(new TalentWindowEquipData(mCurData._target_guid_, mCurData._item_pos_, mCurData._item_data_));
        }

        /// <summary>
        /// 点击升级 跳转到 升级界面
        /// </summary>
        private void OnLevelUpClick(UIEventDispatcher sender)
        {
            UIManager.Show<TalentLevelUpWindow>(mCurData._item_data_, mCurData._target_guid_);
        }

        /// <summary>
        /// 点击装备 向ugui注册的
        /// </summary>
        private void OnEquipClick(UIEventDispatcher sender)
        {
            if (mCurData.userEventHandle != null)
            {
                mCurData.userEventHandle();
            }
        }

        /// <summary>
        /// 初始化Icon
        /// </summary>
        private void OnInitializeGridItem(GameObject[] gos)
        {
            // Only the first created object is used: it is moved to its parent's origin and bound
            // to this window.
            if (gos.Length > 0)
            {
                gos[0].gameObject.transform.localPosition = Vector3.zero;
                mGridItem = gos[0].gameObject.GetComponent<UIGridItem>();
                mGridItem.SetWindow(this);
            }
        }
    }
}
