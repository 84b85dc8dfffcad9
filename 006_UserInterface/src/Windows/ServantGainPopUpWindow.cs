/*
 * Pop-up that plays a servant's show animation and hides itself when the animation finishes.
 * OnInitialized subscribes to the template's finish event, OnRefresh reads the servant class id
 * from the request data, and OnPreShow then starts the animation for that id. A show by rollback
 * supplies class id 0.
 */
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Windows.Common;
using CoreSystem.Basis;

using UserInterface.Data;
using GameObj.Configs;
using GameData;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/ServantGainPopUpWindow")]
    public class ServantGainPopUpWindow : UIWindow
    {
        public HeroShowTemplate template = null;

        [HideInInspector]
        public short _class_id_ = 0;
        private void OnFinishAnimation()
        {
            Hide();
        }

        protected override bool OnInitialized()
        {
            template.AnimationFinishEvent += new DefaultHandler(OnFinishAnimation);
            return base.OnInitialized();

        }

        protected override void OnRefresh()
        {
            // The entry must be a boxed short; unboxing any other type, such as an int, throws
            // InvalidCastException.
            _class_id_ = (short)requestDataArray[0];
            base.OnRefresh();
        }

        public void ShowTemplate()
        {
            if (template != null)
            {
                template.SetWindow(this);
                // Passing true includes tweens on inactive children, so hidden parts of the
                // template are animated too.
                template.playTarget = template.GetComponentsInChildren<UIPlayTween>(true);
                template.PlayAnimation(_class_id_, false, false, 5.0f);
            }

        }
               

        protected override object OnRequestShowByRollback()
        {
            return new object[] { (short)(0) };
        }

        protected override void OnPreShow()
        {
            ShowTemplate();
  
            base.OnPreShow();
        }

        protected override void OnPostShow()
        {

            base.OnPostShow();
        }

        protected override void OnPreHide()
        {

            base.OnPreHide();
        }

        protected override void OnPostHide()
        {

            base.OnPostHide();
        }

    }



}
