/*
 * Quick-buy window. When prepared, it maps every QuickBuyElementBase under elementParent by its
 * quickBuyType. On refresh, it hands the whole request array to the element whose type is the
 * first entry. SetBuyPowerPrice passes a price to the BuyMissionInfoElement entry.
 */
using CoreSystem.Basis;
using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/QuickBuyWindow")]
    public class QuickBuyWindow : UIWindow
    {
        /// <summary>
        /// Without a parent set, no elements are mapped.
        /// </summary>
        [SerializeField] private GameObject elementParent = null;
        private Map<QuickBuyElementType, QuickBuyElementBase> elementMaps = new Map<QuickBuyElementType, QuickBuyElementBase>();

        protected override bool OnPrepared()
        {
            InitQuickBuyElement();
            return base.OnPrepared();
        }

        protected override bool OnInitialized()
        {
            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            // No request data, or an empty array, ends the refresh early, and base.OnRefresh is
            // not called.
            if (requestDataArray == null || 
                requestDataArray != null && requestDataArray.Length == 0)
            {
                return;
            }

            // The first entry picks the element, and that element receives the full array, first
            // entry included.
            QuickBuyElementType type = (QuickBuyElementType)requestDataArray[0];
            elementMaps[type].FillData(requestDataArray);

            base.OnRefresh();
        }

        protected override void OnPostShow()
        {
            base.OnPostShow();
        }

        protected override void OnPostHide()
        {
            base.OnPostHide();
        }

        private void InitQuickBuyElement()
        {
            if (elementParent == null)
            {
                return;
            }

            // Passing true includes inactive children. If two share a type, the first one found is
            // kept and the others only log a warning.
            QuickBuyElementBase[] btns = elementParent.GetComponentsInChildren<QuickBuyElementBase>(true);
            for (int index = 0; index < btns.Length; index++)
            {
                if (elementMaps.ContainsKey(btns[index].quickBuyType))
                {
                    CoreSystem.Assistant.DebugHelper.LogWarning("快捷购买预置初始化出错，出现相同类型的 quickBuyType");
                }
                else
                {
                    elementMaps.Add(btns[index].quickBuyType, btns[index]);
                }
            }
        }

        public void SetBuyPowerPrice(int price)
        {
            // BuyMissionInfoElement must have been mapped during OnPrepared before this is called.
            elementMaps[QuickBuyElementType.BuyMissionInfoElement].SetPrice(price);
        }
    }
}
