/*
 * Window listing the servants that a handsel config offers and letting the player request one.
 * OnRefresh takes the handsel id from the first request argument, and RefreshData fills name
 * labels and head icons while keeping each servant's id and data at the same index in tempid and
 * tempdata. OnPostShow clicks the first response collider, so ChangeServant fills the info labels
 * for it. RequestServant raises HANDSEL_REQUESTSERVANT with the handsel id and the chosen servant
 * id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem.Basis;
using UserInterface.Basis;
using UserInterface.Data;
using UserInterface.Events;
using UserInterface.Controls;
using GameObj;
using GameObj.Configs;
using GameData;
using GameCommon;
namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/HandselWindow")]
    public class HandselWindow : UIWindow
    {
        [SerializeField]
        List<UILabel> infoText = new List<UILabel>();
        [SerializeField]
        List<UITexture> servantIcon = new List<UITexture>();
        [SerializeField]
        List<UILabel> servantName = new List<UILabel>();
        [SerializeField]
        List<BoxCollider> response = new List<BoxCollider>();
        string headPath = "Textures/UI/Head/";
        /// <summary>
        /// Parallel lists: index i matches response[i], servantIcon[i] and servantName[i].
        /// </summary>
        List<HandselServantData> tempdata = new List<HandselServantData>();
        List<short> tempid = new List<short>();
        /// <summary>
        /// Guards against handling the same entry twice; it is cleared on hide, so the automatic
        /// first click works again the next time the window opens.
        /// </summary>
        GameObject lastResponse = null;
        short selectID = 0;
        short handselID = 0;
        protected override bool OnInitialized()
        {
            return base.OnInitialized();
        }

        protected override void OnRefresh()
        {
            short id = (short)requestDataArray[0];
            RefreshData(id);
        }
        protected override void OnPostShow()
        {
            response[0].SendMessage("OnClick",SendMessageOptions.DontRequireReceiver);
        }

        protected override void OnPreHide()
        {
            lastResponse = null;
        }

        public void RefreshData(short id)
        {
            // An unknown id leaves the previous entries and lists in place.
            HandselServantCfgData data = GameObj.Configs.HandselCfgDataHelper.Instance.GetServantHandsel(id);
            if (data != null)
            {
                int count = 0;
                handselID = id;
                tempdata.Clear();
                tempid.Clear();
                // Slots follow the iteration order of gain_servants_; servants beyond
                // servantIcon.Count are dropped. servantName must have at least as many labels as
                // servantIcon.
                foreach (var item in data.gain_servants_)
                {
                    if (count < servantIcon.Count)
                    {
                        ServantAttrCfg servantdata = GameObj.Configs.ServantCfgHelper.Instance.GetAttrCfg(item.Key);
                        servantName[count].text = servantdata.name_;
                        string iconpath = GameObj.Configs.HeadResCfgHelper.Instance.Get(servantdata.portrait_id_);
                        // An empty icon path skips the load, and the texture keeps whatever it
                        // showed before.
                        if (iconpath != string.Empty)
                        {
                            RequestLoad(headPath + iconpath, servantIcon[count]);
                        }
                        tempdata.Add(item.Value);
                        tempid.Add(item.Key);
                        count++;
                    }
                    else
                        break;
                }
                // Starts the loads queued by RequestLoad above.
                BeginLoad();
            }
        }

        void ChangeServant(UIEventDispatcher send)
        {
            // A repeated click on the current entry does nothing.
            if (lastResponse == send.gameObject)
                return;
            for(int i=0;i<response.Count;++i)
            {
                if (response[i].gameObject == send.gameObject)
                {
                    lastResponse = send.gameObject;
                    // A response beyond the filled entries still becomes lastResponse but leaves
                    // the info text and selectID unchanged.
                    if (i < tempdata.Count)
                    {
                        ServantAttrCfg servantdata = GameObj.Configs.ServantCfgHelper.Instance.GetAttrCfg(tempid[i]);
                        ServantExtraDetail extraDetailCfg = GameObj.Configs.ServantCfgHelper.Instance.GetServantExtraDetail(tempid[i]);
                        infoText[0].text = servantdata.name_;
                        // The job name is looked up by the key "JobName" followed by the job
                        // value.
                        infoText[1].text = Localization.Get("JobName" + servantdata.job_.ToString());
                        infoText[2].text = extraDetailCfg.feature_;
                        infoText[3].text = extraDetailCfg.description_;
                        selectID = tempid[i];
                    }
                    break;
                }
            }
        }

        void RequestServant(UIEventDispatcher send)
        {
            // 0 means nothing is chosen. After sending, the choice is reset, and because
            // lastResponse is still set, the same entry cannot be chosen again until another entry
            // is clicked.
            if (selectID != 0)
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HANDSEL_REQUESTSERVANT, handselID, selectID);
                selectID = 0;
            }
        }
    }
}
