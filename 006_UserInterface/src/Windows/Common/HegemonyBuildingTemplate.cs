/*
 * Renders the level-up panel for four hegemony buildings and handles their level-up and enter
 * buttons. Flush calls FillData once per building. FillData reads the static building config from
 * HegemonyCfgHelper and the local player's built state, then writes lock or open state, level,
 * defence bonus and level-up cost into the HegemonyItem row at the building's position. It also
 * caches each building's cost in its own field. The level-up handlers compare the player's
 * construction material count against those cached costs before they play the row's level-up
 * animation and raise HEGEMONY_BUILD_LEVEL_UP, so their checks only use real costs once Flush has
 * run.
 */
using CoreSystem.Basis;
using GameData;
using GameObj;
using GameObj.Configs;
using System;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;

namespace UserInterface.Windows.Common
{
	/// <summary>
	/// Rows are looked up among this component's own children, so the hierarchy order of the
	/// HegemonyItem rows decides which row each building uses.
	/// </summary>
	[AddComponentMenu("SylaNo/UIElement/HegemonyBuildingTemplate")]
	public class HegemonyBuildingTemplate : UIDataSource
	{
		/// <summary>
		/// One label shared by all four buildings. Each FillData call that finds build data
		/// overwrites it, so the last such building in Flush's order decides what it shows.
		/// </summary>
		public UILabel woodNum = null;
        /// <summary>
        /// Scratch value that holds the cost computed by the current FillData call before it is
        /// copied into the matching per-building field below.
        /// </summary>
        int woodCost = 0;
        /// <summary>
        /// Cached level-up costs per building, read by the level-up handlers. They start at 0, and
        /// any material count passes a comparison against 0, so before the first Flush the handlers
        /// never refuse.
        /// </summary>
        int shuaiying_wood_cost = 0;
        int xiaochang_wood_cost = 0;
        int weisuo_wood_cost = 0;
        int shuyuan_wood_cost = 0;

        public static bool isFirstOpen = false;
		public void Init()
		{
		}
		public void Show(bool flag)
		{
			// SetActive is only called when the requested state differs from the current one.
			if(gameObject.activeSelf != flag)gameObject.SetActive(flag);
		}
        /// <summary>
        /// Buildings missing from build_data_ are skipped. Buildings absent from the player's
        /// builds_ map show the lock widgets with the config's open level and return before any
        /// cost is cached, so that building's cost field keeps its previous value.
        /// </summary>
        void FillData(HegemonyBuildingType buildType)
        {
            // Inactive rows are included, so the indexing below matches the full hierarchy even
            // while rows are hidden.
            HegemonyItem[] items = GetComponentsInChildren<HegemonyItem>(true);

            if (HegemonyCfgHelper.Instance.build_data_.ContainsKey((sbyte)buildType))
            {
                HegemonyBuildCfgData build = HegemonyCfgHelper.Instance.build_data_[(sbyte)buildType];
                // The row index is the building's enum value minus one. For example, a building
                // whose value is 3 uses items[2], so the enum values must start at 1 and follow
                // the children's order.
                int index = (sbyte)buildType - 1;
                Map<sbyte, HegemonyBuildData> builds = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetHegemonyComponent().hegemony_data.builds_;
                if (builds.ContainsKey((sbyte)buildType) == false)
                {
                    items[index].lockSprite.gameObject.SetActive(true);
                    items[index].lockLevel.text = "君主等级"+build.open_build_level_+"级开启";
                    items[index].lockLevel.gameObject.SetActive(true);
                    items[index].lockBackground.gameObject.SetActive(true);

                    items[index].lockStatus.SetActive(true);
                    items[index].openStatus.SetActive(false);
                    return;
                }
                else
                {
                    items[index].lockSprite.gameObject.SetActive(false);
                    items[index].lockLevel.gameObject.SetActive(false);
                    items[index].lockBackground.gameObject.SetActive(false);
                    items[index].lockStatus.SetActive(false);
                    items[index].openStatus.SetActive(true);
                }

                items[index].itemName.text = build.name_;
                HegemonyBuildData buildData = null;
                // Scans builds_ with its Begin/Next cursor for the entry keyed by buildType. If no
                // entry matches, buildData stays null.
                builds.Begin();
                while (builds.Next())
                {
                    if (builds.Key == (sbyte)buildType)
                    {
                        buildData = builds.Value;
                        break;
                    }
                }
                // Without an entry, the row falls back to level 1 data: it shows level 1's defence
                // bonus and cost, and a level label of 1.
                if (buildData == null)
                {
                    BuildProduceData data = build.level_data_[1];
                    int value = data.servant_adv_attr_[(sbyte)HeroAttributeType.DEFEND];
                    items[index].defendAddLabel_1.text = value.ToString();

                    items[index].levelUpCost.text = data.level_up_expend_[(sbyte)ResourceType.POWER].ToString();
                    woodCost = data.level_up_expend_[(sbyte)ResourceType.POWER];

                    items[index].itemLevel.text = "1";

                }
                else
                {
                    // Level data is keyed by the current level. For example, at level 3 the row
                    // shows level_data_[3]'s DEFEND value and its POWER expense.
                    BuildProduceData data = build.level_data_[(Int16)buildData.level_];
                    int value = data.servant_adv_attr_[(sbyte)HeroAttributeType.DEFEND];
                    items[index].defendAddLabel_1.text = value.ToString();

                    items[index].levelUpCost.text = data.level_up_expend_[(sbyte)ResourceType.POWER].ToString();
                    woodCost = data.level_up_expend_[(sbyte)ResourceType.POWER];

                    items[index].itemLevel.text = buildData.level_.ToString();
                }

                // Copies the cost into the field that this building's level-up handler reads.
                if (buildType == HegemonyBuildingType.SHUAIYIN)
                {
                    shuaiying_wood_cost = woodCost;
                }else if(buildType == HegemonyBuildingType.XIAOCHANG)
                {
                    xiaochang_wood_cost = woodCost;
                }else if(buildType == HegemonyBuildingType.JUNJIYIN)
                {
                    weisuo_wood_cost = woodCost;
                }else if(buildType == HegemonyBuildingType.SHUYUAN)
                {
                    shuyuan_wood_cost = woodCost;
                }

                // ^^^ 设置升级消耗材料数 ^^^

                int itemClassId = HegemonyCfgHelper.Instance.misc_data_.produce_item_class_id_[(sbyte)HegemonyProduceItem.CONSTRUCT_MATERIAL];
                // This is the player's count of the item class configured as the construction
                // material; below it is compared against the POWER expense just stored.
                int playerHoldWoodNum = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(itemClassId);
                // When the count is short, the button turns gray, the cost turns red, and the
                // parent's UIButtonScale is disabled. For example, holding 40 against a cost of 50
                // takes this branch, while holding exactly 50 does not.
                if (playerHoldWoodNum < woodCost)
                {
                    items[index].levelUpBtn.color = Color.gray;
                    items[index].levelUpCost.color = Color.red;
                    items[index].levelUpBtn.gameObject.transform.parent.GetComponent<UIButtonScale>().enabled = false;
                }
                else
                {
                    items[index].levelUpBtn.color = Color.white;
                    items[index].levelUpCost.color = Color.white;
                    items[index].levelUpBtn.gameObject.transform.parent.GetComponent<UIButtonScale>().enabled = true;
                }
                // woodNum is only written when build data was found. At max_level_ it shows the
                // capped-level message instead of the held count.
                if(buildData != null)
                {
                    if (buildData.level_ == build.max_level_)
                    {
                        woodNum.text = "等级已达上限";
                    }
                    else
                    {
                        woodNum.text = playerHoldWoodNum.ToString();
                    }
                }
            }
        }
		public void Flush()
		{
            // This order matches the fixed row indices 0 to 3 used by the level-up handlers.
            FillData(HegemonyBuildingType.SHUAIYIN);
            FillData(HegemonyBuildingType.XIAOCHANG);
            FillData(HegemonyBuildingType.JUNJIYIN);
            FillData(HegemonyBuildingType.SHUYUAN);
		}
        /// <summary>
        /// Re-reads the current material count rather than relying on the colors set in FillData.
        /// If enough is held, it plays row 0's level-up animation and raises the level-up event
        /// with this building's type. The other three handlers follow the same steps with their own
        /// row index, cached cost and building type.
        /// </summary>
        void OnLevelUpShuaiYin(UIEventDispatcher sender)
        {
            int itemClassId = HegemonyCfgHelper.Instance.misc_data_
                .produce_item_class_id_[(sbyte)HegemonyProduceItem.CONSTRUCT_MATERIAL];
            int playerHoldWoodNum = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(itemClassId);
            //建造材料充足
            if(playerHoldWoodNum >= shuaiying_wood_cost)
            {
                HegemonyItem[] items = GetComponentsInChildren<HegemonyItem>(true);
                items[0]._build_level_up.Play(true);
                UiEventsDispatcher.Instance.RaiseEvent
                    (UiEventTypes.HEGEMONY_BUILD_LEVEL_UP,(sbyte)HegemonyBuildingType.SHUAIYIN);
            }
        }
        void OnLevelUpXiaoChang(UIEventDispatcher sender)
        {
            int itemClassId = HegemonyCfgHelper.Instance.misc_data_
                .produce_item_class_id_[(sbyte)HegemonyProduceItem.CONSTRUCT_MATERIAL];
            int playerHoldWoodNum = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(itemClassId);
            if (playerHoldWoodNum >= xiaochang_wood_cost)
            {
                HegemonyItem[] items = GetComponentsInChildren<HegemonyItem>(true);
                items[1]._build_level_up.Play(true);
                UiEventsDispatcher.Instance.RaiseEvent
                    (UiEventTypes.HEGEMONY_BUILD_LEVEL_UP, (sbyte)HegemonyBuildingType.XIAOCHANG);
            }
        }
        void OnLevelUpJunJiYin(UIEventDispatcher sender)
        {
            int itemClassId = HegemonyCfgHelper.Instance.misc_data_
                .produce_item_class_id_[(sbyte)HegemonyProduceItem.CONSTRUCT_MATERIAL];
            int playerHoldWoodNum = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(itemClassId);
            if (playerHoldWoodNum >= weisuo_wood_cost)
            {
                HegemonyItem[] items = GetComponentsInChildren<HegemonyItem>(true);
                items[2]._build_level_up.Play(true);
                UiEventsDispatcher.Instance.RaiseEvent
                    (UiEventTypes.HEGEMONY_BUILD_LEVEL_UP, (sbyte)HegemonyBuildingType.JUNJIYIN);
            }
        }
        void OnLevelUpShuYuan(UIEventDispatcher sender)
        {
            int itemClassId = HegemonyCfgHelper.Instance.misc_data_
                .produce_item_class_id_[(sbyte)HegemonyProduceItem.CONSTRUCT_MATERIAL];
            int playerHoldWoodNum = DataProvider.SceneObjProvider.GetRealLocalPlayer().GetItemCount(itemClassId);
            if (playerHoldWoodNum >= shuyuan_wood_cost)
            {
                HegemonyItem[] items = GetComponentsInChildren<HegemonyItem>(true);
                items[3]._build_level_up.Play(true);
                UiEventsDispatcher.Instance.RaiseEvent
                    (UiEventTypes.HEGEMONY_BUILD_LEVEL_UP, (sbyte)HegemonyBuildingType.SHUYUAN);
            }
        }
        /// <summary>
        /// Opens HegemonySliderWindow with the building type, boxed as sbyte, as its only argument.
        /// The other three enter handlers differ only in the type they pass.
        /// </summary>
        void OnEnterShuaiYin(UIEventDispatcher sender)
        {
            UIManager.Show<HegemonySliderWindow>(new object[] { (sbyte)HegemonyBuildingType.SHUAIYIN });
        }
        void OnEnterXiaoChang(UIEventDispatcher sender)
        {
            UIManager.Show<HegemonySliderWindow>(new object[] { (sbyte)HegemonyBuildingType.XIAOCHANG });
        }
        void OnEnterJunJiYin(UIEventDispatcher sender)
        {
            UIManager.Show<HegemonySliderWindow>(new object[] { (sbyte)HegemonyBuildingType.JUNJIYIN });
        }
        void OnEnterShuYuan(UIEventDispatcher sender)
        {
            UIManager.Show<HegemonySliderWindow>(new object[] { (sbyte)HegemonyBuildingType.SHUYUAN });
        }
	}
}
