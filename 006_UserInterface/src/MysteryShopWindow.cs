/*
 * Runs a three-tab window whose equipment, soul and shop panels are each shown by turning on one
 * mask object and then refreshing that panel. The tab index is taken from the static _index just
 * before the window shows. Tab-change events then call UpdateFunPart. On every update the shop
 * panel is flushed. When any watched player data is dirty, the static selection collections are
 * cleared and all three panels are refreshed. OnRefresh and OnUpdate expect equipPart, soulPart
 * and shopPart to have been set by the Creature*Init methods.
 */
using System;
using CoreSystem.Basis;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Windows.Common;

[AddComponentMenu("SylaNo/UIWindows/MysteryShopWindow")]
public class MysteryShopWindow : UIWindow
{

    /// <summary>
    /// Its selectIndex picks the panel in UpdateFunPart: 0 equipment, 1 soul, 2 shop.
    /// </summary>
    public UITabControl tabControl = null;
	public GameObject equipPartMask = null;
    [HideInInspector]
	public MysteryEquipmentTemplate equipPart = null;

    public GameObject maskReference = null;
	public GameObject soulPartMask = null;
    [HideInInspector]
    public MysterySoulTemplate soulPart = null;
    public GameObject shopPartMask = null;
    [HideInInspector]
    public MysteryShopTemplate shopPart = null;  
    public UIPlayTween double_effect = null;
    /// <summary>
    /// Static, so one value is shared by every instance of the window. OnPreShow copies it into
    /// tabControl.selectIndex.
    /// </summary>
    public static sbyte _index = 0;
	protected override bool OnPrepared()
	{
		return base.OnPrepared();
	}

	protected override bool OnInitialized()
    {
        return base.OnInitialized();
    }

	protected override void OnShutdown()
	{
		// soulPart may still be unset if the window shuts down before CreatureSoulInit ran.
		if (soulPart != null)
			soulPart.ShutdownEvent ();
		base.OnShutdown();
	}

    protected override void OnRefresh()
    {
        shopPart.RefreshData();
        soulPart.RefreshData();
        equipPart.RefreshData();
        base.OnRefresh();
    }

    protected override void OnUpdate()
    {
        shopPart.UpdateFlush();

        if (DataProvider.LocalPlayerDataMgr != null)
        {
            // Any one of these four dirty flags is enough to rebuild all three panels in the same
            // update.
            if (DataProvider.LocalPlayerDataMgr.ServantDataDirty ||
            DataProvider.LocalPlayerDataMgr.MoneyDataDirty || DataProvider.LocalPlayerDataMgr.EquipDataDirty || DataProvider.LocalPlayerDataMgr.EquipBagDataDirty)
            {
                MysteryEquipmentTemplate.beSelectItem.Clear();
                MysteryEquipmentTemplate.beSelectMap.Clear();

                // When isClearEquip is set, the soul selection survives this one rebuild. The flag
                // is then reset, so the next dirty pass clears it again.
                if (!MysterySoulTemplate.isClearEquip)
                {
                    MysterySoulTemplate.beSelectItem.Clear();
                    MysterySoulTemplate.beSelectMap.Clear();
                }
                MysterySoulTemplate.isClearEquip = false;
                shopPart.RefreshData();
                soulPart.RefreshData();
                equipPart.RefreshData();
            }
        }

        base.OnUpdate();
    }




    protected override void OnPostShow()
    {
		
    }

    protected override void OnPreShow()
    {
        // Set before base.OnPreShow so the tab is already chosen when the window becomes visible.
        tabControl.selectIndex = _index;
        base.OnPreShow();
    }

    protected override void OnCommand()
    {
    }

    protected override void OnPostHide()
    {
        base.OnPostHide();
    }

    public void OnTabChanged()
    {
        // Acts only when the toggle reported by UITabControl.current is on. Other tab events leave
        // the panels unchanged.
        if (UITabControl.current.value == true)
        {
            UpdateFunPart(tabControl.selectIndex);
        }
    }


    private void ResetStatus()
    {
    }

    /// <summary>
    /// Refreshes only the shop panel; the other two are left as they are.
    /// </summary>
    public void FlushShopData()
    {
        this.shopPart.RefreshData();
    }

    /// <summary>
    /// Exactly one mask is active after a valid index. Any index other than 0, 1 or 2 changes
    /// nothing. Selections are cleared before the refresh so the panel opens with nothing selected.
    /// </summary>
    private void UpdateFunPart(int index)
    {
        if (index == 0)
        {
			equipPartMask.SetActive(true);
			soulPartMask.SetActive(false);			
			shopPartMask.SetActive(false);

            MysteryEquipmentTemplate.beSelectItem.Clear();
            MysteryEquipmentTemplate.beSelectMap.Clear();
			
			equipPart.RefreshData();			
        }
        else if (index == 1)
        {
			equipPartMask.SetActive(false);
			soulPartMask.SetActive(true);
			shopPartMask.SetActive(false);

            MysterySoulTemplate.beSelectItem.Clear();
            MysterySoulTemplate.beSelectMap.Clear();
            // The soul panel also returns to its own first inner tab each time it is entered.
            soulPart.m_UITabControl.selectIndex = 0;
			soulPart.RefreshData();
        }
        else if (index == 2)
        {
			equipPartMask.SetActive(false);
			soulPartMask.SetActive(false);
			shopPartMask.SetActive(true);
			shopPart.RefreshData();
        }
    }

    /// <summary>
    /// A null array is ignored and entries that are not GameObjects are skipped. If several objects
    /// are passed, each gets Init, but equipPart ends up holding the last one. The two methods
    /// below follow the same rules.
    /// </summary>
    private void CreatureEquipmentInit(UnityEngine.Object[] Items)
    {
        if (Items == null)
        {
            return;
        }

        for (int i = 0; i < Items.Length; i++)
        {
            GameObject itemObject = Items[i] as GameObject;

            if (itemObject == null)
            {
                continue;
            }

			this.equipPart = itemObject.GetComponent<MysteryEquipmentTemplate > ();

			this.equipPart.Init ();
        }
    }

    private void CreatureSoulInit(UnityEngine.Object[] Items)
    {
        if (Items == null)
        {
            return;
        }

        for (int i = 0; i < Items.Length; i++)
        {
            GameObject itemObject = Items[i] as GameObject;

            if (itemObject == null)
            {
                continue;
            }

            soulPart = itemObject.GetComponent<MysterySoulTemplate>();

            soulPart.Init();
        }
    }

    private void CreatureShopInit(UnityEngine.Object[] Items)
    {
        if (Items == null)
        {
            return;
        }

        for (int i = 0; i < Items.Length; i++)
        {
            GameObject itemObject = Items[i] as GameObject;

            if (itemObject == null)
            {
                continue;
            }

            shopPart = itemObject.GetComponent<MysteryShopTemplate>();

            shopPart.Init();
        }
    }
}
