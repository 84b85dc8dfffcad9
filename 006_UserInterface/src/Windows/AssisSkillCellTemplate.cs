/*
 * Drives one assist-skill button. AssistCellData holds a servant's skill id, a use budget and a
 * cooldown length read from servant config, and AssisSkillCellTemplate displays that data, counts
 * uses down and animates the cooldown. SetData(win, data) shows the cell, loads the icon and
 * resets any cooldown, while the parameterless SetData hides and disables it. A click raises
 * CAST_SERVANT_SPELL with the servant id only when the cell is usable, not cooling down, and has
 * uses left. ChangeCount spends a use and StartCD begins the cooldown, which Update renders each
 * frame until cdTime has passed.
 */
using CoreSystem.Asset;
using UnityEngine;
using UserInterface.Basis;
using System;
using CoreSystem.Assistant;
using GameObj;
using GameObj.Configs;
using UserInterface.Data;
using UserInterface.Events;
using UserInterface.Controls;

namespace UserInterface.Windows
{
    /// <summary>
    /// Per-cell state: count and cdTime are fixed at construction, and only cur_count changes
    /// afterwards, through ChangeCurCount.
    /// </summary>
    public class AssistCellData
    {
        public AssistCellData(long servantid, int skillid)
        {
            servantID = servantid;
            skillID = skillid;
            // The maximum uses and the cooldown both come from the servant misc config rather than
            // from the skill, so every cell built here gets the same values whatever skill id it
            // holds.
            count = GameObj.Configs.ServantCfgHelper.Instance.servant_misc_cfg_.assist_skill_max_play_;
            // Converted to float because the template's Update compares it with differences of
            // Time.realtimeSinceStartup, so it is treated as seconds.
            cdTime = Convert.ToSingle(GameObj.Configs.ServantCfgHelper.Instance.servant_misc_cfg_.assist_out_cd_);
            // Starts full; ChangeCount on the template lowers it by one per use.
            cur_count = count;

        }

        public int skillID { get; private set; }
        public long servantID { get; private set; }
        public int count { get; private set; }
        public float cdTime { get; private set; }


        public int cur_count { get; private set; }

        /// <summary>
        /// Sets the remaining count directly with no range check; the template only ever passes
        /// cur_count - 1.
        /// </summary>
        public void ChangeCurCount(int cnt)
        {
            cur_count = cnt;
        }

       


    }

    [AddComponentMenu("SylaNo/UIElement/AssisSkillCellTemplate")]
    public sealed class AssisSkillCellTemplate : UIDataSource
    {
        [SerializeField]
        private UISprite _mask_sprite = null;
        [SerializeField]
        private UISprite _cd_sprite = null;
        [SerializeField]
        private UILabel _count_label = null;
        [SerializeField]
        private UITexture _icon_texture = null;
        [SerializeField]
        private GameObject _lock_sprite = null;

        /// <summary>
        /// Null after the parameterless SetData; GetData returns it as is.
        /// </summary>
        private AssistCellData _cur_data = null;

        /// <summary>
        /// Together with _startTime this describes a running cooldown, which Update reads every
        /// frame.
        /// </summary>
        private bool _isCD = false;

        /// <summary>
        /// Set from Time.realtimeSinceStartup in StartCD, so the cooldown runs in real time and
        /// ignores the game's time scale.
        /// </summary>
        private float _startTime = 0;

        /// <summary>
        /// False once uses run out or the cell is cleared; it blocks clicks, StartCD and Update,
        /// and makes SetEnable force the mask on.
        /// </summary>
        private bool _canUse = true;



        /// <summary>
        /// Binds new data. _canUse is reset to true before SetEnable(false), so the mask is hidden,
        /// and EndCD clears any cooldown left over from earlier data.
        /// </summary>
        public void SetData(
            UIWindow win, 
            AssistCellData data
            )
        {
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }



            _cur_data = data;

            _canUse = true;

            // The icon arrives asynchronously through the asset loaded event, so the texture may
            // appear a few frames later.
            LoadSkillIcon(_cur_data.skillID);

            if (_count_label != null)
            {
                _count_label.text = _cur_data.cur_count.ToString();
            }
            SetEnable(false);
            EndCD();
        }

        /// <summary>
        /// Empty-slot overload: hides the cell and drops its data. With _canUse false, Update,
        /// clicks and StartCD do nothing until data is bound again.
        /// </summary>
        public void SetData()
        {
            if (gameObject.activeSelf)
            {
                gameObject.SetActive(false);
            }
            EndCD();
            _cur_data = null;
            _canUse = false;
        }

        public AssistCellData GetData()
        {
            return _cur_data;
        }

        /// <summary>
        /// Spends one use. Example: with cur_count 1 it becomes 0, the cooldown is cancelled, the
        /// cell is disabled and the label then shows 0. Without data the call does nothing.
        /// </summary>
        public void ChangeCount()
        {
            if (_cur_data == null)
            {
                return;
            }
            _cur_data.ChangeCurCount(_cur_data.cur_count - 1);
            if (_cur_data.cur_count == 0)
            {
                EndCD();
                // _canUse is still true at this point, so SetEnable(false) hides the mask; later
                // SetEnable calls will show it because _canUse is then false.
                SetEnable(false);     
                _canUse = false;
            }

            _count_label.text = _cur_data.cur_count.ToString();

        }

        /// <summary>
        /// While the cell is usable the mask follows bol; once it is unusable the mask is shown
        /// whatever bol is.
        /// </summary>
        public void SetEnable(bool bol)
        {
            if (_canUse)
            {
                if (bol)
                {
                    if (!_mask_sprite.gameObject.activeSelf)
                    {
                        _mask_sprite.gameObject.SetActive(true);
                    }
                }
                else
                {
                    if (_mask_sprite.gameObject.activeSelf)
                    {
                        _mask_sprite.gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                if (!_mask_sprite.gameObject.activeSelf)
                {
                    _mask_sprite.gameObject.SetActive(true);
                }
            }
        }


        /// <summary>
        /// Only records the real-time start and raises the flag; Update draws the fill and ends the
        /// cooldown. The call is ignored for an unusable cell.
        /// </summary>
        public void StartCD()
        {
            if (!_canUse)
            {
                return;
            }
            _startTime = Time.realtimeSinceStartup;
            _isCD = true;
        }

        /// <summary>
        /// Clears the flag and hides the cooldown sprite; _startTime is left as is because StartCD
        /// overwrites it.
        /// </summary>
        public void EndCD()
        {
            //更改是否cd的标识状态
            _isCD = false;

            if (_cd_sprite.gameObject.activeSelf)
            {
                _cd_sprite.gameObject.SetActive(false);
            }
        }


        //技能图标点击事件
        private void OnCellClick(UIEventDispatcher sender)
        {
            // The guards run in this order: unusable, cooling down, no data, no uses left. Only
            // when all of them pass is the cast request raised.
            if (!_canUse)
            {
                return;
            }
            //1.先进行次数判断是否点击可以使用技能
            //如果正在cd中
            if (_isCD)
            {
                return;
            }
            //没有数据
            if (_cur_data == null)
            {
                return;
            }

            //次数不足
            if (_cur_data.cur_count == 0)
            {
                return;
            }

            // Only the servant id is sent. This method neither spends a use nor starts the
            // cooldown; those happen only through ChangeCount and StartCD.
            UiEventsDispatcher.Instance.RaiseEvent(
                UiEventTypes.CAST_SERVANT_SPELL,
                _cur_data.servantID
            );
        }


        //加载技能图标
        private void LoadSkillIcon(int id)
        {
            if (_icon_texture == null)
            {
                return;
            }

           
            // Looks up the skill's learn config to get the icon name. A missing entry is logged as
            // an exception and the icon is left unchanged.
            SkillLearnCfgData data = GameObj.Configs.SkillLearnCfgHelper.Instance.Get(id);
            if (data == null)
            {
                DebugHelper.LogException(new Exception("压阵技能配置读取错误！！！ ID ：" + id));
                return;
            }
            //	下面是 加载图片信息
            AssetEventHandler onLoaded = null;
            // handleId is captured by the lambda and assigned from LoadSource, so the handler
            // ignores events for other loads and unsubscribes itself once its own asset arrives.
            int handleId = 0;
            onLoaded = (AssetEventArgs args) =>
            {
                if (args.handleId != handleId)
                {
                    return;
                }

                AssetManager.AssetLoadedEvent -= onLoaded;

                _icon_texture.mainTexture = args.source as Texture;
            };

            // The handler is subscribed before LoadSource is called, so it is in place when the
            // load's completion event is raised.
            AssetManager.AssetLoadedEvent += onLoaded;
            // The path is built from the configured icon name under Textures/UI/Icon, with a .png
            // extension.
            handleId = AssetManager.LoadSource("Textures/UI/Icon/" + data.skill_icon_ + ".png");
        }


        /// <summary>
        /// Toggles the lock overlay only while the cell's own object is active; on an inactive cell
        /// the call is ignored.
        /// </summary>
        public void LockedCell(bool bol)
        {
            if (gameObject.activeSelf)
            {
                if (_lock_sprite.activeSelf != bol)
                {
                    _lock_sprite.SetActive(bol);
                }
            }
        }


        private void Update()
        {
            if (!_canUse)
            {
                return;
            }
            if (!_isCD)
            {
                return;
            }
            // Example: with cdTime 10 and 4 seconds elapsed, fillAmount is 1 - 4/10 = 0.6, so the
            // sprite drains from full to empty over the cooldown. After 10 seconds EndCD hides it.
            if ((Time.realtimeSinceStartup - _startTime) <= _cur_data.cdTime)
            {
                if (!_cd_sprite.gameObject.activeSelf)
                {
                    _cd_sprite.gameObject.SetActive(true);
                }
                _cd_sprite.fillAmount = 1 - (Time.realtimeSinceStartup - _startTime) / _cur_data.cdTime;
            }
            else
            {
                EndCD();
            }
        }
    }
}
