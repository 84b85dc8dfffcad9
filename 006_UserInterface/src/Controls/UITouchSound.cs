using UnityEngine;

namespace UserInterface.Controls
{
    /// <summary>
    /// Touch事件，只限用于UITab，
    /// </summary>
    [AddComponentMenu("SylaNo/UIControls/UITouchSound")]
    public sealed class UITouchSound : MonoBehaviour
    {
        /// <summary>
        /// Trigger type.
        /// </summary>
        public enum Trigger
        {
            Custom,
            OnClick,
        }

        /// <summary>
        /// 声音类型
        /// </summary>
        public UIAudioType audioType = UIAudioType.Custom;

        /// <summary>
        /// When custom is selected. 自定义音频路径
        /// </summary>
        public AudioClip customAudioClip = null;

        /// <summary>
        /// Type of trigger to listen to.
        /// </summary>
        public Trigger trigger = Trigger.Custom;

        /// <summary>
        /// Delay before playing the sound.
        /// </summary>
        public float delay = 0f;

        /// <summary>
        /// Sound volume.
        /// </summary>
        [Range(0.0f, 1.0f)]
        public float volume = 1f;

        /// <summary>
        /// Sound pitch.
        /// </summary>
        [Range(0.0f, 2.0f)]
        public float pitch = 1f;

        /// <summary>
        /// 0 means no sound is pending. Calling Play again while pending restarts the delay, so at
        /// most one delayed sound is queued.
        /// </summary>
        float mStartTime = 0f;

        #region MonoBehaviour

        private void OnClick()
        {
            if (enabled && trigger == Trigger.OnClick)
            {
                Play();
            }
        }

        private void Update()
        {
            // Real time is used, so the delay ignores Time.timeScale.
            if (mStartTime != 0f && Time.realtimeSinceStartup - mStartTime >= delay)
            {
                mStartTime = 0f;
                PlaySound();
            }
        }

        #endregion

        /// <summary>
        /// Play the specified audio clip.
        /// </summary>
        public void Play()
        {
            // Zero delay plays at once. Any other value waits for Update.
            if (delay != 0f)
            {
                mStartTime = Time.realtimeSinceStartup;
                return;
            }

            PlaySound();
        }

        private void PlaySound()
        {
            // Custom plays customAudioClip; a null clip is ignored by the manager. Other types are
            // resolved through the sound configuration.
            if (audioType != UIAudioType.Custom)
            {
                UISoundManager.Instance.PlaySound(audioType, volume, pitch);
            }
            else
            {
                UISoundManager.Instance.PlaySound(customAudioClip, volume, pitch);
            }
        }
    }
}
