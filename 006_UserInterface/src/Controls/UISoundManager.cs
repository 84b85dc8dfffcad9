/*
 * Plays UI sounds through one shared AudioSource on the UIManager's game object, scaled by NGUI's
 * global sound volume. A sound can be given as a clip, as an asset path, or as a UIAudioType that
 * the sound config maps to a path. Paths and types are cached once their clip has loaded. On a
 * cache miss, OnLoadAndPlay listens to AssetManager's loaded event and starts an asynchronous
 * load. When its own handle comes back, it plays the clip and passes it to a callback that fills
 * the cache.
 */
namespace UserInterface.Controls
{
    using CoreSystem.Asset;
    using CoreSystem.Basis;
    using UnityEngine;

    /// <summary>
    /// 音效管理类
    /// </summary>
    public sealed class UISoundManager
    {
        /// <summary>
        /// 已播放过的音频Path集合
        /// </summary>
        private Map<string, AudioClip> m_AudioPathMap = new Map<string, AudioClip>();
        private Map<UIAudioType, AudioClip> m_AudioMap = new Map<UIAudioType, AudioClip>();

        #region Static

        private static UISoundManager instance = null;
        /// <summary>
        /// Every PlaySound call uses this one source, so the pitch set for one sound stays on the
        /// source for the next.
        /// </summary>
        private static AudioSource m_AudioSource = null;

        public static UISoundManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new UISoundManager();
                }

                return instance;
            }
        }

        public static AudioSource audioSource
        {
            get
            {
                if (m_AudioSource == null)
                {
                    // An AudioSource already on the UIManager object is reused before a new one is
                    // added.
                    m_AudioSource = UserInterface.Basis.UIManager.Instance.gameObject.GetComponent<AudioSource>();
                    if (m_AudioSource == null)
                    {
                        m_AudioSource = UserInterface.Basis.UIManager.Instance.gameObject.AddComponent<AudioSource>();
                    }
                }

                return m_AudioSource;
            }
        }

        #endregion

        #region Public Method

        public void PlaySound(AudioClip clip, float volume, float pitch)
        {
            // The caller's volume is a fraction of the global NGUI volume. 0.5 with a global 0.5
            // gives 0.25, while 0.5 with a global 0.01 gives 0.005, which the check below drops
            // without playing.
            volume *= NGUITools.soundVolume;
            if (clip != null && volume > 0.01f)
            {
                audioSource.pitch = pitch;
                audioSource.PlayOneShot(clip, volume);
            }
        }

        public void PlaySound(string path, float volume, float pitch, DefaultEventHandler finished)
        {
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            AudioClip audioClip= null;
            // A cached clip plays at once and finished is not called on this branch; only a fresh
            // load invokes it.
            if (m_AudioPathMap.TryGetValue(path, out audioClip))
            {
                PlaySound(audioClip, volume, pitch);
            }
            else
            {
                Param1Handler<AudioClip> OnCallBack = null;
                OnCallBack = (ac2) =>
                    {
                        // Two requests for one path made before the first load ends each start
                        // their own load; this check keeps the first clip that arrives.
                        if (!m_AudioPathMap.ContainsKey(path))
                        {
                            m_AudioPathMap.Add(path, ac2);
                        }

                        OnCallBack = null;
                        if (finished != null)
                        {
                            finished();
                        }
                    };

                OnLoadAndPlay(path, volume, pitch, OnCallBack);
            }
        }

        public void PlaySound(UIAudioType audioType, float volume, float pitch)
        {
            AudioClip audioClip = null;

            if (m_AudioMap.TryGetValue(audioType, out audioClip))
            {
                PlaySound(audioClip, volume, pitch);
            }
            else
            {
                GameObj.Configs.SoundCfgDataHelper helper = GameObj.Configs.SoundCfgDataHelper.Instance;
                string path = helper.Get((sbyte)audioType);
                // An empty configured path leaves nothing to load, so the call plays nothing.
                if (path != string.Empty)
                {
                    Param1Handler<AudioClip> OnCallBack = null;
                    OnCallBack = (ac2) =>
                        {
                            if (!m_AudioMap.ContainsKey(audioType))
                            {
                                m_AudioMap.Add(audioType, ac2);
                            }

                            OnCallBack = null;
                        };

                    OnLoadAndPlay(path, volume, pitch, OnCallBack);
                }
            }
        }

        #endregion

        /// <summary>
        /// 开始加载音频并播放音频
        /// 注意：音频需要异步加载
        /// </summary>
        private void OnLoadAndPlay(string acpath, float volume, float pitch, Param1Handler<AudioClip> callback)
        {
            AssetEventHandler onLoaded = null;
            int handleId = 0;
            onLoaded =
                delegate(AssetEventArgs args)
                {
                    // AssetLoadedEvent is raised for every load in AssetManager, so results with
                    // another handle are ignored and concurrent loads don't play each other's
                    // clips.
                    if (args.handleId != handleId)
                    {
                        return;
                    }

                    // Unsubscribing before playing makes the handler run at most once per request.
                    AssetManager.AssetLoadedEvent -= onLoaded;

                    AudioClip audioClip = args.source as AudioClip;

                    PlaySound(audioClip, volume, pitch);

                    if (callback != null)
                    {
                        callback(audioClip);
                    }
                };

            AssetManager.AssetLoadedEvent += onLoaded;

            // The returned id is stored in the captured handleId that the handler compares
            // against.
            handleId = AssetManager.LoadSource(acpath);
        }
    }
}
