/*
 * Runs the servant selection screen. Selection sprites are collected from under tipsroot, and
 * servant ids are filled from handsel config entry 1. The sprite, the effect texture at the same
 * position and the servant id at the same position all refer to the same choice. Clicking a role
 * changes the highlighted index and reports it through SelectRoleEvent, and the create button
 * passes the servant id at that index to CreateServantEvent.
 */
using CoreSystem.Basis;

using GameObj;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using static UserInterface.Data.DataProvider;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/SelectWindow")]
    public class SelectWindow : UIWindow
    {
        public Param1Handler<short> CreateServantEvent;
        public Param1Handler<int> SelectRoleEvent;

        [SerializeField] private GameObject tipsroot = null;

        /// <summary>
        /// Indexed in step with sprites, so it needs at least as many entries as there are sprites.
        /// </summary>
        [SerializeField] private System.Collections.Generic.List<UITexture> selecteffect = null;

        private System.Collections.Generic.List<UISprite> sprites = new System.Collections.Generic.List<UISprite>();
        private System.Collections.Generic.List<short> servantID = new System.Collections.Generic.List<short>();

        private int lastIndex = 0;

        protected override bool OnInitialized()
        {
            if (tipsroot != null)
            {
                // Passing true also collects sprites on inactive children, so hidden choices are
                // included.
                var sprits = tipsroot.GetComponentsInChildren<UISprite>(true);
                sprites.AddRange(sprits);
            }
            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            HandselServantCfgData cfg = HandselCfgDataHelper.Instance.GetServantHandsel((short)1);
            // Each refresh appends the keys of gain_servants_ to servantID; list position i is the
            // servant for choice i.
            foreach(var item in cfg.gain_servants_)
              servantID.Add(item.Key);
            base.OnRefresh();
        }

        protected override void OnPostShow()
        {
            lastIndex = 0;
            SetServantInfo(0);
            // SendMessage calls OnClick on components of this GameObject, and DontRequireReceiver
            // avoids an error when none has it.
            SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            base.OnPostShow();
        }

        protected override void OnShutdown()
        {
            CreateServantEvent = null;
            SelectRoleEvent = null;
        }

        /// <summary>
        /// Shows only the sprite and effect at index, hides the others, then reports lastIndex;
        /// every caller sets lastIndex to index first.
        /// </summary>
        private void SetServantInfo(int index)
        {
            for (var i = 0; i < sprites.Count; i++)
            {
                if (i == index)
                {
                    sprites[i].gameObject.SetActive(true);
                    selecteffect[i].gameObject.SetActive(true);
                }
                else
                {
                    sprites[i].gameObject.SetActive(false);
                    selecteffect[i].gameObject.SetActive(false);
                }
            }

            if (SelectRoleEvent != null)
            {
                SelectRoleEvent(lastIndex);
            }
        }

        private void OnCreateServant(UIEventDispatcher sender)
        {
            if (EnvDataMgr.WaitRspFlag)
            {
                return;
            }

            if (CreateServantEvent != null)
            {
                // The highlighted choice's position picks the servant id, so servantID must have
                // an entry at lastIndex.
                CreateServantEvent(servantID[lastIndex]);
            }
        }

        private void OnSelectRole(UIEventDispatcher sender)
        {
            // The button's paramStr carries the choice index as text; Convert.ToInt32 returns 0
            // for null and throws on text that is not a number.
            int index = System.Convert.ToInt32(sender.paramStr);
            // Clicking the choice that is already selected does nothing, so SelectRoleEvent is not
            // raised again.
            if (lastIndex != index)
            {
                lastIndex = index;
                SetServantInfo(lastIndex);
            }
        }
    }
}
