/*
 * A settings window with two toggles, display quality between levels 0 and 2 and sound on or off,
 * each saved to PlayerPrefs under DisplayQuality and Sound. OnPrepared reads those keys back and
 * applies them with the matching label text. The toggle handlers flip a bool, update the label and
 * save. The remaining handlers open other windows, toggle an on-screen statistics component, or
 * ask through a message box before raising RETURN_SELECT.
 */
using UserInterface.Basis;
using UserInterface.Events;
using UserInterface.Assistant;
using UserInterface.Data;
using CoreSystem;
using GameObj.Configs;
using UserInterface.Common;
using UserInterface.Controls;
using EngineCommon.Debugger;

namespace UserInterface.Windows
{
    [UnityEngine.AddComponentMenu("SylaNo/UIWindows/SettingConfigWindow")]
    public sealed class SettingConfigWindow : UIWindow
    {
        /// <summary>
        /// Holds the volume after each sound toggle, and Reloaded reapplies it; it starts at 1 and
        /// OnPrepared does not set it.
        /// </summary>
        [UnityEngine.SerializeField]
        [UnityEngine.HideInInspector]
        public float isSound = 1;

        [UnityEngine.SerializeField]
        private UILabel display = null;
        [UnityEngine.SerializeField]
        private UILabel sound = null;

        /// <summary>
        /// Track which label text is showing; the toggle handlers read them to choose the next
        /// state, separately from the engine's own values.
        /// </summary>
        private bool isHighDisplay = true;
        private bool isSoundOpen = true;

        protected override bool OnPrepared()
        {
            // -1 is the missing-key default and falls back to level 2. Any saved value is applied,
            // but only 0 and 2 update the label and flag, so a saved 1 sets quality level 1 and
            // leaves both as they were.
            int displayQuality = UnityEngine.PlayerPrefs.GetInt("DisplayQuality", -1);
            if (displayQuality != -1)
            {
                UnityEngine.QualitySettings.SetQualityLevel(displayQuality);
                if (displayQuality == 0)
                {
                    display.text = "画质： 低";
                    isHighDisplay = false;
                }
                else if (displayQuality == 2)
                {
                    display.text = "画质： 高";
                    isHighDisplay = true;
                }
                else
                {
                    UnityEngine.Debug.Log("画质配置错误");
                }
            }
            else
            {
                UnityEngine.QualitySettings.SetQualityLevel(2);
                display.text = "画质： 高";
                isHighDisplay = true;
            }
            // 0 mutes, and 1 or a missing key gives full volume; any other saved value is only
            // logged and leaves volume and label unchanged.
            int soundIsOpen = UnityEngine.PlayerPrefs.GetInt("Sound", -1);
            if (soundIsOpen != -1)
            {
                if (soundIsOpen == 0)
                {
                    UnityEngine.AudioListener.volume = 0;
                    isSoundOpen = false;
                    sound.text = "声音： 关";
                }
                else if (soundIsOpen == 1)
                {
                    UnityEngine.AudioListener.volume = 1;
                    isSoundOpen = true;
                    sound.text = "声音： 开";
                }
                else
                {
                    UnityEngine.Debug.Log("音乐配置错误");
                }
            }
            else
            {
                UnityEngine.AudioListener.volume = 1;
                isSoundOpen = true;
                sound.text = "声音： 开";
            }
            return base.OnPrepared();
        }

        protected override void OnShutdown()
        {
            base.OnShutdown();
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();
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
        /// Reapplies the last volume chosen through the sound toggle in this window.
        /// </summary>
        public void Reloaded()
        {
            UnityEngine.AudioListener.volume = isSound;
        }

        #region 事件监听方法
        private void OnBulletinBoardWindow(UIEventDispatcher sender)
        {
            UIManager.Show<BulletinBoardWindow>();
        }

        private void OnActivityinfo(UIEventDispatcher sender)
        {
        }
        private void OnBugCallback(UIEventDispatcher sender)
        {
        }

        private void OnNewerHelper(UIEventDispatcher sender)
        {
            UIManager.Show<EnhanceWindow>();
        }

        private void OnAccessWWW(UIEventDispatcher sender)
        {
            UIManager.Show<ActivationCodeInputWindow>();
        }

        private void OnBackMainPanel(UIEventDispatcher sender)
        {
            // The window hides its own GameObject before the OK/Cancel box appears, and choosing
            // OK raises RETURN_SELECT.
            gameObject.SetActive(false);
            MsgBoxInfo info = new MsgBoxInfo();
            info.message = "MsgBox_Message_RetuenLogin_Tip";
            info.type = MsgBoxInfo.ButtonType.OkCancel;

            MsgBoxWindow.OnOkEvent += (itemObject, itemData) => 
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.RETURN_SELECT);
                return;
            };
            MsgBoxWindow.Show("HOkCanel", "Warning",info);
        }

        private void OnFPSSwitcher(UIEventDispatcher sender)
        {
            UnityEngine.GameObject root = CoreSystem.App.AppStarter.Instance.gameObject;
            EngineCommon.Debugger.Statistics component = root.GetComponent<EngineCommon.Debugger.Statistics>();
            // The first press adds a Statistics component to the app root with spacing 5 and 30,
            // which shows it; each later press flips its enabled state.
            if (component == null)
            {
                component = root.AddComponent<EngineCommon.Debugger.Statistics>();
                component.HorizontalSpace = 5;
                component.VerticalSpace = 30;
            }
            else
            {
                component.enabled = !component.enabled;
            }
        }

        private void OnClose(UIEventDispatcher sender)
        {
            UIManager.Hide<SettingConfigWindow>();
        }

        private void OnSelectSound(UIEventDispatcher sender)
        {
            // The volume flips between 1 and 0, and any value other than 1 becomes 1, while the
            // label and saved key follow isSoundOpen. Starting from volume 1 with sound on, one
            // press gives volume 0, the off label and a saved 0.
            UnityEngine.AudioListener.volume = UnityEngine.AudioListener.volume != 1f ? 1f : 0f;
            isSound = UnityEngine.AudioListener.volume;
            if (isSoundOpen)
            {
                sound.text = "声音： 关";
                isSoundOpen = false;
                UnityEngine.PlayerPrefs.SetInt("Sound", 0);
            }
            else
            {
                sound.text = "声音： 开";
                isSoundOpen = true;
                UnityEngine.PlayerPrefs.SetInt("Sound", 1);
            }
            // Save writes the preferences to disk right away instead of waiting for the
            // application to quit.
            UnityEngine.PlayerPrefs.Save();
        }

        /// <summary>
        /// Saves 0 or 2, the two values OnPrepared recognises, so the choice is restored the next
        /// time the window is prepared.
        /// </summary>
        private void OnChangeDisplay(UIEventDispatcher sender)
        {
            if (isHighDisplay)
            {
                UnityEngine.QualitySettings.SetQualityLevel(0);
                display.text = "画质： 低";
                isHighDisplay = false;
                UnityEngine.PlayerPrefs.SetInt("DisplayQuality", 0);
            }
            else
            {
                UnityEngine.QualitySettings.SetQualityLevel(2);
                display.text = "画质： 高";
                isHighDisplay = true;
                UnityEngine.PlayerPrefs.SetInt("DisplayQuality", 2);
            }

            UnityEngine.PlayerPrefs.Save();
        }
        #endregion
    }
}
