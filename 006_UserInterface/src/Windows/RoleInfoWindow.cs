/*
 * Shows the local player's summary panel. OnRefresh fills it from the local player and the active
 * servant, and OnUpdate requests a refresh whenever money or servant data is flagged dirty.
 * OnUpdate also keeps two badge objects matching their sources. Click handlers open related
 * windows; for the mystery shop they raise an enter-shop event or show a level-limit tip.
 */
using UnityEngine;

using CoreSystem.Asset;
using GameData;
using GameObj;
using GameObj.Configs;
using UserInterface.Basis;
using UserInterface.Data;
using UserInterface.Events;
using UserInterface.Controls;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/RoleInfoWindow")]
    public partial class RoleInfoWindow : UIWindow
    {
        /// <summary>
        /// Serialized references set on the prefab; all default to null.
        /// </summary>
        [SerializeField]
        UITexture _headTexture = null;

        [SerializeField]
        UILabel _vipLabel = null;

        [SerializeField]
        UILabel _globLabel = null;

        [SerializeField]
        UILabel _silverLabel = null;

        [SerializeField]
        UILabel _levelLabel = null;

        [SerializeField]
        UISlider _powerSlider = null;

        [SerializeField]
        UILabel _powerLabel = null;

        [SerializeField]
        UISlider _energySlider = null;

        [SerializeField]
        UILabel _energyLabel = null;

        [SerializeField]
        GameObject UseableTag = null;

        [SerializeField]
        GameObject signDayTag = null;

        /// <summary>
        /// Prefix joined with the head resource id from HeadResCfgHelper to form a portrait path.
        /// </summary>
        private string _headPath = "Textures/UI/Head/";

        private short m_MaxPower = 0;
        private short m_MaxEnergy = 0;

        protected override bool OnPrepared()
        {
            return base.OnPrepared();
        }

        protected override bool OnInitialized()
        {
            return base.OnInitialized();
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
        }

        /// <summary>
        /// Data is filled before the base refresh runs.
        /// </summary>
        protected override void OnRefresh()
        {
            OnFillData();
            base.OnRefresh();
        }

        protected override void OnUpdate()
        {
            if (DataProvider.LocalPlayerDataMgr == null)
                return;

            // The dirty flags are read but not cleared here; while one stays set, every frame
            // requests another refresh.
            if (DataProvider.LocalPlayerDataMgr.MoneyDataDirty || DataProvider.LocalPlayerDataMgr.ServantDataDirty)
                UIManager.Refresh<RoleInfoWindow>();

            // SetActive is called only when the badge state differs from its source.
            if (UseableTag != null && UseableDataManager.Instance.useableData.tagTaskEmperor != UseableTag.activeSelf)
                UseableTag.SetActive(UseableDataManager.Instance.useableData.tagTaskEmperor);
            
            if(signDayTag != null && signDayTag.activeSelf != SignDayWindow.CheckTag())
                signDayTag.SetActive(SignDayWindow.CheckTag());

            base.OnUpdate();
        }

        /// <summary>
        /// Syncs the sign-day badge at once instead of waiting for the next update.
        /// </summary>
        public void FlushSignDayTag()
        {
            signDayTag.SetActive(SignDayWindow.CheckTag());
        }

        /// <summary>
        /// Returns early when there is no scene provider or local player. Player data is applied
        /// before the servant check, so the portrait alone is skipped when no servant is active.
        /// </summary>
        public void OnFillData()
        {
            if(DataProvider.SceneObjProvider == null)
            {
                return;
            }
            LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();

            LocalServant localServant = DataProvider.SceneObjProvider.GetActivedServant();
            if (localPlayer == null)
                return;
               
            OnRefreshData(localPlayer);
           
            if (localServant == null)
                return;

            //fill head texture
            SetHeadPortrait(localServant);
        }

        private void OnOpenVipWindow(UIEventDispatcher sender)
        {
            UIManager.Show<VipWindow>();
        }

        private void OnOpenSignDayWindow(UIEventDispatcher sender)
        {
            UserInterface.Basis.UIManager.Show<SignDayWindow>();
        }

        private void OnOpenMysteryShopWindow(UIEventDispatcher sender)
        {
            LocalPlayer lp = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            if (lp.IsGameFunctionEnable(GameFunctionTypes.GFT_MysteryShop))
            {
                // Resets the shop's static index to 0, then raises the enter event with the
                // player's commodity_update_time_.
                MysteryShopWindow._index = 0;
                long serverTime = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.commodity_update_time_;
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.MYSTERY_ENTER_SHOP,serverTime);
            }
            else
            {
                // The limit config is keyed by the function's byte value. The text key appends
                // open_type_, so open_type_ 1 gives "Level_Limit_Text1", formatted with the value
                // text. No tip appears when the config is missing.
                FuncLimitData funcLimitData = FuncLimitCfgHelper.Instance.Get((byte)GameFunctionTypes.GFT_MysteryShop);

                if (funcLimitData != null)
                {
                    string lblText = Localization.Get("Level_Limit_Text" + funcLimitData.open_type_);
                    string strValue = FuncLimitCfgHelper.Instance.GetVauleText(GameFunctionTypes.GFT_MysteryShop);
                    FlyTipsWindow.PushFlyTips(string.Format(lblText, strValue));
                }
            }
        }

        /// <summary>
        /// Queues a load of the servant's head texture through the window's loader and starts it;
        /// the callback assigns the loaded texture.
        /// </summary>
        private void SetHeadPortrait(LocalServant localServant)
        {
            string path = GetServantHeadPath(localServant.ServantItemData.class_id_);
            RequestLoad(path, 1, (AssetEventArgs args) =>
             {
                 _headTexture.mainTexture = args.source as Texture;
             });
            BeginLoad();
        }

        /// <summary>
        /// Returns "Textures/UI/Head/" plus the icon's resource id, or an empty string when the
        /// class has no attribute config.
        /// </summary>
        private string GetServantHeadPath(short classId)
        {
            string path = string.Empty;
            ServantAttrCfg attrConfig = ServantCfgHelper.Instance.GetAttrCfg(classId);
            if (attrConfig != null)
            {
                string id = HeadResCfgHelper.Instance.Get(attrConfig.icon_id_);
                path = _headPath + id;
            }
            return path;
        }

        /// <summary>
        /// Empty paths are ignored. The handler compares handleId so loads started elsewhere are
        /// skipped, and it unsubscribes itself after its own load arrives.
        /// </summary>
        private void LoadPortrait(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return;
            } 
            AssetEventHandler onLoaded = null;
            int handleId = 0;

            onLoaded = ((args) =>
            {
                if (args.handleId != handleId)
                {
                    return;
                }
                _headTexture.mainTexture = args.source as Texture;
                AssetManager.AssetLoadedEvent -= onLoaded;
            });
            AssetManager.AssetLoadedEvent += onLoaded;
            handleId = AssetManager.LoadSource(path);
        }

        private void ClickTrigger(UIEventDispatcher send)
        {
            UIManager.Show<MonarchWindow>();
        }

        private void ClickEnhance(UIEventDispatcher sender)
        {
            UIManager.Show<EnhanceWindow>();
        }

        private void OnEmperorTaskButtonClick(UIEventDispatcher sender)
        {
            UIManager.Show<EmperorTaskWindow>();
        }
    }
}
