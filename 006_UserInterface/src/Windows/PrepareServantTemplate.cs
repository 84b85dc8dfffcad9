/*
 * Shows one assist servant slot: the servant icon and its aptitude skill, or a lock mask with the
 * level at which the slot opens. The icon grid items are bound by the Init callbacks, which send
 * their clicks and drags to this slot. The slot re-raises these as events carrying its own index,
 * and only after SetIndex has assigned it.
 */
using UnityEngine;
using UserInterface.Controls;
using UserInterface.Windows;
using UserInterface.Basis;
using CoreSystem.Basis;
using GameData;
using GameObj.Configs;
using GameObj;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/PrepareServantTemplate")]
    public class PrepareServantTemplate : UIDataSource 
    {
        [SerializeField]
        private GameObject infoRoot = null;
        [SerializeField]
        private GameObject maskRoot = null;
        [SerializeField]
        protected UILabel OpenTips = null;
        /// <summary>
        /// Set by InitServantIcon and InitSkillIcon to the last matching loaded item.
        /// </summary>
        public UIGridItem servantIcon = null;
        public UIGridItem skillIcon = null;

        private int skillID = -1;
        /// <summary>
        /// The slot index; while it is -1, none of the three events is raised.
        /// </summary>
        private int index = -1;

        public event Param1Handler<int> onClickEvent;
        public event Param1Handler<int> onDragEndEvent;
        public event Param2Handler<int, int> onClickSkillEvent;

        /// <summary>
        /// Shows the servant, or the empty state for null, and looks up its skill through the
        /// attribute config and then the role config. skillID is reset to -1 first, so a null
        /// servant or a missing config shows skill -1.
        /// </summary>
        public void FillData(ServantItemData servantItemData)
        {
            servantIcon.ShowServantInfo(servantItemData);


            skillID = -1;
            if (servantItemData != null)
            {
                ServantAttrCfg attrcfg = ServantCfgHelper.Instance.GetAttrCfg(servantItemData.class_id_);
                if (attrcfg != null)
                {
                    RoleCfgData rolecfg = ServantCfgHelper.Instance.GetRoleCfg(attrcfg.role_id_);
                    if (rolecfg != null)
                    {
                        for (int i = 0; i < rolecfg.skill_datas_.Count; ++i)
                        {
                            // If several skills have the Aptitude op type, the last one in the
                            // list wins.
                            if (rolecfg.skill_datas_[i].op_type_ == (sbyte)AttrTypes.Aptitude)
                            {
                                skillID = rolecfg.skill_datas_[i].id_;
                            }
                        }
                    }
                }
            }

            skillIcon.ShowSkillInfo(skillID);

            infoRoot.SetActive(true);
            maskRoot.SetActive(false);
        }

        public void SetMask(int count)
        {
            // The slot index is passed one-based. Example: slot 2 queries GetLimitOpenLevel(3, 1),
            // and a result of 30 gives the label "30级开启".
            int OpenLevel = ServantCfgHelper.Instance.GetLimitOpenLevel(count + 1, 1);
            OpenTips.text = OpenLevel.ToString() + "级开启";

            infoRoot.SetActive(false);
            maskRoot.SetActive(true);
        }

        public void SetIndex(int index)
        {
            this.index = index;
        }

        /// <summary>
        /// Binds the skill grid item: slot 0, this window, name shown, and clicks forwarded to
        /// OnClickSkill.
        /// </summary>
        private void InitSkillIcon(Object[] items)
        {
            if (items == null)
            {
                return;
            }
            UIWindow wnd = UIManager.Window<FightConfigWindow>();
            for (int i = 0; i < items.Length; ++i)
            {
                GameObject object_ = (object)items[i] as GameObject;
                if(object_ == null)
                {
                    continue;
                }
                UIGridItem gridItem = object_.GetComponent<UIGridItem>();
                if (gridItem == null)
                {
                    continue;
                }
                gridItem.Solt = 0;
                gridItem.SetWindow(wnd);
                gridItem.ShowName(true);
                gridItem.onClickEvent += OnClickSkill;
                skillIcon = gridItem;
            }
        }

        private void InitServantIcon(Object[] items)
        {
            if (items == null)
            {
                return;
            }
            UIWindow wnd = UIManager.Window<FightConfigWindow>();
            for (int i = 0; i < items.Length; ++i)
            {
                GameObject object_ = (object)items[i] as GameObject;
                if (object_ == null)
                {
                    continue;
                }
                UIGridItem gridItem = object_.GetComponent<UIGridItem>();
                if (gridItem == null)
                {
                    continue;
                }
                gridItem.Solt = 0;
                gridItem.SetWindow(wnd);
                gridItem.ShowName(true);
                gridItem.onClickEvent += OnClick;
                // The icon's click and drag are forwarded to OnClick and OnDragEnd, which re-raise
                // them with the slot index.
                gridItem.onDragEndEvent += OnDragEnd;
                servantIcon = gridItem;
            }
        }

        private void OnClickSkill(int solt)
        {
            // The grid's slot argument is ignored; the event carries this slot's index and the
            // skill id found in FillData.
            if (onClickSkillEvent != null && index != -1)
            {
                onClickSkillEvent(index, skillID);
            }
        }

        private void OnClick(int solt)
        {
            if (onClickEvent != null && index != -1)
            {
                onClickEvent(index);
            }
        }

        private void OnDragEnd(int solt)
        {
            if (onDragEndEvent != null && index != -1)
            {
                onDragEndEvent(index);
            }
        }
    }
}
