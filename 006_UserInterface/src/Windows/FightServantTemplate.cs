/*
 * Shows one fight-servant slot. FillData fills the icon and the quality-coloured name from config,
 * and SetMask shows a locked slot with its opening level instead. Clicks and drag ends are passed
 * on as the slot's index through two events. SetWindow must come before FillData with data,
 * because the icon texture is loaded through that window. SetIndex must come before any input,
 * because the events fire only once the index is no longer -1.
 */
using UnityEngine;
using UserInterface.Basis;
using GameObj.Configs;
using CoreSystem.Basis;
using UserInterface.Controls;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/FightServantTemplate")]
    public class FightServantTemplate : UIDataSource
    {
        [SerializeField]
        UITexture fightServantIcon = null;
        [SerializeField]
        UILabel fightServantName = null;
        [SerializeField]
        UISprite fightServantMask = null;

        ///////////// 缓存 ////////////////
        // 当前具体指向
        int index = -1;
        // 当点击时需要指向
        UIWindow win = null;
        ///////////// 缓存 ////////////////

        public void SetWindow(UIWindow win)
        {
            this.win = win;
        }

        public event Param1Handler<int> onClickEvent;

        public event Param1Handler<int> onDragEndEvent;

        public void FillData(ServantItemData servantItemData) // 填充
        {
            // Each call first restores the filled look, with the icon shown and the mask hidden,
            // so a slot that SetMask had masked becomes visible again.
            fightServantIcon.gameObject.SetActive(true);
            fightServantMask.gameObject.SetActive(false);
            if (servantItemData != null)
            {
                ServantAttrCfg servantAttrCfg = GameObj.Configs.ServantCfgHelper.Instance.GetAttrCfg(servantItemData.class_id_);

                fightServantName.text = GameObj.Configs.ColorCfgHelper.Instance.GetQualityColor(servantAttrCfg.quality_) + servantAttrCfg.name_;

                string headRes = GameObj.Configs.HeadResCfgHelper.Instance.Get(servantAttrCfg.icon_id_);

                // An empty head resource skips the load, and the icon keeps whatever texture it
                // already had.
                if (headRes != string.Empty)
                {
                    win.RequestLoad("Textures/UI/Head/" + headRes, fightServantIcon);
                }
            }
            else
            {
                fightServantIcon.gameObject.SetActive(false);

                fightServantName.text = "";
            }
        }

        public void SetMask(int count)
        {
            fightServantIcon.gameObject.SetActive(false);
            fightServantMask.gameObject.SetActive(true);

            // The slot after the count of open ones is queried: a count of 3 asks for slot 4's
            // open level. The name label then shows that level followed by the unlock suffix.
            int openLevel = GameObj.Configs.ServantCfgHelper.Instance.GetLimitOpenLevel(count + 1, 0);
            fightServantName.text = openLevel.ToString() + "级开启";
        }

        public void SetIndex(int index)
        {
            this.index = index;
        }

        void OnClick()
        {
            if (onClickEvent != null)
            {
                // Both the subscriber check and the index check must pass, so a slot whose index
                // was never set stays silent.
                if (index != -1)
                {
                    onClickEvent(index);
                }
            }
        }

        void OnDragEnd()
        {
            if (onDragEndEvent != null)
            {
                if(index != -1)
                {
                    onDragEndEvent(index);
                }
            }
        }
    }
}
