/*
 * Drives the mystery shop panel from the local player's commodity list. Init numbers the cell grid
 * items and hooks their clicks. RefreshData redraws the cells, the soul counts, the refresh cost
 * and the countdown, and UpdateFlush ticks that countdown once per second. Clicking a cell opens a
 * popup matching the item's configured type, while buy and refresh presses are only forwarded as
 * UI events. Icons are queued with the shop window's RequestLoad and started by one BeginLoad at
 * the end of RefreshData, so that window must already exist.
 */
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Events;
using UserInterface.Data;
using GameObj.Configs;
using GameObj;
using System.Collections.Generic;
using UserInterface.Windows;
using GameObj.Assistant;
using ItemType = ItemTypes;

[AddComponentMenu("SylaNo/UIElement/MysteryShopTemplate")]
public class MysteryShopTemplate : UIDataSource {
    public GameObject gold_item = null;
    public UITexture flush_item = null;
    public UITexture res_icon = null;
    public UILabel cost_num = null;
    /// <summary>
    /// Icon textures are loaded from this folder as icon id plus ".png"; for example, icon id 1001
    /// becomes "Textures/UI/Icon/1001.png".
    /// </summary>
    private string iconPath="Textures/UI/Icon/";

    public UILabel cd = null;
    public UILabel cost = null;
    public UILabel res_1 = null;
    public UILabel res_2 = null;
    public GameObject cell_mask = null;
    /// <summary>
    /// Seconds left until the shop's next automatic refresh; RefreshData sets it and UpdateFlush
    /// decrements it.
    /// </summary>
    private long _flush_time = 0;
    /// <summary>
    /// Time accumulated since the last countdown tick; it is reset to zero after each tick, so any
    /// fraction beyond one second is dropped.
    /// </summary>
    private float _elpase = 0.0f;


    public UILabel flush_item_num = null;
    public GameObject gold_flush_obj = null;
    public GameObject flush_item_obj = null;
    
    /// <summary>
    /// slot is the grid item's Solt set in Init, so it indexes both the cell and the commodity
    /// list. Each branch builds a display item of the configured type, copies the commodity's count
    /// onto it and opens the matching popup. Types other than equipment, item and talent open
    /// nothing.
    /// </summary>
    private void OnClickCell(int slot)
    {
        List<SecretGoodsData> goods = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.commodity_datas_;
        ItemCfgDataHelper item_cfg = ItemCfgHelper.Instance.Get(goods[slot].commodity_id_);
        if (item_cfg.data.item_type_ == (sbyte)ItemType.EQUIP)
        {
            ItemDataBase item = ItemFactory.CreateEquip(goods[slot].commodity_id_, item_cfg.data.quality_);
            item.count_ = goods[slot].count_;
            UIManager.Show<EquipPopUpWindow>(new object[] { item, 2 });
        }
        else if (item_cfg.data.item_type_ == (sbyte)ItemType.ITEM)
        {
            ItemDataBase item = ItemFactory.CreateItem(goods[slot].commodity_id_, (int)item_cfg.data.quality_, BagType.ITEM);
            item.count_ = goods[slot].count_;
            UIManager.Show<ItemPopUpWindow>(new object[] { item, 2 });
        }
        else if (item_cfg.data.item_type_ == (sbyte)ItemType.TALENT)
        {
            ItemDataBase item = TalentCfgHelper.Instance.CreateTalentItemData(goods[slot].commodity_id_, (short) item_cfg.data.quality_);
            item.count_ = goods[slot].count_;
            UIManager.Show<TalentPopUpWindow>(new object[] { new TalentPopUpWindowData(1, item, TalentPopUpWindowData.ITEM_POS_OTHER, TalentPopUpWindowData.BUTTON_TYPE_CLOSE, null) });
        }
    }
    /// <summary>
    /// Must run before clicks are expected. Cells are numbered in hierarchy order, inactive ones
    /// included, and that number is what OnClickCell receives.
    /// </summary>
    public void Init()
    {
        MysteryShopCell[] cells = cell_mask.GetComponentsInChildren<MysteryShopCell>(true);
        for (int i = 0; i < cells.Length; ++i)
        {
            cells[i]._gird.Solt = i;
            cells[i]._gird.onClickEvent += OnClickCell;
        }
    }

    public void RefreshData()
    {
        MysteryShopCell[] cells = cell_mask.GetComponentsInChildren<MysteryShopCell>(true);
        List<SecretGoodsData> goods = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.commodity_datas_;
        // Only the first min(cells, commodities) cells are touched, and extra cells keep whatever
        // state they had. A commodity whose item config is missing activates its cell but leaves
        // the cell's earlier contents in place.
        for (int i = 0; i < cells.Length && i < goods.Count; ++i)
        {
            cells[i].gameObject.SetActive(true);
            ItemCfgDataHelper item_cfg = ItemCfgHelper.Instance.Get(goods[i].commodity_id_);
            if (item_cfg == null)
            {
                continue;
            }
            cells[i]._gird.SetWindow(UIManager.Window<MysteryShopWindow>());
            if (item_cfg.data.item_type_ == (sbyte)ItemType.EQUIP)
            {
                ItemDataBase itemData = ItemFactory.CreateEquip(goods[i].commodity_id_, item_cfg.data.quality_);
                cells[i]._gird.ShowItemInfo(itemData, Branch.ALL);
            }
            else if (item_cfg.data.item_type_ == (sbyte)ItemType.ITEM)
            { 
                ItemDataBase volumeData = ItemFactory.CreateItem(goods[i].commodity_id_, (int)item_cfg.data.quality_, BagType.ITEM);
                cells[i]._gird.ShowItemInfo(volumeData, Branch.ALL);
            }
            else if (item_cfg.data.item_type_ == (sbyte)ItemType.TALENT)
            {
                ItemDataBase talentData = TalentCfgHelper.Instance.CreateTalentItemData(goods[i].commodity_id_, (short) item_cfg.data.quality_);
                cells[i]._gird.ShowTalentInfo(talentData, 0);
            }    
            // The name is prefixed with the quality colour string taken from the colour config.
            cells[i]._name.text = ColorCfgHelper.Instance.GetQualityColor((short)item_cfg.data.quality_) + item_cfg.data.name_;
            cells[i]._gird.SetNum(goods[i].count_,false);
            cells[i]._gird.ShowNum(true);
            cells[i]._cost.text = goods[i].price_.ToString();
            cells[i]._index = i;
            // A half_state_ of 1 shows the half-price marker; any other value hides it.
            if (goods[i].half_state_ == 1)
            {
                cells[i].halfCost.SetActive(true);
            }
            else
            {
                cells[i].halfCost.SetActive(false);
            }

            // Only a buy_times_limit_ of exactly 1 leaves the cell buyable. Any other value shows
            // the sold-out cover and disables the buy button.
            if (goods[i].buy_times_limit_ == 1)
            {
                cells[i].buyOut.SetActive(false);
                cells[i]._btn_ctrl.Disabled = false;
            }
            else
            {
                cells[i].buyOut.SetActive(true);
                cells[i]._btn_ctrl.Disabled = true;
            }

            // The same soul-currency icon is requested for every cell; the loads only start at the
            // BeginLoad at the end of this method.
            ItemCfgDataHelper soulItem = ItemCfgHelper.Instance.Get(GlobalConstCfgHelper.Instance.soul_item_id_);
            if (soulItem != null)
            {
                string dtmp = iconPath + soulItem.data.icon_id_;
                dtmp += ".png";
                UIManager.Window<MysteryShopWindow>().RequestLoad(dtmp, cells[i]._res_icon);
            }

        }

        // Both resource labels show the same soul count.
        res_1.text = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.soul_num_.ToString();
        res_2.text = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.soul_num_.ToString();
        // 倒计时
        int temp = SecretCommodityCfgDataHelper.Instance.refresh_interval_;

        // Remaining seconds = last update time + refresh interval - estimated server time. For
        // example, 1000 + 3600 - 2000 = 2600, which displays as 00:43:20. If the result is zero or
        // negative, the next UpdateFlush tick raises the enter-shop event.
        _flush_time = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.commodity_update_time_ + temp - GetServerTime();

        // This ingot cost is overwritten by both branches below.
        cost.text = SecretCommodityCfgDataHelper.Instance.consume_refresh_rule_.ingot_.ToString();
        flush_item_num.text = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(SecretCommodityCfgDataHelper.Instance.refresh_card_class_id_).ToString();

        ItemCfgDataHelper cfgTmp = ItemCfgHelper.Instance.Get(GlobalConstCfgHelper.Instance.soul_item_id_);
        if(cfgTmp != null)
        {
            string dtmp = iconPath + cfgTmp.data.icon_id_;
            dtmp += ".png";
            UIManager.Window<MysteryShopWindow>().RequestLoad(dtmp, res_icon);
        }
        ItemCfgDataHelper cfgTmp2 = ItemCfgHelper.Instance.Get(SecretCommodityCfgDataHelper.Instance.refresh_card_class_id_);
        if (cfgTmp2 != null)
        {
            string dtmp = iconPath + cfgTmp2.data.icon_id_;
            dtmp += ".png";
            UIManager.Window<MysteryShopWindow>().RequestLoad(dtmp, flush_item);
        }
        // With at least one refresh card in the bag, the refresh is paid with a card and shows a
        // cost of 1. Otherwise the gold button shows the configured ingot cost.
        if (DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(SecretCommodityCfgDataHelper.Instance.refresh_card_class_id_) >= 1)
        {
            ItemCfgDataHelper cfgTmp3 = ItemCfgHelper.Instance.Get(SecretCommodityCfgDataHelper.Instance.refresh_card_class_id_);
            if (cfgTmp3 != null)
            {
                string dtmp = iconPath + cfgTmp3.data.icon_id_;
                dtmp += ".png";
                UIManager.Window<MysteryShopWindow>().RequestLoad(dtmp, flush_item_obj.GetComponent<UITexture>());
            }
            flush_item_obj.SetActive(true);
            gold_flush_obj.SetActive(false);
            cost_num.text = "1";
            cost.text = "1";
        }
        else
        {
            flush_item_obj.SetActive(false);
            gold_flush_obj.SetActive(true);
            cost.text = SecretCommodityCfgDataHelper.Instance.consume_refresh_rule_.ingot_.ToString();
            cost_num.text = SecretCommodityCfgDataHelper.Instance.consume_refresh_rule_.ingot_.ToString();
        }
        // Starts all icon loads queued above, including the per-cell ones.
        UIManager.Window<MysteryShopWindow>().BeginLoad();
    }

    /// <summary>
    /// Estimates server time as the server login time plus the seconds elapsed locally since login.
    /// Convert.ToInt64 rounds that elapsed time to whole seconds rather than truncating it.
    /// </summary>
    private long GetServerTime()
    {
        LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
        return localPlayer.GetLoginTime() + System.Convert.ToInt64(Time.realtimeSinceStartup - DataProvider.EnvDataMgr.LocalLoginTime);
    }
    /// <summary>
    /// Meant to be called every frame. Once a second has accumulated, it displays the current value
    /// and only then decrements it, so the label lags one second behind _flush_time. While
    /// _flush_time stays at or below zero, MYSTERY_ENTER_SHOP is raised again on every tick until
    /// RefreshData resets the countdown.
    /// </summary>
    public void  UpdateFlush()
    {
        _elpase += Time.deltaTime;
        if (_elpase >= 1.0f)
        {
            cd.text = ConvertTimeFormatCustom(_flush_time);
            _flush_time--;
            if (_flush_time <= 0)
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MYSTERY_ENTER_SHOP, new object[] { DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.commodity_update_time_ });
            }
            _elpase = 0.0f;
        }
    }

    /// <summary>
    /// Forwards a refresh request as MYSTERY_FLUSH_SHOP with no arguments; the cost that
    /// RefreshData displays is not checked here.
    /// </summary>
    private void OnFlushShop(UIEventDispatcher sender)
    {
        UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MYSTERY_FLUSH_SHOP, new object[] { });
    }

    /// <summary>
    /// obj must carry a MysteryShopCell. Its _index, set by RefreshData to the commodity list
    /// position, is sent as an sbyte.
    /// </summary>
    private void OnBuyItem(UIEventDispatcher sender, GameObject obj)
    {
        MysteryShopCell cell = obj.GetComponent<MysteryShopCell>();
        UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MYSTERY_BUY_ITEM, new object[] { (sbyte)cell._index });
    }

    /// <summary>
    /// Formats seconds as zero-padded HH:MM:SS, with hours not wrapped at 24. For example, 3725
    /// gives 01:02:05 and 90061 gives 25:01:01; zero or negative input gives 00:00:00.
    /// </summary>
    private string ConvertTimeFormatCustom(long t)
    {
        if (t <= 0)
        {
            return "00:00:00";
        }
        string strtime = "";
        long hour = t / 3600;
        if (hour < 10)
        {
            strtime += "0" + hour.ToString();
        }
        else
        {
            strtime += hour.ToString();
        }
        strtime += ":";
        long minute = t % 3600 / 60;
        if (minute < 10)
        {
            strtime += "0" + minute.ToString();
        }
        else
        {
            strtime += minute.ToString();
        }
        strtime += ":";
        // t % 3600 % 60 equals t % 60.
        long second = t % 3600 % 60;
        if (second < 10)
        {
            strtime += "0" + second.ToString();
        }
        else
        {
            strtime += second.ToString();
        }
        return strtime;
    }
}
