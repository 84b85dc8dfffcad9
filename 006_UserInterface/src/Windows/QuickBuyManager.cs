/*
 * Singleton entry points for quick-buy prompts. The three Show methods open QuickBuyWindow with
 * the BuyMissionInfoElement type and a short selector: 1 for power, 0 for energy, or a mission id.
 * ShowItemsNotEnough looks up an item and opens an OK/Cancel message box naming it in its quality
 * color; choosing OK runs the optional handler and then opens the shop on that item.
 */
using System;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using UserInterface.Basis;
using GameObj.Configs;
using GameObj;

namespace UserInterface.Windows
{
    public sealed class QuickBuyManager
    {

        private static QuickBuyManager instance = null;

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static QuickBuyManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new QuickBuyManager();
                }
                return instance;
            }
        }

        public void ShowBuyPower()
        {

            UIManager.Show<QuickBuyWindow>(QuickBuyElementType.BuyMissionInfoElement, (short)(1));
        }

        public void ShowBuyEnergy()
        {

            UIManager.Show<QuickBuyWindow>(QuickBuyElementType.BuyMissionInfoElement, (short)(0));
        }

        public void ShowBuyMissionCount(short missionID)
        {
            UIManager.Show<QuickBuyWindow>(QuickBuyElementType.BuyMissionInfoElement, missionID);
        }

        /// <summary>
        /// An item id missing from the config is only logged. If a handler is given, it receives
        /// the item id before the shop opens.
        /// </summary>
        public void ShowItemsNotEnough(int itemID, Param1Handler<int> handler = null)
        {
            ItemCfgDataHelper cfg = ItemCfgHelper.Instance.Get(itemID);
            if (cfg == null)
            {
                DebugHelper.Log("物品配当表未找到对应物品："+itemID);
                return;
            }
            // The callback captures itemID and handler, so it acts on the item this call asked
            // about.
            MsgBoxWindow.OnOkEvent += delegate(MsgBoxObject itemObject, System.Object itemData)
            {
                if (handler != null)
                {
                    handler(itemID);
                }
                UIManager.Show<ShopWindow>(itemID);
            };
            string content = Localization.Get("ITEM_NOT_ENOUHT_MSG");
            string itemName = ColorCfgHelper.Instance.GetQualityColor(cfg.data.quality_) + cfg.data.name_ + "[-]";
            MsgBoxInfo info = new MsgBoxInfo();
            info.title = "ITEM_NOT_ENOUHT_TITLE";
            info.message = content.Replace("{0}", itemName);
            info.ok = "MsgBox_Ok";
            info.cancel = "MsgBox_Cancel";
            info.type = MsgBoxInfo.ButtonType.OkCancel;
            MsgBoxWindow.Show("HOkCanel", "Warning", info);
        }
    }
}
