/*
 * Fills one list slot either from an owned servant's ServantItemData or from a class id and
 * covenant count. Both modes choose between showType[0] for filled content and showType[1] for an
 * empty slot; within a filled slot, servantShowType selects the mode. Text goes into protected
 * string fields that RefreshDataBinders pushes out. Images are queued on the owning window with
 * RequestLoad and started with BeginLoad, so SetWindow must be called before either
 * SetServantInfo. The window reads ServantGuid and index back when a slot is selected.
 */
using UnityEngine;
using CoreSystem.Basis;
using GameObj;
using Configs = GameObj.Configs;
using UserInterface.Basis;
using UserInterface.Data;
using UserInterface.Controls;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/ServantTemplate")]
    public class ServantTemplate : UIDataSource
    {
        [SerializeField]
        protected GameObject starRoot = null;
 
        [SerializeField]
        private UITexture servantIcon = null;

        [SerializeField]
        private UISprite servantQuality = null;

        [SerializeField]
        private UITexture servantState = null;

        /// <summary>
        /// Index 0 is the filled layout and index 1 the empty one, so at least two entries are
        /// required.
        /// </summary>
        [SerializeField]
        private System.Collections.Generic.List<GameObject> showType = null;

        /// <summary>
        /// Index 0 is the owned-servant layout and index 1 the covenant layout.
        /// </summary>
        [SerializeField]
        private System.Collections.Generic.List<GameObject> servantShowType = null;

        /// <summary>
        /// Index 0 is shown when the class is not owned, and index 1 when it is.
        /// </summary>
        [SerializeField]
        private System.Collections.Generic.List<GameObject> recruitState = null;

        [SerializeField]
        private UIButtonControl button = null;


        /// <summary>
        /// These hidden strings are not shown directly; RefreshDataBinders publishes them after
        /// each SetServantInfo.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        protected string servantName = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string servantJob = string.Empty;

        [HideInInspector]
        [SerializeField]
        protected string servantLevel = string.Empty;

        [HideInInspector]
        [SerializeField]
        protected string servantFightPoint = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string covenantNum = string.Empty;

        /// <summary>
        /// Prefix joined with the head resource name from HeadResCfgHelper.
        /// </summary>
        private string iconPath = "Textures/UI/Head/";

        /// <summary>
        /// Null for covenant and empty slots, which makes ServantGuid -1.
        /// </summary>
        private ServantItemData servantItemData = null;

        /// <summary>
        /// Set only in covenant mode, and sent with COVENANT_RECRUIT.
        /// </summary>
        private short servantClassID = 0;

        private UIWindow win = null;

        /// <summary>
        /// Slot index given by the window, compared against its list counts on selection.
        /// </summary>
        public int index = -1;


        public long ServantGuid 
        {
            get
            {
                if (servantItemData == null)
                {
                    return -1;
                }
                return servantItemData.guid_;
            }
        }

        public void SetWindow(UIWindow window)
        {
            this.win = window;
        }
        #region Extern Method
        /// <summary>
        /// (0, 0) marks a padding slot. Otherwise the progress text is "count/cost", for example
        /// "3/10". Ownership is checked by class id in the bag. For an unowned class, the recruit
        /// button is disabled while the count is below the cost; the owned branch leaves
        /// button.Disabled as it was.
        /// </summary>
        public void SetServantInfo(short servantID, int covenantNum, int index)
        {
            this.index = index;
            this.servantItemData = null;
            if (servantID == 0 && covenantNum == 0)
            {
                this.showType[0].SetActive(false);
                this.showType[1].SetActive(true);
            }
            else
            {
                this.showType[0].SetActive(true);
                this.showType[1].SetActive(false);
                this.servantShowType[0].SetActive(false);
                this.servantShowType[1].SetActive(true);
                servantClassID = servantID;
                ServantAttrCfg attr_cfg = Configs.ServantCfgHelper.Instance.GetAttrCfg(servantClassID);

                if (attr_cfg != null)
                {
                    string model_Handle = Configs.HeadResCfgHelper.Instance.Get(attr_cfg.portrait_id_);

                    if (model_Handle != string.Empty)
                    {
                        win.RequestLoad(iconPath + model_Handle, servantIcon);
                        win.BeginLoad();
                    }
                }
                this.servantJob = Localization.Get("JobName" + attr_cfg.job_.ToString());
                this.servantQuality.spriteName = "T_UI_Text_3" + attr_cfg.quality_.ToString();
                this.servantName = Configs.ColorCfgHelper.Instance.GetQualityColor((short)attr_cfg.quality_) + attr_cfg.name_;
                this.covenantNum = covenantNum.ToString() + "/" + attr_cfg.expend_covenant_;



                bool isHave = false;
                var items = DataProvider.LocalFullPlayerData.servant_bag_data_.items_;
                for (int i = 0; i < items.Count; ++i)
                {
                    if (items[i].class_id_ == this.servantClassID)
                    {
                        isHave = true;
                        break;
                    }
                }
                if (isHave)
                {
                    this.recruitState[0].SetActive(false);
                    this.recruitState[1].SetActive(true);
                }
                else
                {
                    this.recruitState[0].SetActive(true);
                    this.recruitState[1].SetActive(false);
                    this.button.Disabled = covenantNum < attr_cfg.expend_covenant_;
                }

                
                RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
            }
        }

		/// <summary>
		/// A null entry shows the empty face. A non-zero gradation is appended to the name, so
		/// gradation 2 gives name+"+2". Status 1 and status 2 each load their own badge texture,
		/// and any other status hides the badge.
		/// </summary>
		public void SetServantInfo(ServantItemData servantItemData, int index)
		{
            this.index = index;
			if (servantItemData == null)
			{
                this.showType[0].SetActive(false);
                this.showType[1].SetActive(true);
                this.servantItemData = null;
			}
			else
			{
                this.showType[0].SetActive(true);
                this.showType[1].SetActive(false);
                this.servantShowType[0].SetActive(true);
                this.servantShowType[1].SetActive(false);
                if (servantItemData != null)
                {
                    ServantAttrCfg attr_cfg = Configs.ServantCfgHelper.Instance.GetAttrCfg(servantItemData.class_id_);

                    string model_Handle = string.Empty;

                    if (attr_cfg != null)
                    {
                         model_Handle = Configs.HeadResCfgHelper.Instance.Get(attr_cfg.portrait_id_);

                        if (!string.IsNullOrEmpty(model_Handle))
                        {
                            win.RequestLoad(iconPath + model_Handle, this.servantIcon);
                        }
                    }

                    if (servantItemData.gradation_ != 0)
                    {
                        this.servantName = Configs.ColorCfgHelper.Instance.GetQualityColor((short)attr_cfg.quality_) + attr_cfg.name_ + "+" + servantItemData.gradation_.ToString();
                    }
                    else
                    {
                        this.servantName = Configs.ColorCfgHelper.Instance.GetQualityColor((short)attr_cfg.quality_) + attr_cfg.name_;
                    }
                 
                    this.servantLevel = servantItemData.level_.ToString();

                    var player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
                    var list = player.FullPlayerData.servant_bag_data_.items_;

                    // Recomputes the player's total assist attributes from the whole bag before
                    // they are passed into the fight-point calculation for this servant.
                    GameObj.Assistant.CalcFunctionHelper.Instance.CalcTotalAssistData(list, player.TotalAssistAttrs);
                    this.servantFightPoint = GameObj.Assistant.CalcFunctionHelper.Instance.GetServantFightPoint(servantItemData, player.TotalAssistAttrs).ToString();

                    ServantInfoWindow.ShowStar(
                        servantItemData.grade_,
                        starRoot);
                    
                    this.servantQuality.spriteName = "T_UI_Text_3" + attr_cfg.quality_.ToString();
                    this.servantJob = Localization.Get("JobName" + attr_cfg.job_.ToString());
                    
                    model_Handle = string.Empty;
                    if (servantItemData.status_ == 1)
                    {
                        servantState.gameObject.SetActive(true);
                        model_Handle = "Textures/UI/Text/T_UI_Text_06.png";
                        win.RequestLoad(model_Handle, this.servantState);
                    }
                    else if(servantItemData.status_ == 2)
                    {
                        servantState.gameObject.SetActive(true);
                        model_Handle = "Textures/UI/Text/T_UI_Text_05.png";
                        win.RequestLoad(model_Handle, this.servantState);
                    }
                    else
                    {
                        servantState.gameObject.SetActive(false);
                    }

                    // Stored after the fields are written, so ServantGuid reports this servant
                    // from here on.
                    this.servantItemData = servantItemData;

                    // Starts the portrait and badge loads queued above in one batch.
                    win.BeginLoad();

                    RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
                }
            }
        }

        #endregion Extern Method

        #region Intern Method
        /// <summary>
        /// Sends the covenant class id; this is meaningful only after the covenant overload has set
        /// it.
        /// </summary>
        void OnClickRecruit(UIEventDispatcher send)
        {
            UserInterface.Events.UiEventsDispatcher.Instance.RaiseEvent(UserInterface.Events.UiEventTypes.COVENANT_RECRUIT, this.servantClassID);
        }

        #endregion Intern Method
    }
}
