/*
 * Shows a popup for one function-enable config entry. OnRefresh takes the entry id from the
 * request data, and RefreshData loads that entry's title, info text and background picture. Show
 * and hide are reported to GuideManager under one id. A click runs the entry's event call if the
 * config has one, then closes the window.
 */
using UnityEngine;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using GameData;
using GameObj;
using UserInterface.Basis;
using UserInterface.Data;
using GameObj.Configs;
using UserInterface.Events;
using UserInterface.Controls;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/FuncEnablePopUpWindow")]
    public class FuncEnablePopUpWindow : UserInterface.Basis.UIWindow
    {
        [SerializeField]
        UITexture pic = null;
        [HideInInspector]
        [SerializeField]
        protected string info = string.Empty;
        [HideInInspector]
        [SerializeField]
        protected string title = string.Empty;        

        int index = -1;

        /// <summary>
        /// A hash of the class name, so OnPostShow and OnPostHide report the same id to
        /// GuideManager.
        /// </summary>
        private int GuideWindowID = typeof(FuncEnablePopUpWindow).Name.GetHashCode();

        protected override bool OnInitialized()
        {
            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            // index must be set before RefreshData, which reads the config entry by it. The
            // request value at index 0 must be a boxed int.
            index = (int)requestDataArray[0];
            RefreshData();
            base.OnRefresh();
        }

        protected override void OnPostHide()
        {
            GuideManager.Instance.OnWindowHide(GuideWindowID);            
            // -1 marks that no entry is loaded until the next refresh.
            index = -1;
            base.OnPostHide();
        }

        protected override void OnPostShow()
        {
            GuideManager.Instance.OnWindowShow(GuideWindowID);
            base.OnPostShow();
        }

        public void RefreshData()
        {
            FuncEnableDataCfg data = FuncEnableCfgHelper.Instance.Get(index);

            info = data.info_text_;
            title = data.title_text_;
            // The picture path is the background texture folder plus the config's pic_path_ and
            // ".png"; RequestLoad and BeginLoad are called in that order.
            string path = "Textures/UI/Background/" + data.pic_path_ + ".png";
            RequestLoad(path, pic);
            BeginLoad();
            RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
        }

        private void OnClick(UIEventDispatcher send)
        {
            // An entry without an event call only closes the window. One with a call executes it
            // with a new EventParams.
            if (FuncEnableCfgHelper.Instance.eventCall.ContainsKey(index))
            {
                EventCall eventCall = FuncEnableCfgHelper.Instance.eventCall[index];
                EventParams param = new EventParams();
                eventCall.Execute(param);
            }
            DefaultClose();
        }
    }
}
