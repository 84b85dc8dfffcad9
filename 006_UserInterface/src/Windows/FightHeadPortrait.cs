/*
 * Shows one servant's portrait during a fight, with its level, a death tag, a cooldown overlay and
 * a disabled state. HeadPortraitData carries the per-servant state, including the cached texture
 * and the cooldown start and length, so that state stays with the data object when a widget is
 * rebound. FillData binds the data, loading the texture once and caching it on that data. StartCD
 * records a cooldown that Update renders every frame and clears when it expires. A click reports
 * the servant's guid through OnPortraitClickEventHandle only when the portrait is not disabled,
 * not dead and not cooling down.
 */
using CoreSystem.Asset;
using UnityEngine;
using UserInterface.Basis;
using System;
using UserInterface.Data;
using GameObj;
using GameObj.Configs;
using UserInterface.Controls;

namespace UserInterface.Windows
{
    public sealed class HeadPortraitData
    {
        public HeadPortraitData()
        {

        }
        public Texture _headTexture { get; set; }                  //头像贴图
        public string _headPath { get; set; }                       //头像路径
        public long _guid { get; set; }                             //仆从唯一ID
        public int _level { get; set; }                             //仆从当前等级
        public bool _isDie { get; set; }                            //仆从是否死了
        public float _startTime { get; set; }                       //记录开始的时间
        public float _cdTime { get; set; }                          //cd时间
    }


    [AddComponentMenu("SylaNo/UIElement/FightHeadPortrait")]
    public sealed class FightHeadPortrait : UIDataSource
    {
        [SerializeField]
        private UISprite _cdSprite = null;
        [SerializeField]
        private GameObject _dieTag = null;
        [SerializeField]
        private UILabel _lvLabel = null;
        [SerializeField]
        private UITexture _portrait = null;
        [SerializeField]
        private UILabel _cdLabel = null;
        [SerializeField]
        private GameObject _DisableGo = null;


        /// <summary>
        /// Cleared by death and while a cooldown runs. Update sets it back each frame once no
        /// cooldown is active, and OnRevive sets it back after death.
        /// </summary>
        private bool _canClick = true;

        /// <summary>
        /// Must be set through FillData before Update, StartCD or a click runs, since all of them
        /// dereference it.
        /// </summary>
        public HeadPortraitData _data { get; set; }

        /// <summary>
        /// Receives the servant guid on an accepted click; if it is left null, clicks do nothing.
        /// </summary>
        public CoreSystem.Basis.Param1Handler<long> OnPortraitClickEventHandle;

        public void FillData(HeadPortraitData data)
        {
            // The portrait is re-enabled first, so a widget reused for new data never keeps an
            // earlier disabled state.
            SetDisable(false);
            _data = data;
            if (_data._headTexture == null)
            {
                AssetEventHandler onLoaded = null;
                int handleId = 0;
                // loadingData pins the data that started the load. When the texture arrives it is
                // cached on that data, but it is shown only if the widget still holds the same
                // data, so a late load cannot overwrite a newer portrait.
                HeadPortraitData loadingData = _data;
                onLoaded = (AssetEventArgs args) =>
                {
                    if (args.handleId != handleId)
                    {
                        return;
                    }

                    AssetManager.AssetLoadedEvent -= onLoaded;

                    loadingData._headTexture = args.source as Texture;
                    if (_data == loadingData)
                    {
                        _portrait.mainTexture = loadingData._headTexture;
                    }
                };

                AssetManager.AssetLoadedEvent += onLoaded;
                // handleId is assigned here and matched in the handler, so events for other loads
                // are ignored.
                handleId = AssetManager.LoadSource(_data._headPath);
            }
            else
            {
                // A texture cached by an earlier load is reused without another request.
                _portrait.mainTexture = _data._headTexture;
            }

            _lvLabel.text = _data._level.ToString();

            if (_data._isDie)
            {
                OnDie();
            }
            else
            {
                OnRevive();
            }
        }

        public void SetDisable(bool bol)
        {
            if (null == _DisableGo)
                return;
            if (_DisableGo.activeSelf != bol)
                _DisableGo.SetActive(bol);

        }
      
        /// <summary>
        /// Ignored for a dead servant. The time is in seconds, because Update compares it with
        /// elapsed Time.realtimeSinceStartup.
        /// </summary>
        public void StartCD(float time)
        {
            if (_data._isDie)
            {
                return;
            }
            _data._cdTime = time;
            _data._startTime = Time.realtimeSinceStartup;

        }

        /// <summary>
        /// Hides both cooldown widgets and zeroes the timing; Update treats a _cdTime of zero as no
        /// cooldown.
        /// </summary>
        private void OnClearCD()
        {
            if (_cdSprite.gameObject.activeSelf)
            {
                _cdSprite.gameObject.SetActive(false);
            }

            if (_cdLabel.gameObject.activeSelf)
            {
                _cdLabel.gameObject.SetActive(false);
            }

            _data._cdTime = 0;
            _data._startTime = 0;


        }

        private void OnFillCD()
        {
            if (!_cdSprite.gameObject.activeSelf)
            {
                _cdSprite.gameObject.SetActive(true);
            }

            if (!_cdLabel.gameObject.activeSelf)
            {
                _cdLabel.gameObject.SetActive(true);
            }

            // Example: with _cdTime 5 and 2 seconds elapsed, the fill is 1 - 2/5 = 0.6 and the
            // label shows 3. The remaining seconds are rounded to the nearest integer by
            // Convert.ToInt16.
            _cdSprite.fillAmount = 1 - (Time.realtimeSinceStartup - _data._startTime) / _data._cdTime;
            float time = _data._cdTime - (Time.realtimeSinceStartup - _data._startTime);
            _cdLabel.text = Convert.ToInt16(time).ToString();
        }

        private void OnDie()
        {
            if (!_dieTag.activeSelf)
            {
                _dieTag.SetActive(true);
            }
            OnClearCD();
            // Death clears the cooldown and blocks clicks; OnRevive is what restores clicking.
            _canClick = false;
        }

        private void OnRevive()
        {
            if (_dieTag.activeSelf)
            {
                _dieTag.SetActive(false);
            }
            _canClick = true;
        }

        private void OnPortraitClick(UIEventDispatcher sender)
        {
            // A visible disable overlay blocks the click before the click flag is checked.
            if (null != _DisableGo && _DisableGo.activeSelf)
                return;
            if (!_canClick)
            {
                return;
            }

            if (null != OnPortraitClickEventHandle)
            {
                OnPortraitClickEventHandle(_data._guid);
            }
        }


        private void Update()
        {
            if (!gameObject.activeSelf)
            {
                return;
            }

            if (_data._isDie)
            {
                return;
            }

            // A nonzero _cdTime marks an active cooldown. Once it has elapsed, _cdTime is zeroed,
            // and on the next frame the else branch clears the widgets and re-enables clicking.
            if (_data._cdTime != 0)
            {
                if (Time.realtimeSinceStartup - _data._startTime >= _data._cdTime)
                {
                    _data._cdTime = 0;
                }
                else
                {
                    OnFillCD();
                    _canClick = false;
                }
            }
            else
            {
                OnClearCD();
                _canClick = true;
            }
        }
    }

}
