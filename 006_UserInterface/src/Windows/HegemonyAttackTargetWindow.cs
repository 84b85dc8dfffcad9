/*
 * Window for choosing a hegemony target to defend. Each defend handler raises
 * HEGEMONY_DEPART_MATCH_CONFIRM with its own fixed sbyte code, and cancel raises
 * HEGEMONY_DEPART_CANCEL. On refresh it enables every BoxCollider under HegemonyWindow's tab
 * control, inactive ones included. It reports its show and hide to GuideManager under an id made
 * from the hash of its name.
 */
using UnityEngine;
using UserInterface.Data;
using UserInterface.Events;
using UserInterface.Basis;
using GameData;
using GameObj;
using GameObj.Configs;
using UserInterface.Controls;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/HegemonyAttackTargetWindow")]
    public class HegemonyAttackTargetWindow:UIWindow
    {
        /// <summary>
        /// The same id is passed on show and on hide, so the guide can pair the two events.
        /// </summary>
        private int GuideWindowID = "HegemonyAttackTargetWindow".GetHashCode();
         protected override bool OnInitialized()
        {
            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            // HegemonyWindow must already exist, since its tab control is used directly.
            HegemonyWindow hegemonyWindow = UIManager.Window<HegemonyWindow>();
            var ret = hegemonyWindow.tabControl.gameObject.GetComponentsInChildren<BoxCollider>(true);
            for (int i = 0; i < ret.Length; ++i)
            {
                ret[i].enabled = true;
            }
        }

        void OnCancelSelect(UIEventDispatcher sender)
        {
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HEGEMONY_DEPART_CANCEL);
        }
        protected override void OnPostShow()
        {
            GuideManager.Instance.OnWindowShow(GuideWindowID);
        }
        protected override void OnPreHide()
        {
            GuideManager.Instance.OnWindowHide(GuideWindowID);
        }

        void OnDefendXiaoChang(UIEventDispatcher sender)
        {
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HEGEMONY_DEPART_MATCH_CONFIRM, (sbyte)2);
        }

        void OnDefendShuYuan(UIEventDispatcher sender)
        {
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HEGEMONY_DEPART_MATCH_CONFIRM, (sbyte)4);
        }

        void OnDefendJunJiYin(UIEventDispatcher sender)
        {
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HEGEMONY_DEPART_MATCH_CONFIRM, (sbyte)3);
        }
    }
}
