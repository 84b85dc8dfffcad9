/*
 * Plays a dialogue group one step at a time. Each refresh shows the step at the data's cursor
 * (speaker name, head texture, sound path, text) and then advances the cursor. When the typewriter
 * effect finishes, a wait starts; either mWaitTime elapsing in OnUpdate or a click calls Refresh
 * for the next step. A missing step ends the talk: the end callback gets the group id and the
 * window hides. Text set before the window is shown waits in mWaitText until OnPostShow, because
 * isReady is true only between post-show and post-hide.
 */
using UnityEngine;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using UserInterface.Basis;
using UserInterface.Data;
using GameObj.Configs;
using UserInterface.Controls;

namespace UserInterface.Windows
{
    /// <summary>
    /// Request data for the talk window. _curIndex is the next step to show and is advanced by the
    /// window, so the same object carries progress across refreshes.
    /// </summary>
    public class MissionTalkWindowData
    {
        public Param1Handler<int> _endCallBack;

        public int _groupID;
        /// <summary>
        /// Sets whether the skip button is visible.
        /// </summary>
        public bool _skip = false;

        public int _curIndex = 0;

        public MissionTalkWindowData(int gid, bool skip, Param1Handler<int> callback)
        {
            _groupID = gid;
            _skip = skip;
            _endCallBack = callback;
            _curIndex = 0;
        }
    }

    [AddComponentMenu("SylaNo/UIWindows/MissionTalkWindow")]
    public class MissionTalkWindow : UIWindow
    {
        public Param1Handler<int> EndCallback;
        #region Data
        [SerializeField]
        private UITexture mHeadTexture;

        [SerializeField]
        private UILabel mNameLabel = null;

        [SerializeField]
        private UILabel mTalkLabel = null;
        
        [SerializeField]
        private TypewriterEffect mTypewriterEffect = null;

        [SerializeField]
        private GameObject mSkipBtn = null;

        /// <summary>
        /// Seconds to wait after the text finishes before moving on; zero or less means only a
        /// click advances.
        /// </summary>
        [SerializeField]
        private float mWaitTime = 5;

        private MissionTalkWindowData mTalkData = null;

        /// <summary>
        /// The last requested head path, so the same head is not reloaded for consecutive steps.
        /// </summary>
        private string mLastTextutePath = string.Empty;

        private string mSoundPath = string.Empty;

        /// <summary>
        /// Text of the current step, kept for OnPostShow when it arrives before the window is
        /// ready.
        /// </summary>
        private string mWaitText = string.Empty;
        private float mWaitStartTime = 0;
        private bool isSatrtWait = false;

        private bool isReady = false;

        #endregion

        #region Function

        protected override bool OnInitialized()
        {
            // The skip button ends the talk with a non-null object, which also hides the window.
            UIEventListener.Get(this.mSkipBtn.gameObject).onClick = this.OnEndTalk;

            if (mTypewriterEffect != null)
            {
                EventDelegate.Add(mTypewriterEffect.onFinished, OnWriterEffectFinished);
            }

            return base.OnInitialized();
        }

        protected override void  OnRefresh()
        {
            // With neither new request data nor a talk in progress, there is nothing to show. New
            // request data replaces the stored talk; otherwise the stored talk continues from its
            // cursor.
            if (this.requestData == null && this.mTalkData == null)
            {
                base.OnRefresh();
                return;
            }

            if (requestData != null)
            {
                this.mTalkData = (MissionTalkWindowData)this.requestData;
            }

            OnRefreshData(this.mTalkData);

            base.OnRefresh();
        }


        protected override void OnUpdate()
        {
            if (!this.gameObject.activeSelf)
            {
                return;
            }

            if (isReady == false)
            {
                return;
            }
            
            if (isSatrtWait == false) return;
            // Time.fixedTime is compared with the start time set in StartTimeLine; once more than
            // mWaitTime has passed, the next step is shown.
            if (mWaitTime > 0 && Time.fixedTime - mWaitStartTime > mWaitTime)
            {
                isSatrtWait = false;
                Refresh();
            }
            
            base.OnUpdate();
        }

        protected override void OnPostShow()
        {
            this.isReady = true;
            isSatrtWait = false;

            if (mSoundPath != string.Empty)
            {
                UISoundManager.Instance.PlaySound(this.mSoundPath, 1.0f, 1.0f, null);
            }

            // Applies the text that OnRefreshData stored before the window was ready, and restarts
            // the typewriter.
            this.mTalkLabel.text = this.mWaitText;
            this.mTypewriterEffect.ResetToBeginning();
            base.OnPostShow();
        }

        protected override void OnPreShow()
        {
            base.OnPreShow();
        }

        protected override void OnPreHide()
        {
            base.OnPreHide();
        }

        protected override void OnPostHide()
        {
            // Clearing isReady makes the next OnRefreshData store its text rather than show it.
            isReady = false;
            this.isSatrtWait = false;
            this.mWaitText = string.Empty;
            this.mTalkLabel.text = string.Empty;
            base.OnPostHide();
        }

        #endregion

        #region UIEvent

        private void OnRefreshData(MissionTalkWindowData talkData)
        {
            // SetActive is called only when the visibility differs.
            if (mSkipBtn.activeSelf != talkData._skip)
            {
                mSkipBtn.SetActive(talkData._skip);
            }

            MissionTalkCfgData dData = MissionTalkCfgHelper.Instance.Get(talkData._groupID);
            if (dData != null)
            {
                mSoundPath = dData.sound_path_;
            }
            else
            {
                mSoundPath = string.Empty;
            }

            MissionTalkStepData tData = MissionTalkCfgHelper.Instance.GetStepData(talkData._groupID , talkData._curIndex);
            // Past the last step, OnEndTalk with null runs the callback without hiding, so Hide is
            // called here.
            if (tData == null)
            {
                OnEndTalk(null);
                this.Hide();
                return;
            }

            // An empty configured name shows the player's name after a color prefix from the
            // global constants.
            mNameLabel.text = tData.name_ == string.Empty ? GameObj.Configs.GlobalConstCfgHelper.Instance.mission_talk_player_name_color_ + DataProvider.LocalFullPlayerData.name_ : tData.name_;

            string path = string.Empty;

            //策划让配置 0 这样随着主将变化头像变化
            if (tData.head_id_ == 0)
            {
                GameObj.LocalServant servant = DataProvider.SceneObjProvider.GetActivedServant();
                ServantAttrCfg servantAttrCfg = ServantCfgHelper.Instance.GetAttrCfg(servant.ServantItemData.class_id_);
                if (servantAttrCfg != null)
                {
                    path = HeadResCfgHelper.Instance.Get(servantAttrCfg.portrait_id_);
                }
                else
                {
                    DebugHelper.Log("MissionTalkWindow GetAttrCfg Error " + servant.ServantItemData.class_id_);
                }
            }
            else
            {
                path = HeadResCfgHelper.Instance.Get(tData.head_id_);
            }

            // The head texture is reloaded only when its path is non-empty and has changed; the
            // load callback assigns it once loaded.
            if (!string.IsNullOrEmpty(path) && mLastTextutePath != path)
            {
                this.mLastTextutePath = path;
                this.RequestLoad("Textures/UI/Head/" + path, 1 , (args) => { this.mHeadTexture.mainTexture = args.source as Texture; });
                this.BeginLoad();
            }

            mWaitText = tData.text_;
            // When the window is already shown, the text is applied immediately and any running
            // wait is cancelled.
            if (isReady)
            {
                isSatrtWait = false;
                this.mTalkLabel.text = tData.text_;
                this.mTypewriterEffect.ResetToBeginning();
            }

            // The cursor is advanced last, so the next refresh reads the following step.
            talkData._curIndex++;
        }

        private void OnWindowClicked(UIEventDispatcher sender)
        {
            // During typing a click completes the text; during the wait it skips to the next step.
            if (!isSatrtWait)
            {
                mTypewriterEffect.Finish();
            }
            else
            {
                isSatrtWait = false;
                Refresh();
            }
        }

        private void OnEndTalk(GameObject go)
        {
            // Null data means the talk already ended, so the callback runs at most once per talk.
            if (this.mTalkData == null)
            {
                return;
            }

            if (this.mTalkData._endCallBack != null)
            {
                this.mTalkData._endCallBack(this.mTalkData._groupID);
            }

            this.mTalkData = null;
            this.isSatrtWait = false;
            if (go != null)
            {
                this.Hide();
            }
        }

        private void OnWriterEffectFinished()
        {
            StartTimeLine();
        }

        private void StartTimeLine()
        {
            // With no wait time, the start time is not recorded. Waiting begins but OnUpdate never
            // ends it, leaving a click to advance.
            if (mWaitTime <= 0)
            {
                isSatrtWait = true;
                return;
            }

            mWaitStartTime = Time.fixedTime;
            isSatrtWait = true;
        }

        #endregion
    }
}
