/*
 * Drives the in-battle heads-up display: floating damage numbers and status words, head tips over
 * objects, a combo counter, a servant portrait bar, assist skill cells, power balls, an anger
 * button, a mission target label, a pause dialog, an activity money and clock display, a countdown
 * label and a skill warning effect. Each piece is a nested serializable element or a group of
 * fields plus methods, and the window lifecycle overrides tie them together. OnPrepared builds the
 * pop word pool, head tips and combo number, OnUpdate advances them every frame unless the time
 * scale is zero, OnRefresh resets the mission target, anger and power displays, and OnShutdown
 * tears them down. Game code pushes data in through the public methods, while some per-frame
 * refreshes pull player and servant state from DataProvider and redraw only when a cached value
 * differs. Pop words are taken from a pool on generate and handed back on expiry or when their
 * tweens finish.
 */
namespace UserInterface.Windows
{
    using System.Collections.Generic;
    using UnityEngine;
    using CoreSystem;
    using CoreSystem.Basis;
    using CoreSystem.Asset;
    using CoreSystem.Components;
    using CoreSystem.Assistant;
    using CoreSystem.App;
    using EngineCommon.Basis;
    using EngineCommon.Assistant;
    using UserInterface.Basis;
    using UserInterface.Common;
    using UserInterface.Events;
    using UserInterface.Data;
    using UserInterface.Controls;
    using GameObj;
    using GameObj.Configs;
    using GameObj.Assistant;
    using GameObj.Interfaces;
    using GameObj.Components;

    [AddComponentMenu("SylaNo/UIWindows/UnsafeHUDWindow")]
    public sealed partial class UnsafeHUDWindow : UIWindow
    {
        /// <summary>
        /// pop word.
        /// </summary>
        [SerializeField]
        private PopWordObject popWordTemplate = null;

        /// <summary>
        /// Pool size passed to Build in PopWordInit together with popWordTemplate.
        /// </summary>
        [SerializeField]
        private int popWordPoolSize = 50;

        /// <summary>
        /// Seconds at the end of a number pop word's life over which its alpha falls from 1 to 0;
        /// with lifetime 0.5 and fade 0.2, fading starts 0.3 s after spawn.
        /// </summary>
        public float popWordFadeoutTime = 0.2f;

        /// <summary>
        /// Total seconds a number pop word stays in m_PopWordList before it is returned to the
        /// pool; word pop words don't use it.
        /// </summary>
        public float popWordLifeTime = 0.5f;

        /// <summary>
        /// Starting velocity in UI local units per second; each new number pop word gets this plus
        /// a random offset per axis.
        /// </summary>
        public Vector3 popWordVelocity = new Vector3(0f, 5f, 0f);

        /// <summary>
        /// Half-range of the random spread added per axis to popWordVelocity; a y of 1 with the
        /// default velocity gives a starting y velocity anywhere from 4 to 6. All zero means no
        /// spread.
        /// </summary>
        public Vector3 popWordVelocityRandom = new Vector3(0f, 0f, 0f);

        /// <summary>
        /// Constant deceleration applied as a*t²/2 to the offset, so with the defaults a word
        /// rises, peaks near t = 5/30 ≈ 0.17 s and then falls below its start.
        /// </summary>
        public Vector3 popWordDeceleration = new Vector3(0f, 30f, 0f);

        /// <summary>
        /// Fraction of the starting y velocity below which crazy numbers begin scaling; 0.5 with a
        /// y velocity of 5 means scaling starts once vertical speed drops under 2.5.
        /// </summary>
        public float popWordScaleThreshold = 0.5f;

        /// <summary>
        /// Maps the scale factor from PopWordUpdate to a uniform local scale; its input is 0 when
        /// scaling starts and grows past 1 once the word is falling.
        /// </summary>
        public AnimationCurve popWordScaleCurve = new AnimationCurve();

        /// <summary>
        /// Prefix joined with a word id to form the sprite name shown by word pop words, e.g. id 12
        /// gives UI_Popword_Talent_12.
        /// </summary>
        public string popWordWordPrefix = "UI_Popword_Talent_";

        /// <summary>
        /// Created in PopWordInit; Generate hands out an instance and Collect hands it back,
        /// running CollectEvent.
        /// </summary>
        private PoolGenerator<PopWordObject> m_PopWordPool = null;

        /// <summary>
        /// Live number pop words that PopWordUpdate moves and fades each frame; word pop words
        /// never enter this list.
        /// </summary>
        private List<PopWordInfo> m_PopWordList = new List<PopWordInfo>();

        /// <summary>
        /// Scratch list for entries that expired during the current update, removed from
        /// m_PopWordList after the loop so the index walk isn't disturbed.
        /// </summary>
        private List<PopWordInfo> m_PopWordExpireList = new List<PopWordInfo>();

        /// <summary>
        /// Cache from word id to sprite name so each prefixed string is built only once per id.
        /// </summary>
        private Map<int, string> m_PopWordWordIdMap = new Map<int, string>();

        /// <summary>
        /// Motion state for one number pop word: duration is seconds since spawn, originPos the
        /// world point it keeps tracking, velocity its randomized start velocity, and scale whether
        /// crazy scaling applies.
        /// </summary>
        private class PopWordInfo
        {
            public bool scale;
            public float duration;
            public Vector3 velocity;
            public Vector3 originPos;
            public PopWordObject popWord;
        }

        /// <summary>
        /// Static callback invoked by OnKillAllEnemy; it stays null unless other code assigns it.
        /// </summary>
        public static DefaultHandler killAllEnemyHandler = null;

        /// <summary>
        /// Counts OnKillAllEnemy calls since the window was last shown.
        /// </summary>
        private int doubleClickCount = 0;

        protected override void OnPostShow()
        {
            base.OnPostShow();

            // Reset on every show so the kill-all handler again needs two calls before it fires.
            doubleClickCount = 0;
        }

        protected override void OnPreShow()
        {
            // The skill warning is hidden before the base show runs, so a warning left from an
            // earlier display doesn't reappear.
            skillWarringElement.HideElement();

            base.OnPreShow();
        }

        protected override void OnPreHide()
        {
            // Stopping the countdown unregisters its CountDownManager timer, so the label callback
            // doesn't keep firing while the window is hidden.
            countDownElement.StopCountDown();
            countDownElement.HideElement();
            skillWarringElement.HideElement();

            base.OnPreHide();
        }

        /// <summary>
        /// generate normal number pop word.
        /// </summary>
        public void GenerateNormalNumber(Vector3 worldPos, int value, Color color)
        {
            // Plain numbers move and fade but neither scale nor play number tweens.
            PopWordGenerateNumber(worldPos, value, color, false);
        }

        /// <summary>
        /// generate crazy number pop word.
        /// </summary>
        public void GenerateCrazyNumber(Vector3 worldPos, int value, Color color)
        {
            // Crazy numbers also scale in PopWordUpdate and play every number tween (group -1).
            PopWordGenerateNumber(worldPos, value, color, true);
        }

        /// <summary>
        /// generate gain text pop word.
        /// </summary>
        public void GenerateGainWord(Vector3 worldPos, int wordId, Color color)
        {
            // Gain words play the word tweens in group 1.
            PopWordGenerateWord(worldPos, wordId, color, true);
        }

        /// <summary>
        /// generate debuff text pop word.
        /// </summary>
        public void GenerateDebuffWord(Vector3 worldPos, int wordId, Color color)
        {
            // Debuff words play the word tweens in group 0.
            PopWordGenerateWord(worldPos, wordId, color, false);
        }

        /// <summary>
        /// init pop word.
        /// </summary>
        private void PopWordInit()
        {
            // Without a template the method logs and returns before any pool is created.
            if (popWordTemplate == null)
            {
                DebugHelper.LogError("Pop word template is null.");
                return;
            }

            // Reuses an existing PopWordPool child under the window if there is one, otherwise
            // creates it and normalizes it under the window transform; every pooled instance is
            // parented to this root.
            Transform popWordPoolRoot = transform.FindChild("PopWordPool");
            if (popWordPoolRoot == null)
            {
                popWordPoolRoot = new GameObject("PopWordPool").transform;

                TransformHelper.AttachChild(transform, popWordPoolRoot);
                TransformHelper.NormalizeTransform(popWordPoolRoot.transform);
            }

            m_PopWordPool = new PoolGenerator<PopWordObject>();
            m_PopWordPool.growStep = -2;
            // Runs for each instance the pool builds: parents it under the pool root, attaches a
            // LifeComponent and caches the tween arrays so generate calls don't search the
            // hierarchy again.
            m_PopWordPool.BuildEvent += delegate(PopWordObject popWord)
            {
                TransformHelper.AttachChild(popWordPoolRoot, popWord.transform);
                TransformHelper.NormalizeTransform(popWord.transform);

                // The LifeComponent is set to one frame, self-destroy and RenderSceneAfter; its
                // LateUpdateEvent handler below zeroes the number, makes it transparent and
                // deactivates the instance.
                LifeComponent life = popWord.gameObject.AddComponent<LifeComponent>();
                life.lifeFrame = 1;
                life.destroySelf = true;
                life.checkTime = LifeComponent.CheckTime.RenderSceneAfter;
                life.LateUpdateEvent += delegate()
                {
                    popWord.number.value = 0;
                    popWord.number.alpha = 0f;
                    popWord.gameObject.SetActive(false);
                };

                // The component searches below pass true, so inactive children are included as
                // well.
                popWord.gameObject.SetActive(true);

                popWord.wordTweens = popWord.word.GetComponentsInChildren<UIPlayTween>(true);
                popWord.numberTweens = popWord.number.GetComponentsInChildren<UIPlayTween>(true);
                popWord.tweenColors = popWord.GetComponentsInChildren<TweenColor>(true);

                // Every color tween is reset so a fresh instance starts from its first key.
                for (int i = 0; i < popWord.tweenColors.Length; ++i)
                {
                    popWord.tweenColors[i].ResetToBeginning();
                }
            };
            // Collect zeroes the number and deactivates the object, so a returned instance shows
            // nothing until Generate reuses it.
            m_PopWordPool.CollectEvent += delegate(PopWordObject popWord)
            {
                popWord.number.value = 0;
                popWord.gameObject.SetActive(false);
            };
            // Builds the pool from the template with popWordPoolSize as its size.
            m_PopWordPool.Build(popWordTemplate, popWordPoolSize, false);
        }

        /// <summary>
        /// update pop word.
        /// </summary>
        private void PopWordUpdate()
        {
            // handle pop left time info.
            for (int i = 0; i < m_PopWordList.Count; ++i)
            {
                PopWordInfo popInfo = m_PopWordList[i];

                // Remaining life, clamped at 0; both the fade and the expiry check below use this
                // value, computed before duration grows this frame.
                float leftTime = Mathf.Max(popWordLifeTime - popInfo.duration, 0f);
                if (leftTime <= popWordFadeoutTime) // fade out
                {
                    // Alpha falls linearly: with fade 0.2, leftTime 0.1 gives 0.5 and leftTime 0
                    // gives 0.
                    popInfo.popWord.number.alpha = leftTime / popWordFadeoutTime;
                }

                // track world position.
                popInfo.popWord.transform.position = WorldToScreenPosition(popInfo.originPos);

                /// calculate the new position in local space like physical phenomenon.
                Vector3 modifiedPos = popInfo.popWord.transform.localPosition;
                // The position was just reset to the projected origin, so the offset is recomputed
                // from scratch each frame as v*t - a*t²/2 instead of accumulating. With v.y 5 and
                // a.y 30, t = 0.1 gives 0.5 - 0.15 = 0.35 and t = 0.5 gives 2.5 - 3.75 = -1.25,
                // below the start point.
                modifiedPos.x += popInfo.velocity.x * popInfo.duration - popWordDeceleration.x * popInfo.duration * popInfo.duration * 0.5f;
                modifiedPos.y += popInfo.velocity.y * popInfo.duration - popWordDeceleration.y * popInfo.duration * popInfo.duration * 0.5f;
                modifiedPos.z += popInfo.velocity.z * popInfo.duration - popWordDeceleration.z * popInfo.duration * popInfo.duration * 0.5f;
                popInfo.popWord.transform.localPosition = modifiedPos;

                // scale if necessary.
                if (popInfo.scale)
                {
                    Vector3 scaleVector = Vector3.one;
                    // currScaleVec is the current vertical speed v.y - a.y*t and scaleVec the
                    // threshold speed; with the defaults and threshold 0.5 these are 5 - 30t and
                    // 2.5.
                    float currScaleVec = popInfo.velocity.y - popWordDeceleration.y * popInfo.duration;
                    float scaleVec = popInfo.velocity.y * popWordScaleThreshold;
                    if (currScaleVec < scaleVec)
                    {
                        // The factor is 0 at the threshold and grows as speed falls: at t = 0.1,
                        // speed 2 gives 1 - 2/2.5 = 0.2; at t = 0.5, speed -10 gives 5. Above the
                        // threshold the scale stays at one.
                        float scaleFactor = 1f - currScaleVec / scaleVec;
                        scaleVector.x = scaleVector.y = scaleVector.z = popWordScaleCurve.Evaluate(scaleFactor);
                    }
                    popInfo.popWord.transform.localScale = scaleVector;
                }

                // update duration information.
                popInfo.duration += Time.deltaTime;

                // add to expire list if bubble time is out.
                if (leftTime <= 0.001f)
                {
                    // leftTime was computed before duration grew, so expiry happens in the first
                    // frame that starts with duration within 0.001 of the lifetime. The instance
                    // goes back to the pool now, while the entry is only queued for removal.
                    m_PopWordPool.Collect(popInfo.popWord);
                    m_PopWordExpireList.Add(popInfo);
                }
            }

            // clear expire list.
            for (int i = 0; i < m_PopWordExpireList.Count; ++i)
            {
                // Removal waits until after the loop because removing inside the indexed loop
                // would shift later entries and skip one.
                m_PopWordList.Remove(m_PopWordExpireList[i]);
            }
            m_PopWordExpireList.Clear();
        }

        /// <summary>
        /// uninit pop word.
        /// </summary>
        private void PopWordShutDown()
        {
            m_PopWordList.Clear();
            m_PopWordPool.Clear();
        }

        /// <summary>
        /// generate number pop word.
        /// </summary>
        private void PopWordGenerateNumber(Vector3 worldPos, int value, Color color, bool crazy)
        {
            // NGUITools.GetActive checks the window's GameObject is active in the hierarchy; while
            // it is hidden, no pop word is taken from the pool.
            if (!NGUITools.GetActive(gameObject))
            {
                return;
            }

            // The pooled PopWordObject carries the visuals while this new info object carries the
            // motion state for PopWordUpdate.
            PopWordInfo popInfo = new PopWordInfo();
            popInfo.popWord = m_PopWordPool.Generate();

            popInfo.popWord.gameObject.SetActive(true);

            // Number pop words show only the number child; the word child is switched off in case
            // the instance last showed a word.
            popInfo.popWord.number.gameObject.SetActive(true);
            popInfo.popWord.word.gameObject.SetActive(false);

            popInfo.originPos = worldPos;
            popInfo.duration = 0f;
            popInfo.scale = crazy;
            popInfo.velocity = popWordVelocity;
            // Random.Range with float bounds includes both ends; bounds of 0 leave the axis
            // unchanged.
            popInfo.velocity.x += Random.Range(-popWordVelocityRandom.x, popWordVelocityRandom.x);
            popInfo.velocity.y += Random.Range(-popWordVelocityRandom.y, popWordVelocityRandom.y);
            popInfo.velocity.z += Random.Range(-popWordVelocityRandom.z, popWordVelocityRandom.z);

            popInfo.popWord.number.value = value;
            popInfo.popWord.number.alpha = 1f;
            popInfo.popWord.number.color = color;
            // Placed once here so the first frame draws at the projected origin before
            // PopWordUpdate takes over.
            popInfo.popWord.transform.position = WorldToScreenPosition(worldPos);
            // Every TweenColor starts from the requested color, so color tweens fade out of this
            // number's color rather than the template's.
            for (int i = 0; i < popInfo.popWord.tweenColors.Length; ++i)
            {
                popInfo.popWord.tweenColors[i].from = color;
            }

            m_PopWordList.Add(popInfo);

            // Only crazy numbers play number tweens, and group -1 plays every one;
            // PopWordPlayTween also hooks each tween's finish to return the instance.
            if (crazy)
            {
                if (popInfo.popWord.numberTweens != null && popInfo.popWord.numberTweens.Length > 0)
                {
                    PopWordPlayTween(popInfo.popWord, popInfo.popWord.numberTweens, -1);
                }
            }
        }

        /// <summary>
        /// generate text pop word.
        /// </summary>
        private void PopWordGenerateWord(Vector3 worldPos, int wordId, Color color, bool gain)
        {
            // Word pop words aren't added to m_PopWordList; they don't move through PopWordUpdate
            // and go back to the pool only through PopWordPlayTween.
            if (!NGUITools.GetActive(gameObject))
            {
                return;
            }

            PopWordObject popWord = m_PopWordPool.Generate();

            popWord.gameObject.SetActive(true);

            // Both children are turned on here, unlike number pop words, which hide the word
            // child.
            popWord.number.gameObject.SetActive(true);
            popWord.word.gameObject.SetActive(true);

            popWord.word.color = color;
            popWord.transform.position = WorldToScreenPosition(worldPos);

            string spriteName = string.Empty;
            // The first use of an id builds and caches the sprite name, e.g. id 3 becomes
            // popWordWordPrefix + "3"; later calls read it from the map.
            if (!m_PopWordWordIdMap.TryGetValue(wordId, out spriteName))
            {
                spriteName = popWordWordPrefix + wordId.ToString();
                m_PopWordWordIdMap.Add(wordId, spriteName);
            }
            popWord.word.spriteName = spriteName;
            // MakePixelPerfect sizes the widget to the sprite, so word sprites of any size are
            // drawn at their native dimensions.
            popWord.word.MakePixelPerfect();
            for (int i = 0; i < popWord.tweenColors.Length; ++i)
            {
                popWord.tweenColors[i].from = color;
            }
            // gain selects tween group 1 and debuff group 0; if no word tween is in that group,
            // PopWordPlayTween returns the instance to the pool at once.
            PopWordPlayTween(popWord, popWord.wordTweens, gain ? 1 : 0);
        }

        /// <summary>
        /// play pop word tweens.
        /// </summary>
        private void PopWordPlayTween(PopWordObject popWord, UIPlayTween[] playTweens, int tweenGroup)
        {
            // Stays true when no tween matches, which sends the pop word straight back to the
            // pool.
            bool dontPlay = true;
            for (int i = 0; i < playTweens.Length; ++i)
            {
                UIPlayTween playTween = playTweens[i];
                // Group -1 matches every tween; any other value matches only tweens whose
                // tweenGroup equals it.
                if (tweenGroup == -1 || playTween.tweenGroup == tweenGroup)
                {
                    // Each matching tween gets a callback that returns this pop word to the pool
                    // and then clears that tween's onFinished list, so callbacks from earlier uses
                    // of the pooled instance don't pile up. playTween is declared inside the loop,
                    // so each closure clears its own tween.
                    playTween.onFinished.Add(new EventDelegate(delegate()
                    {
                        m_PopWordPool.Collect(popWord);
                        playTween.onFinished.Clear();
                    }));
                    // resetOnPlay restarts tweens from their beginning, since pooled instances
                    // reuse tweens that already ran.
                    playTween.resetOnPlay = true;
                    playTween.Play(true);
                    dontPlay = false;
                }
            }

            if (dontPlay)
            {
                m_PopWordPool.Collect(popWord);
            }
        }

        /// <summary>
        /// Does nothing outside the Windows editor. doubleClickCount is not reset here, so after
        /// the second call every further call also fires the handler until the next show.
        /// </summary>
        private void OnKillAllEnemy(UIEventDispatcher sender)
        {
            if (Application.platform != RuntimePlatform.WindowsEditor)
            {
                return;
            }
            doubleClickCount++;
            if (doubleClickCount < 2)
            {
                return;
            }
            if (killAllEnemyHandler != null)
            {
                killAllEnemyHandler();
            }
        }

        /// <summary>
        /// head tips manager.
        /// </summary>
        public HeadTipsManager HeadTips
        {
            get { return m_HeadTipsMgr; }
        }

        /// <summary>
        /// head tips template.
        /// </summary>
        [SerializeField]
        private HeadTipsObject headTipsTemplate = null;

        /// <summary>
        /// head tips pool size.
        /// </summary>
        [SerializeField]
        private int headTipsPoolSize = 20;

        /// <summary>
        /// head tips life time.
        /// </summary>
        public float headTipsLifeTime = 3.0f;

        /// <summary>
        /// generate a new one head tips to specified game object.
        /// </summary>
        private void GenerateHeadTips(GameObject go)
        {
            m_HeadTipsMgr.GenerateHeadTips(go);
        }

        /// <summary>
        /// generate a new one head tips to specified game object with a mask.
        /// </summary>
        private void GenerateHeadTips(GameObject go, int contentMask)
        {
            m_HeadTipsMgr.GenerateHeadTips(go, contentMask);
        }

        /// <summary>
        /// add or refresh head tip to specified game object.
        /// </summary>
        public void GenerateHeadTips(GameObject go, int contentMask, bool alwaysDisplay)
        {
            // Forwards to the manager; every head tips method relies on InitHeadTips having
            // created m_HeadTipsMgr during OnPrepared.
            m_HeadTipsMgr.GenerateHeadTips(go, contentMask, alwaysDisplay);
        }

        /// <summary>
        /// collect a current show head tips which on specified game object.
        /// </summary>
        public void CollectHeadTips(GameObject go)
        {
            m_HeadTipsMgr.CollectHeadTips(go);
        }

        /// <summary>
        /// collect all current show head tipst.
        /// </summary>
        public void CollectHeadTipsAll()
        {
            m_HeadTipsMgr.CollectHeadTipsAll();
        }

        /// <summary>
        /// touch specified game object head tips.
        /// </summary>
        public void TouchHeadTips(GameObject go)
        {
            m_HeadTipsMgr.TouchHeadTips(go);
        }

        /// <summary>
        /// change name data.
        /// </summary>
        public bool ChangeName(GameObject go, string showName)
        {
            // Defaults the name color to white.
            return ChangeName(go, showName, Color.white);
        }

        /// <summary>
        /// change name data with a color.
        /// </summary>
        public bool ChangeName(GameObject go, string showName, Color color)
        {
            return m_HeadTipsMgr.ChangeName(go, showName, color);
        }

        /// <summary>
        /// change hp data.
        /// </summary>
        public bool ChangeHP(GameObject go, float hp)
        {
            return ChangeHP(go, hp, Color.white);
        }

        /// <summary>
        /// change hp data with a color.
        /// </summary>
        public bool ChangeHP(GameObject go, float hp, Color color)
        {
            return m_HeadTipsMgr.ChangeHP(go, hp, color);
        }

        /// <summary>
        /// Created in InitHeadTips; the wrappers above hand every head tips call to it.
        /// </summary>
        HeadTipsManager m_HeadTipsMgr = null;

        /// <summary>
        /// function for init head tips event.
        /// </summary>
        private void InitHeadTips()
        {
            m_HeadTipsMgr = new HeadTipsManager();
            if (m_HeadTipsMgr != null)
            {
                m_HeadTipsMgr.headTipsLifeTime = headTipsLifeTime;
                // The life time is copied before Initialize, which gets the window transform as
                // parent together with the template and pool size.
                m_HeadTipsMgr.Initialize(transform, headTipsTemplate, headTipsPoolSize);
            }
        }

        /// <summary>
        /// function for update head tips event.
        /// </summary>
        private void UpdateHeadTips()
        {
            if (m_HeadTipsMgr != null)
            {
                // Copying the life time every frame lets changes to headTipsLifeTime take effect
                // while running.
                m_HeadTipsMgr.headTipsLifeTime = headTipsLifeTime;
                m_HeadTipsMgr.Update();
            }
        }

        /// <summary>
        /// function for shutdown head tips event.
        /// </summary>
        private void ShutdownHeadTips()
        {
            if (m_HeadTipsMgr != null)
            {
                m_HeadTipsMgr.Shutdown();
            }
        }

        /// <summary>
        /// add current combo count value, this function will call by outside event.
        /// </summary>
        public void AddComboCount(int comboCount)
        {
            // Counts accumulate until UpdateComboNumber sees comboLifeTime pass since the last
            // add. With crazyThreshold 50, a count of 48 plus 3 gives 51 and switches to
            // crazyColor; a reset brings it back to 0.
            m_ComboCurrentCount += comboCount;
            // Time.time is scaled game time, so a pause with timeScale 0 doesn't eat into the
            // combo life time.
            m_LastComboTime = Time.time;

            if (!comboObject.gameObject.activeSelf)
            {
                comboObject.gameObject.SetActive(true);
            }
            if (m_ComboCurrentCount >= crazyThreshold)
            {
                comboObject.color = crazyColor;
            }
            else
            {
                comboObject.color = normalColor;
            }
            comboObject.value = m_ComboCurrentCount;

            // The tweens replay on every add so each increment gets its own animation.
            PlayComboNumberTweens();
        }

        /// <summary>
        /// the combo sprite number.
        /// </summary>
        [SerializeField]
        private UISpriteNumber comboObject = null;

        /// <summary>
        /// the combo number life time before graying out duration.
        /// </summary>
        public float comboLifeTime = 2.0f;

        /// <summary>
        /// the combo number crazy threshold.
        /// </summary>
        public int crazyThreshold = 50;

        /// <summary>
        /// the combo number normal color.
        /// </summary>
        public Color normalColor = Color.white;

        /// <summary>
        /// the combo number crazy color.
        /// </summary>
        public Color crazyColor = Color.red;

        /// <summary>
        /// the current number value of combo sprite number.
        /// </summary>
        private int m_ComboCurrentCount = 0;

        /// <summary>
        /// the game time when the value of combo sprite number changed.
        /// </summary>
        private float m_LastComboTime = 0f;

        /// <summary>
        /// combo sprite number tweens.
        /// </summary>
        private UITweener[] m_ComboTweens = null;

        /// <summary>
        /// init combo number.
        /// </summary>
        private void InitComboNumber()
        {
            // Without a combo object the tweens stay null and no LifeComponent is added.
            if (comboObject == null)
            {
                DebugHelper.LogError("combo object is null.");
                return;
            }

            // Turned on here; the LifeComponent handler added below resets the count and turns it
            // off again.
            comboObject.gameObject.SetActive(true);
            m_ComboTweens = comboObject.GetComponentsInChildren<UITweener>(true);

            // Same LifeComponent setup as the pooled pop words: one frame, self-destroy,
            // RenderSceneAfter, with a LateUpdateEvent handler that resets the combo.
            LifeComponent life = comboObject.gameObject.AddComponent<LifeComponent>();
            life.lifeFrame = 1;
            life.destroySelf = true;
            life.checkTime = LifeComponent.CheckTime.RenderSceneAfter;
            life.LateUpdateEvent += delegate()
            {
                ResetComboNumber();
            };
        }

        /// <summary>
        /// update combo number.
        /// </summary>
        private void UpdateComboNumber()
        {
            // Nothing runs while the count is 0, so an idle combo costs one comparison per frame.
            if (m_ComboCurrentCount == 0)
            {
                return;
            }

            // With comboLifeTime 2, an add at Time.time 10 is cleared by the first update at or
            // after 12.
            if (Time.time - m_LastComboTime >= comboLifeTime)
            {
                ResetComboNumber();
            }
        }

        /// <summary>
        /// reset combo number.
        /// </summary>
        private void ResetComboNumber()
        {
            // Also called from OnShutdown, so a reopened window starts with no combo.
            m_ComboCurrentCount = 0;
            comboObject.value = 0;

            if (comboObject.gameObject.activeSelf)
            {
                comboObject.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// play combo tweens.
        /// </summary>
        private void PlayComboNumberTweens()
        {
            // Null until InitComboNumber runs with a combo object assigned.
            if (m_ComboTweens == null)
            {
                return;
            }

            // ResetToBeginning then Play(false) restarts each tween forward, even one still
            // running from the previous add.
            for (int i = 0; i < m_ComboTweens.Length; ++i)
            {
                UITweener tween = m_ComboTweens[i];
                tween.ResetToBeginning();
                tween.Play(false);
            }
        }

        #region FIGHT HEAD ELEMENT

        /// <summary>
        /// Servant portrait bar: the first entry of _headPortraitDatas fills the large portrait and
        /// level label, and the remaining entries fill the small cells in order.
        /// ResetCurFightLocalServant moves a servant into the first slot. Clicking a cell asks the
        /// active servant to switch, and isSwitching blocks further clicks until the switch
        /// resolves.
        /// </summary>
        [System.Serializable]
        [HideInInspector]
        private sealed class FightHeadElement
        {
            #region VARIABLES

            [SerializeField]
            private GameObject _parent = null;

            [SerializeField]
            private UITable _headTable = null;

            [SerializeField]
            private UITexture _portrait = null;

            [SerializeField]
            private UILabel _levelLabel = null;

            [SerializeField]
            private UILabel _hpLabel = null;

            [SerializeField]
            private UITweenSlider _hpSlider = null;

            /// <summary>
            /// One component per duplicated cell, filled by InitHeadProtrait; cell i shows
            /// _headPortraitDatas[i + 1].
            /// </summary>
            private List<FightHeadPortrait> _headPortraits = new List<FightHeadPortrait>();

            /// <summary>
            /// Replaced wholesale by FillFightHeadElementData, so the element keeps the caller's
            /// list and reorders it in place.
            /// </summary>
            private List<HeadPortraitData> _headPortraitDatas = new List<HeadPortraitData>();

            #endregion

            #region FUNCTION

            public void InitFightHeadElement()
            {

            }

            public void ShowFightHeadElement()
            {
                if (!_parent.activeSelf)
                {
                    _parent.SetActive(true);
                }
            }

            public void HideFightHeadElement()
            {
                if (_parent.activeSelf)
                {
                    _parent.SetActive(false);
                }
            }

            /// <summary>
            /// Each cell's click is wired to OnPortraitClickEvent; each call appends without
            /// clearing earlier cells.
            /// </summary>
            public void InitHeadProtrait(GameObject[] gos)
            {
                for (int i = 0; i < gos.Length; i++)
                {
                    FightHeadPortrait portrait = gos[i].GetComponent<FightHeadPortrait>();
                    portrait.OnPortraitClickEventHandle += OnPortraitClickEvent;
                    _headPortraits.Add(portrait);
                }
            }

            /// <summary>
            /// Returns null for an index past the end or for a hidden cell, which had no servant
            /// data in the last refresh.
            /// </summary>
            public FightHeadPortrait GetFightHeadPortrait(int index)
            {
                if (_headPortraits.Count <= index)
                {
                    return null;
                }
                if (!_headPortraits[index].gameObject.activeSelf)
                {
                    return null;
                }
                return _headPortraits[index];
            }

            /// <summary>
            /// Lock all servant head portrait while npc talk event start.
            /// </summary>
            /// <param name="bol"></param>
            public void LockedCell(bool bol)
            {
                for (int i = 0; i < _headPortraits.Count; i++)
                {
                    _headPortraits[i].SetDisable(bol);
                }
            }

            public void FillFightHeadElementData(List<HeadPortraitData> heads)
            {
                _headPortraitDatas = heads;

                OnRefreshFightElement();
            }

            /// <summary>
            /// isSwitching is cleared whatever the outcome. The bar redraws and every visible cell
            /// starts the switch cooldown from the player's GetSwitchCDTime only when
            /// ResortHeadData reports a move.
            /// </summary>
            public void ResetCurFightLocalServant(long guid)
            {
                LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
                isSwitching = false;
                if (ResortHeadData(guid))
                {
                    OnRefreshFightElement();
                    SetPublicCDEffect(player.GetSwitchCDTime());
                }
            }

            private bool ResortHeadData(long guid)
            {
                // Returns false for a null or empty list and when the servant is already first;
                // otherwise true, including when the guid is not in the list.
                if (_headPortraitDatas == null || _headPortraitDatas.Count <= 0)
                {
                    return false;
                }
                for (int i = 0; i < _headPortraitDatas.Count; i++)
                {
                    if (_headPortraitDatas[i]._guid == guid)
                    {
                        if (i == 0) { return false; }
                        // Inserting at 0 shifts the match to i + 1, which is then removed: for [A,
                        // B, C] with C at index 2 this gives [C, A, B, C] and then [C, A, B].
                        _headPortraitDatas.Insert(0, _headPortraitDatas[i]);
                        _headPortraitDatas.RemoveAt(i + 1);
                    }
                }
                return true;
            }

            /// <summary>
            /// Last HP and max HP drawn; the label and slider are redrawn only when either changes.
            /// Both start at 0.
            /// </summary>
            int lastHp = 0;
            int lastMaxHp = 0;
            public void OnRefreshSliderData(float t)
            {
                LocalServant servant = DataProvider.SceneObjProvider.GetActivedServant();
                if (servant == null)
                {
                    return;
                }
                if (servant.ServantData == null)
                {
                    return;
                }
                if (lastHp == servant.ServantData.hp_ && lastMaxHp == servant.ServantData.max_hp_)
                {
                    return;
                }
                lastHp = servant.ServantData.hp_;
                lastMaxHp = servant.ServantData.max_hp_;
                _hpLabel.text = lastHp.ToString() + " / " + lastMaxHp.ToString();
                // HP 350 of 700 gives 0.5; HP at or below 0 gives 0 without dividing. The slider
                // tweens to this over t seconds: 1 from OnUpdate, 0 from OnRefreshFightElement.
                float slider = lastHp <= 0 ? 0 : (float)lastHp / (float)lastMaxHp;
                _hpSlider.StartSliderTween(slider, t);
            }

            /// <summary>
            /// Needs both cells and data; with either empty nothing is redrawn.
            /// </summary>
            public void OnRefreshFightElement()
            {
                if (_headPortraits.Count <= 0)
                {
                    return;
                }
                if (_headPortraitDatas.Count <= 0)
                {
                    return;
                }

                //Fill Local FullServant Data
                if (_headPortraitDatas[0]._headTexture == null)
                {
                    // The first entry's texture is loaded once and cached on that data object.
                    // handleId is captured by the closure so the handler ignores other loads on
                    // the shared AssetLoadedEvent, and it unsubscribes itself after its own load.
                    AssetEventHandler onLoaded = null;
                    int handleId = 0;
                    HeadPortraitData loadingData = _headPortraitDatas[0];
                    onLoaded = delegate(AssetEventArgs args)
                    {
                        if (args.handleId != handleId)
                        {
                            return;
                        }
                        AssetManager.AssetLoadedEvent -= onLoaded;
                        loadingData._headTexture = args.source as Texture;
                        // The texture is applied only if the loaded entry is still first, since a
                        // switch may reorder the list while the load is pending; it stays cached
                        // on the entry either way.
                        if (_headPortraitDatas[0] == loadingData)
                        {
                            _portrait.mainTexture = loadingData._headTexture;
                        }
                    };
                    AssetManager.AssetLoadedEvent += onLoaded;
                    handleId = AssetManager.LoadSource(_headPortraitDatas[0]._headPath);
                }
                else
                {
                    _portrait.mainTexture = _headPortraitDatas[0]._headTexture;
                }
                // The level comes from the data; InitFightHeadData sets it only when the servant
                // exists in the scene, otherwise it keeps its default.
                _levelLabel.text = _headPortraitDatas[0]._level.ToString();

                //Fill Pair Servant Data
                for (int i = 0; i < _headPortraits.Count; i++)
                {
                    // Cell i shows entry i + 1: with 3 entries and 4 cells, cells 0 and 1 show
                    // entries 1 and 2 and cells 2 and 3 are hidden. The dead flag is re-read from
                    // the scene on every refresh.
                    if (_headPortraitDatas.Count > i + 1)
                    {
                        _headPortraitDatas[i + 1]._isDie = IsServantDie(_headPortraitDatas[i + 1]._guid);
                        _headPortraits[i].FillData(_headPortraitDatas[i + 1]);
                        if (!_headPortraits[i].gameObject.activeSelf)
                        {
                            _headPortraits[i].gameObject.SetActive(true);
                        }
                    }
                    else
                    {
                        if (_headPortraits[i].gameObject.activeSelf)
                        {
                            _headPortraits[i].gameObject.SetActive(false);
                        }
                    }
                }
                // Re-lays out the table after cells were shown or hidden.
                _headTable.Reposition();
                // Tween time 0 here against 1 from OnUpdate; this only redraws when HP changed
                // since the last draw.
                OnRefreshSliderData(0f);
            }

            /// <summary>
            /// Set from PlaySwitchSkill's result; cleared by OnSwitchComplete and
            /// ResetCurFightLocalServant.
            /// </summary>
            private bool isSwitching = false;
            void OnPortraitClickEvent(long gid)
            {
                if (isSwitching)
                {
                    return;
                }
                LocalServant servant = DataProvider.SceneObjProvider.GetActivedServant();
                if (servant == null)
                {
                    return;
                }
                isSwitching = servant.PlaySwitchSkill(true, gid);
            }

            /// <summary>
            /// A servant missing from the current scene counts as dead.
            /// </summary>
            bool IsServantDie(long guid)
            {
                LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
                LocalServant servant = player.CurrScene.GetLocalServant(guid);
                if (servant == null)
                {
                    return true;
                }
                return !servant.IsAlive();
            }

            /// <summary>
            /// Only visible cells start the cooldown; hidden cells hold no servant.
            /// </summary>
            void SetPublicCDEffect(float time)
            {
                for (int i = 0; i < _headPortraits.Count; i++)
                {
                    if (_headPortraits[i].gameObject.activeSelf)
                    {
                        _headPortraits[i].StartCD(time);
                    }
                }
            }

            public void OnSwitchComplete()
            {
                isSwitching = false;
            }
            #endregion
        }

        #endregion

        #region FIGHT_HEAD_ELEMENT
        /// <summary>
        /// Each wrapper below checks this for null before delegating.
        /// </summary>
        [SerializeField]
        private FightHeadElement _fightHeadElement = null;

        /// <summary>
        /// get all servant headPortrait.
        /// </summary>
        /// <param name="gos"></param>
        private void OnFightPortraitDuplicatorComplete(GameObject[] gos)
        {
            // Called with the duplicated cell objects; an empty array changes nothing.
            if (gos.Length <= 0)
            {
                return;
            }
            if (_fightHeadElement != null)
            {
                _fightHeadElement.InitHeadProtrait(gos);
            }
        }

        /// <summary>
        /// Get local player servant data to init fighthead portrait list.
        /// </summary>
        public void InitFightHeadData()
        {
            // Builds one HeadPortraitData per fight servant guid found among the bag items and
            // passes the list to the element, which redraws. A missing player or missing level of
            // player data returns without touching the bar.
            if (_fightHeadElement == null)
            {
                return;
            }
            List<HeadPortraitData> heads = new List<HeadPortraitData>();
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            if (player == null) { return; }
            if (player.FullPlayerData == null) { return; }
            if (player.FullPlayerData.servant_bag_data_ == null) { return; }
            if (player.FullPlayerData.servant_bag_data_.fight_servant_guid_ == null) { return; }
            // For each fight guid the whole bag item list is scanned, so a guid matching several
            // items adds one entry per match and a guid absent from the bag adds none.
            foreach (var fight in player.FullPlayerData.servant_bag_data_.fight_servant_guid_.Values)
            {
                ServantRune guidInfo = fight;
                player.FullPlayerData.servant_bag_data_.items_.ForEach(servant =>
                {
                    if (servant.guid_ == guidInfo.guid_)
                    {
                        HeadPortraitData data = new HeadPortraitData();
                        data._headPath = GetServantHeadPath(servant.class_id_);
                        data._guid = guidInfo.guid_;
                        // A servant absent from the scene is marked dead and its level keeps the
                        // default.
                        LocalServant local = player.CurrScene.GetLocalServant(guidInfo.guid_);
                        if (local == null)
                        {
                            data._isDie = true;
                        }
                        else
                        {
                            data._isDie = !local.IsAlive();
                            data._level = local.ServantData.level_;
                        }
                        heads.Add(data);
                    }
                });
            }
            _fightHeadElement.FillFightHeadElementData(heads);
        }

        /// <summary>
        /// Returns an empty path when the class id has no attribute config; otherwise the icon id
        /// from HeadResCfgHelper is appended to Textures/UI/Head/.
        /// </summary>
        private string GetServantHeadPath(short classId)
        {
            string headPath = string.Empty;
            ServantAttrCfg cfg = ServantCfgHelper.Instance.GetAttrCfg(classId);
            if (cfg != null)
            {
                string iconId = HeadResCfgHelper.Instance.Get(cfg.icon_id_);
                headPath = "Textures/UI/Head/" + iconId;
            }
            return headPath;
        }

        /// <summary>
        /// revive servant refresh.
        /// </summary>
        public void OnReviveServant()
        {
            if (_fightHeadElement == null) { return; }
            // Redraws the bar; the dead flag of every small cell is re-read from the scene during
            // the refresh.
            _fightHeadElement.OnRefreshFightElement();
        }

        public void ResetCurFightLocalServant(long gid)
        {
            if (_fightHeadElement == null) { return; }
            _fightHeadElement.ResetCurFightLocalServant(gid);
        }

        public void OnSwitchComplete()
        {
            if (_fightHeadElement == null) { return; }
            _fightHeadElement.OnSwitchComplete();
        }

        public FightHeadPortrait GetFightPortrail(int index)
        {
            if (_fightHeadElement == null) { return null; }
            return _fightHeadElement.GetFightHeadPortrait(index);
        }

        /// <summary>
        /// Lock fight serrvant cell while servant doing anything.
        /// </summary>
        /// <param name="bol"></param>
        public void LockFightServant(bool bol)
        {
            if (_fightHeadElement == null) { return; }
            _fightHeadElement.LockedCell(bol);
        }
        #endregion

        #region PAUSE
        [SerializeField]
        private GameObject pauseBtn = null;

        /// <summary>
        /// Sets the time scale to 0, which makes OnUpdate skip its per-frame work, and shows an
        /// OK/Cancel box; both buttons set it back to 1. OK then raises an exit event by scene
        /// type: treatment maps abandon treatment, the unknown landscape map exits the activity
        /// scene, the boss train map checks mission completion, and any other scene leaves the
        /// room.
        /// </summary>
        void OnPauseClick(UIEventDispatcher sender)
        {
            Time.timeScale = 0;
            MsgBoxWindow.OnOkEvent += delegate(MsgBoxObject itemObject, object itemData)
            {
                Time.timeScale = 1;
                if (UserInterface.Data.DataProvider.SceneObjProvider.GetRealLocalPlayer().CurrScene.GetSceneType() == SceneType.GT_TreatmentMap)
                {
                    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.ABANDOM_TREATMENT);
                }
                else if (UserInterface.Data.DataProvider.SceneObjProvider.GetRealLocalPlayer().CurrScene.GetSceneType() == SceneType.GT_AvgUnknownLandscapeMap)
                {
                    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.EXITACTIVIYSCENE);
                }
                else if (UserInterface.Data.DataProvider.SceneObjProvider.GetRealLocalPlayer().CurrScene.GetSceneType() == SceneType.GT_BossTrainMap_Scene)
                {
                    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.CHECK_MISSION_COMPLETE);
                }
                else
                {
                    UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.LEAVE_ROOM);
                }
            };
            MsgBoxWindow.OnCancelEvent += delegate(MsgBoxObject itemObject, object itemData)
            {
                Time.timeScale = 1;
            };
            MsgBoxInfo mbi = new MsgBoxInfo();
            mbi.title = "MsgBox_Title";
            mbi.message = "MsgBox_Message_Pause_Tip";
            mbi.ok = "MsgBox_Ok";
            mbi.cancel = "MsgBox_Cancel";
            mbi.type = MsgBoxInfo.ButtonType.OkCancel;
            MsgBoxWindow.Show("HOkCanel", "Pause", mbi);
        }

        /// <summary>
        /// Does nothing when no pause button is assigned.
        /// </summary>
        public void ShowPauseButton(bool flag)
        {
            if (pauseBtn != null)
            {
                pauseBtn.SetActive(flag);
            }
        }
        #endregion

        #region MISSION TARGET INFO

        /// <summary>
        /// Mission target label with win and lose effects: ShowMissionTarget takes a data object,
        /// RefreshMissionTarget updates it with a class id, and once CanShowEffect reports true the
        /// matching effect is shown and further refreshes are ignored until the next show or hide.
        /// </summary>
        [System.Serializable]
        [HideInInspector]
        public sealed class MissionTargetElement
        {
            #region VARIABLES

            [SerializeField]
            private GameObject _parentGo = null;

            [SerializeField]
            private UILabel _targetLabel = null;

            [SerializeField]
            private GameObject _winEffect = null;

            [SerializeField]
            private GameObject _lostEffect = null;

            /// <summary>
            /// Null while hidden; RefreshMissionTarget does nothing without it.
            /// </summary>
            private MissionTargetElementDataBase _curTargetData = null;

            /// <summary>
            /// True once an effect is showing; blocks refreshes so the final text and effect stay
            /// as they are.
            /// </summary>
            private bool _waitClose = false;

            #endregion

            #region FUNCTION

            /// <summary>
            /// Showing clears both effects and the wait flag, so a new target always starts without
            /// an effect.
            /// </summary>
            public void ShowMissionTarget(MissionTargetElementDataBase data)
            {
                _waitClose = false;
                if (!_parentGo.activeSelf)
                {
                    _parentGo.SetActive(true);
                }

                if (_lostEffect.activeSelf)
                {
                    _lostEffect.SetActive(false);
                }
                if (_winEffect.activeSelf)
                {
                    _winEffect.SetActive(false);
                }
                _curTargetData = data;
                if (_targetLabel != null)
                {
                    _targetLabel.text = data.GetStr();
                }
            }

            public void HideMissiontarget()
            {
                if (_lostEffect.activeSelf)
                {
                    _lostEffect.SetActive(false);
                }
                if (_winEffect.activeSelf)
                {
                    _winEffect.SetActive(false);
                }
                if (_parentGo.activeSelf)
                {
                    _parentGo.SetActive(false);
                }
                _curTargetData = null;
                _waitClose = false;
            }

            /// <summary>
            /// The id goes to the data object's Refresh; which effect shows depends on its _showWin
            /// flag.
            /// </summary>
            public void RefreshMissionTarget(short id)
            {
                if (_curTargetData == null)
                {
                    return;
                }
                if (_waitClose)
                {
                    return;
                }

                _curTargetData.Refresh(id);
                if (_targetLabel != null)
                {
                    _targetLabel.text = _curTargetData.GetStr();
                }
                if (_curTargetData.CanShowEffect())
                {
                    _waitClose = true;
                    if (_curTargetData._showWin)
                    {
                        _winEffect.SetActive(true);
                    }
                    else
                    {
                        _lostEffect.SetActive(true);
                    }
                }
            }

            #endregion
        }
        #endregion

        #region MISSION_TARGET_INFO
        [SerializeField]
        private MissionTargetElement _missionTargetElement = null;

        /// <summary>
        /// on hide npc mission target.
        /// </summary>
        private void OnHideMissionTargetElemenet()
        {
            if (_missionTargetElement == null)
            {
                return;
            }
            _missionTargetElement.HideMissiontarget();
        }

        /// <summary>
        /// show complete mission target and refresh string.
        /// </summary>
        /// <param name="data"></param>
        public void RegionTargerInfo(MissionTargetElementDataBase data)
        {
            if (_missionTargetElement == null)
            {
                return;
            }
            _missionTargetElement.ShowMissionTarget(data);
        }

        /// <summary>
        /// Forwards the class id to RefreshMissionTarget; nothing happens when no target is showing
        /// or an effect is already shown.
        /// </summary>
        public void RegionDie(short classId)
        {
            if (_missionTargetElement == null)
            {
                return;
            }
            _missionTargetElement.RefreshMissionTarget(classId);
        }
        #endregion

        #region ASSIST SKILL
        [SerializeField]
        private UIGrid _assistSkillCellGrid = null;

        /// <summary>
        /// Cell components collected by OnAssistSkillInit; cell i shows _assistCellDatas[i].
        /// </summary>
        List<AssisSkillCellTemplate> _assistSkillCells = new List<AssisSkillCellTemplate>();
        /// <summary>
        /// Rebuilt on each InitAssistSkill from assist servants with a nonzero assist skill.
        /// </summary>
        List<AssistCellData> _assistCellDatas = new List<AssistCellData>();
        /// <summary>
        /// Each duplicated cell starts unlocked, and the grid is repositioned after all are added.
        /// </summary>
        void OnAssistSkillInit(GameObject[] gos)
        {
            for (int i = 0; i < gos.Length; i++)
            {
                AssisSkillCellTemplate cell = gos[i].gameObject.GetComponent<AssisSkillCellTemplate>();
                cell.LockedCell(false);
                _assistSkillCells.Add(cell);
            }
            if (_assistSkillCellGrid != null)
            {
                _assistSkillCellGrid.Reposition();
            }
        }

        public void InitAssistSkill()
        {
            // Cleared first, so an early return below leaves the list empty and the cells
            // untouched.
            _assistCellDatas.Clear();

            LocalPlayer player = UserInterface.Data.DataProvider.SceneObjProvider.GetRealLocalPlayer();
            if (player == null)
            {
                return;
            }
            FullPlayerInfo data = player.FullPlayerData;
            if (data == null)
            {
                return;
            }
            if (data.servant_bag_data_ == null)
            {
                return;
            }
            if (data.servant_bag_data_.assist_servant_guid_ == null)
            {
                return;
            }
            var assist = data.servant_bag_data_.assist_servant_guid_;

            foreach (var itemAssist in assist.Values)
            {
                // Servants are looked up in the current scene; one missing from the scene or
                // without an assist skill gets no cell.
                Servant servant = player.CurrScene.GetServant(itemAssist.guid_);
                if (servant != null)
                {
                    if (servant.AssistSkillID != 0)
                    {
                        _assistCellDatas.Add(new AssistCellData(itemAssist.guid_, servant.AssistSkillID));
                    }
                }
            }
            // Cells beyond the data count get the no-argument SetData: with 2 entries and 4 cells,
            // cells 0 and 1 are activated and filled while cells 2 and 3 receive SetData().
            for (int i = 0; i < _assistSkillCells.Count; i++)
            {
                if (_assistCellDatas.Count > i)
                {
                    _assistSkillCells[i].gameObject.SetActive(true);
                    _assistSkillCells[i].SetData(this, _assistCellDatas[i]);
                }
                else
                {
                    _assistSkillCells[i].SetData();
                }
            }
            if (_assistSkillCellGrid != null)
            {
                _assistSkillCellGrid.Reposition();
            }
        }

        /// <summary>
        /// Every active cell with data starts its cooldown; only the cell whose servantID equals
        /// gid also calls ChangeCount.
        /// </summary>
        public void StartAssisSkillCD(long gid)
        {
            for (int i = 0; i < _assistSkillCells.Count; i++)
            {
                if (!_assistSkillCells[i].gameObject.activeSelf)
                { continue; }

                if (_assistSkillCells[i].GetData() == null)
                { continue; }

                if (_assistSkillCells[i].GetData().servantID == gid)
                {
                    _assistSkillCells[i].ChangeCount();
                }

                _assistSkillCells[i].StartCD();
            }
        }

        /// <summary>
        /// Enables or disables only the first active cell whose servant matches gid; scanning stops
        /// at the first active cell that has no data.
        /// </summary>
        public void SetAssisSkillMask(long gid, bool bol)
        {
            for (int i = 0; i < _assistSkillCells.Count; i++)
            {
                if (!_assistSkillCells[i].gameObject.activeSelf)
                { continue; }

                if (_assistSkillCells[i].GetData() == null)
                { return; }

                if (_assistSkillCells[i].GetData().servantID == gid)
                {
                    _assistSkillCells[i].SetEnable(bol);
                    break;
                }
            }
        }

        /// <summary>
        /// Null for an index past the end or for an inactive cell.
        /// </summary>
        public AssisSkillCellTemplate GetAssisSkill(int index)
        {
            if (_assistSkillCells.Count <= index)
            {
                return null;
            }
            if (!_assistSkillCells[index].gameObject.activeSelf)
            {
                return null;
            }
            return _assistSkillCells[index];
        }

        /// <summary>
        /// Inactive cells are skipped.
        /// </summary>
        public void LockAssisSkills(bool bol)
        {
            for (int i = 0; i < _assistSkillCells.Count; i++)
            {
                if (!_assistSkillCells[i].gameObject.activeSelf)
                { continue; }

                _assistSkillCells[i].LockedCell(bol);
            }
        }
        #endregion

        #region POWER BALL
        /// <summary>
        /// Row of power balls built from duplicated objects: the MP value divided by _costValue
        /// gives the count of full balls, and the first ball that isn't full shows the remainder as
        /// a fraction.
        /// </summary>
        [System.Serializable]
        [HideInInspector]
        public sealed class PowerElement
        {
            #region VARIABLES

            public UIGrid _powerGrid = null;

            /// <summary>
            /// MP value last drawn; RefreshPowerBallShow compares against it to skip redraws, and
            /// OnRefresh zeroes it.
            /// </summary>
            [HideInInspector]
            public short _lastMPVal = 0;

            /// <summary>
            /// value to fill power ball.
            /// </summary>
            public int _costValue = 20;

            private List<PowerBallItemTemplate> _powerBalls = new List<PowerBallItemTemplate>();

            /// <summary>
            /// Marks that the partial fill was drawn during the current ChangePowerBall, so only
            /// one ball gets it.
            /// </summary>
            private bool isEffect = false;
            #endregion

            #region FUNCTION

            /// <summary>
            /// Number of ball objects from InitPowerBall; the full count is clamped to it.
            /// </summary>
            [HideInInspector]
            public int _powerCount { get; private set; }

            /// <summary>
            /// init all power ball game objects.
            /// </summary>
            /// <param name="gos"></param>
            public void InitPowerBall(GameObject[] gos)
            {
                // The count comes from the array length.
                _powerCount = gos.Length;
                for (int i = 0; i < gos.Length; i++)
                {
                    PowerBallItemTemplate item = gos[i].GetComponent<PowerBallItemTemplate>();
                    _powerBalls.Add(item);
                }
                if (_powerGrid != null)
                {
                    _powerGrid.Reposition();
                }
            }
            /// <summary>
            /// change power ball scroll when player cost and recover.
            /// </summary>
            /// <param name="value"></param>
            public void ChangePowerBall(short value)
            {
                _lastMPVal = value;
                isEffect = false;
                // With _costValue 20 and five balls, MP 47 gives 2 full balls, ball 2 at 7/20 =
                // 0.35 and balls 3 and 4 at 0; MP 40 gives 2 full and ball 2 at 0; MP 200 gives
                // 10, clamped to 5 full.
                int powerCnt = System.Convert.ToInt32(value) / _costValue;
                powerCnt = powerCnt > _powerCount ? _powerCount : powerCnt;

                for (int i = 0; i < _powerBalls.Count; i++)
                {
                    if (i < powerCnt)
                    {
                        _powerBalls[i].ShowFull();
                    }
                    else
                    {
                        if (isEffect)
                        {
                            _powerBalls[i].ShowEmpty(0);
                        }
                        else
                        {
                            // Uses the stored MP, which equals value; the integer remainder
                            // divided as floats gives the share of the next ball.
                            float temp = (float)(_lastMPVal % _costValue) / (float)_costValue;
                            _powerBalls[i].ShowEmpty(temp);
                            isEffect = true;
                        }
                    }
                }
            }
            #endregion
        }
        #endregion

        #region POWER
        [SerializeField]
        private PowerElement _powerElement = null;

        void OnPowerItemDuplicatorComplete(GameObject[] gos)
        {
            if (_powerElement == null)
            {
                return;
            }
            _powerElement.InitPowerBall(gos);
        }

        /// <summary>
        /// Runs every frame from OnUpdate and redraws only when the player's MP differs from the
        /// last value drawn.
        /// </summary>
        void RefreshPowerBallShow()
        {
            if (_powerElement == null)
            {
                return;
            }
            LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            if (player == null)
            {
                return;
            }
            if (_powerElement._lastMPVal == player.PlayerDataComponent.MpVal)
            {
                return;
            }
            _powerElement.ChangePowerBall(player.PlayerDataComponent.MpVal);
        }
        #endregion

        #region ANGER

        /// <summary>
        /// Anger button group: ChangeAngerButtonActive shows or hides the parent node, while
        /// ShowFullEffect and HideFullEffect move the button's visibility and _canClick together.
        /// </summary>
        [System.Serializable]
        [HideInInspector]
        private sealed class AngerElement
        {
            #region VARIABLES

            public GameObject _parentNode = null;

            public GameObject _angerButton = null;

            public UISlider _angerSlider = null;

            public UILabel _angerLabel = null;

            /// <summary>
            /// Starts false, so clicks are ignored until ShowFullEffect runs.
            /// </summary>
            private bool _canClick = false;
            #endregion

            #region FUNCTION

            public void ShowFullEffect()
            {
                if (!_angerButton.activeSelf)
                {
                    _angerButton.SetActive(true);
                }
                _canClick = true;
            }

            public void HideFullEffect()
            {
                if (_angerButton.activeSelf)
                {
                    _angerButton.SetActive(false);
                }
                _canClick = false;
            }

            public bool CanClick()
            {
                return _canClick;
            }
            #endregion
        }
        #endregion

        #region ANGER

        [SerializeField]
        private AngerElement _angerElement = null;

        /// <summary>
        /// Raises the two-finger skill event only while the full effect is showing.
        /// </summary>
        void OnAngerButtonClick(UIEventDispatcher sender)
        {
            if (_angerElement == null)
            {
                return;
            }
            if (!_angerElement.CanClick())
            {
                return;
            }
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.UI_PLAY_TWO_FINGER_SKILL);
        }

        public GameObject GetAngerButton()
        {
            if (_angerElement == null)
            {
                return null;
            }
            return _angerElement._angerButton.gameObject;
        }

        /// <summary>
        /// Runs every frame from OnUpdate and shows the parent node only while the player's
        /// CreatureProps_Juqin skill op is enabled.
        /// </summary>
        public void ChangeAngerButtonActive()
        {
            if (_angerElement != null && _angerElement._parentNode != null)
            {
                if (DataProvider.SceneObjProvider.GetRealLocalPlayer().SkillOpIsEnable(SkillOpTypes.CreatureProps_Juqin))
                {
                    if (!_angerElement._parentNode.activeSelf)
                    {
                        _angerElement._parentNode.SetActive(true);
                    }
                }
                else
                {
                    if (_angerElement._parentNode.activeSelf)
                    {
                        _angerElement._parentNode.SetActive(false);
                    }
                }
            }
        }
        #endregion
        public long activityMoney = 0;
        [SerializeField]
        private UILabel moneyJBP;
        [SerializeField]
        private UILabel timeJBP;
        [SerializeField]
        private GameObject moneyShow;
        [SerializeField]
        private GameObject flyMoney;
        /// <summary>
        /// Target money total; AddMoney raises it and the display counts up toward it.
        /// </summary>
        public long m_Money = 0;
        /// <summary>
        /// Value currently displayed, eased toward m_Money in ProcessJBPActivityClock.
        /// </summary>
        public float m_CurrentMoney = 0f;
        /// <summary>
        /// True while the activity clock counts down.
        /// </summary>
        private bool isActivityClockStart = false;
        /// <summary>
        /// Seconds accumulated since the last whole-second tick.
        /// </summary>
        private float tempTime = 0f;
        /// <summary>
        /// Whole seconds left on the activity clock.
        /// </summary>
        private long timeLeft = 0;
        protected override bool OnPrepared()
        {
            UIPanel panel = GetComponentsInChildren<UIPanel>(true)[0];
            if (panel == null)
            {
                DebugHelper.LogError("Can not found out UIPanel component.");
            }

            // The pop word pool, head tips and combo number are set up here before the first
            // OnUpdate uses them, and the countdown label starts hidden.
            PopWordInit();
            InitHeadTips();
            InitComboNumber();

            countDownElement.HideElement();

            return base.OnPrepared();
        }

        protected override void OnShutdown()
        {
            // The base shutdown runs first, then the pop word pool, head tips and combo are torn
            // down.
            base.OnShutdown();

            PopWordShutDown();
            ShutdownHeadTips();
            ResetComboNumber();
        }

        protected override void OnRefresh()
        {
            if (_missionTargetElement != null)
            {
                _missionTargetElement.HideMissiontarget();
            }

            OnAngerChange(0);
            if (_powerElement != null)
            {
                // _lastMPVal is zeroed before the redraw with 0, so the balls are drawn empty and
                // the next per-frame check compares against 0.
                _powerElement._lastMPVal = 0;
                _powerElement.ChangePowerBall(0);
            }

            base.OnRefresh();
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();

            // A zero time scale, as set by the pause dialog, freezes every update below, including
            // pop word motion, combo expiry and the activity clock.
            if (Time.timeScale == 0)
            {
                return;
            }

            UpdateHeadTips();
            PopWordUpdate();
            UpdateComboNumber();
            ProcessJBPActivityClock();

            if (_fightHeadElement != null)
            {
                // HP changes seen during play tween over 1 second.
                _fightHeadElement.OnRefreshSliderData(1.0f);
            }

            RefreshPowerBallShow();
            ChangeAngerButtonActive();
        }

        /// <summary>
        /// override search function for searching specify object in this tips pool.
        /// </summary>
        protected override Transform DoSearch(string conditionType, object conditionValue)
        {
            // The AngerButton case only breaks, so every condition type ends in the base search.
            switch (conditionType)
            {
                case "AngerButton": { break; }
            }
            return base.DoSearch(conditionType, conditionValue);
        }

        /// <summary>
        /// Projects a world point through the scene camera to screen pixels, then into the UI
        /// camera's world space with z set to 0, giving the UI position over the world object.
        /// </summary>
        private Vector3 WorldToScreenPosition(Vector3 worldPos)
        {
            Vector3 screenPos = AppInstance.sceneCamera.WorldToScreenPoint(worldPos);
            return UICamera.currentCamera.ScreenToWorldPoint(new Vector3(screenPos.x, screenPos.y, 0f));
        }

        //活动金币相关
        public void AddMoney(long count)
        {
            // Only the target changes; the display catches up in ProcessJBPActivityClock.
            m_Money += count;
        }

        /// <summary>
        /// Sets both the target and the displayed value to 0 so no count-up follows.
        /// </summary>
        public void ResetMoney()
        {
            m_Money = 0;
            m_CurrentMoney = 0f;
            MMM.text = "0";
        }

        /// <summary>
        /// Called from OnUpdate. The clock ticks once per accumulated second and on reaching 0
        /// hides its label and raises LEAVE_ROOM; the money display then eases toward its target.
        /// </summary>
        private void ProcessJBPActivityClock()
        {
            if (isActivityClockStart)
            {
                tempTime += Time.deltaTime;
                if (tempTime >= 1f)
                {
                    timeLeft -= 1;
                    VALTIME.text = timeLeft.ToString();
                    if (timeLeft <= 0)
                    {
                        isActivityClockStart = false;
                        timeLeft = 0;
                        VALTIME.text = timeLeft.ToString();
                        VALTIME.gameObject.SetActive(false);
                        UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.LEAVE_ROOM);
                    }
                    // Reset to 0 rather than reduced by 1, so 1.02 s accumulated gives one tick
                    // and the 0.02 is dropped.
                    tempTime = 0f;
                }
            }

            if (m_CurrentMoney < m_Money)
            {
                // Each frame closes a deltaTime share of the remaining gap: with target 1000,
                // shown 0 and deltaTime 0.02 the step is 20, then 0.02 * 980 = 19.6, so the count
                // slows near the target. Min keeps it from passing the target.
                float d = Time.deltaTime * (m_Money - m_CurrentMoney);
                m_CurrentMoney = Mathf.Min(m_CurrentMoney + Mathf.Abs(d), m_Money);
                // Ceiling lets the label reach the exact target once the gap drops below one;
                // 999.3 shows as 1000.
                long currentMoney = (int)Mathf.Ceil(m_CurrentMoney);
                MMM.text = currentMoney.ToString();
            }
        }

        /// <summary>
        /// Stops and hides the clock and zeroes the shown money but leaves m_Money, so the display
        /// counts back up to it.
        /// </summary>
        public void ResetClock()
        {
            isActivityClockStart = false;
            timeLeft = 0;
            VALTIME.text = timeLeft.ToString();
            VALTIME.gameObject.SetActive(false);
            m_CurrentMoney = 0f;
        }

        /// <summary>
        /// The label shows the full time at once; the first decrement comes after one accumulated
        /// second.
        /// </summary>
        public void StartActivityClock(long time)
        {
            timeLeft = time;
            isActivityClockStart = true;
            VALTIME.gameObject.SetActive(true);
            VALTIME.text = timeLeft.ToString();
            tempTime = 0f;
        }

        public UILabel MMM { get { return moneyJBP; } }
        public UILabel VALTIME { get { return timeJBP; } }
        public GameObject MONEYSHOW { get { return moneyShow; } }
        public GameObject FLYMONEY { get { return flyMoney; } }

        /// <summary>
        /// show count down elem.
        /// </summary>
        /// <param name="time"></param>
        public void StartCountDown(float time)
        {
            // Any running countdown is stopped before the new one registers.
            countDownElement.ShowElement(time);
        }

        public void StopCountDown()
        {
            countDownElement.StopCountDown();
        }

        /// <summary>
        /// show skill warring.
        /// </summary>
        public void ShowTrailSkillWarring()
        {
            skillWarringElement.ShowElement();
        }
        #region COUNTDOWN

        /// <summary>
        /// Countdown label driven by a CountDownManager timer: RefreshTimeLabel gets the remaining
        /// time, writes it as mm:ss, uses the warning color in the last minute, and at 0 raises an
        /// exit event chosen by scene type with the same mapping as the pause dialog's OK.
        /// </summary>
        [System.Serializable]
        [HideInInspector]
        private sealed class CountDownElement
        {
            #region VARIABLES
            [SerializeField]
            private GameObject nodeGo = null;

            [SerializeField]
            private UILabel label = null;

            [SerializeField]
            private Color defColor = Color.white;

            [SerializeField]
            private Color warringColor = Color.red;

            /// <summary>
            /// Id from CountDownManager.Region; 0 means no timer is registered.
            /// </summary>
            private long countDownID = 0;

            /// <summary>
            /// Guards StopCountDown so a stop without a running countdown does nothing.
            /// </summary>
            private bool isStart = false;

            #endregion

            #region FUNCTION

            public void ShowElement(float time)
            {
                StopCountDown();
                isStart = true;
                // Calls RefreshTimeLabel on a 1 second step. A timer still registered by an
                // earlier ShowElement is removed first, so only one timer runs.
                countDownID = CountDownManager.Instance.Region(time, 1f, new Param1Handler<float>(RefreshTimeLabel));
                if (!nodeGo.activeSelf)
                {
                    nodeGo.SetActive(true);
                }
            }

            /// <summary>
            /// Only hides the node; the timer keeps running until StopCountDown.
            /// </summary>
            public void HideElement()
            {
                if (nodeGo == null)
                {
                    return;
                }
                if (nodeGo.activeSelf)
                {
                    nodeGo.SetActive(false);
                }
            }

            public void PassTime()
            {
                CountDownManager.Instance.PassTime(countDownID);
            }

            public void ResumeTime()
            {
                CountDownManager.Instance.ResumeTime(countDownID);
            }

            public void StopCountDown()
            {
                if (!isStart)
                {
                    return;
                }
                isStart = false;
                if (countDownID == 0)
                {
                    return;
                }
                CountDownManager.Instance.UnRegion(countDownID);
                countDownID = 0;
            }

            private void RefreshTimeLabel(float lastTime)
            {
                if (label == null)
                {
                    return;
                }

                label.text = string.Empty;

                // At or below 0 the label shows 00:00 in the warning color and one exit event is
                // raised per call.
                if (lastTime <= 0)
                {
                    label.color = warringColor;

                    label.text = "00:00";

                    if (UserInterface.Data.DataProvider.SceneObjProvider.GetRealLocalPlayer().CurrScene.GetSceneType() == SceneType.GT_TreatmentMap)
                    {
                        UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.ABANDOM_TREATMENT);
                    }
                    else if (UserInterface.Data.DataProvider.SceneObjProvider.GetRealLocalPlayer().CurrScene.GetSceneType() == SceneType.GT_AvgUnknownLandscapeMap)
                    {
                        UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.EXITACTIVIYSCENE);
                    }
                    else if (UserInterface.Data.DataProvider.SceneObjProvider.GetRealLocalPlayer().CurrScene.GetSceneType() == SceneType.GT_BossTrainMap_Scene)
                    {
                        UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.CHECK_MISSION_COMPLETE);
                    }
                    else
                    {
                        UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.LEAVE_ROOM);
                    }

                    return;
                }
                else
                {
                    // Hours are dropped: 75.4 gives 1 and 15, shown as 01:15; 3725 gives 62 % 60 =
                    // 2 minutes and 5 seconds, shown as 02:05.
                    int min = (int)((int)(lastTime / 60) % 60);
                    int sec = (int)((int)(lastTime) % 60);

                    // sec is always below 60 after the modulo, so the warning color applies
                    // whenever min is 0, e.g. 45 shows 00:45 in warringColor.
                    if (min == 0 && sec <= 59)
                    {
                        label.color = warringColor;
                    }
                    else
                    {
                        label.color = defColor;
                    }

                    label.text = string.Empty;

                    if (min < 10)
                    {
                        label.text += "0";
                    }
                    label.text += min.ToString() + ":";

                    if (sec < 10)
                    {
                        label.text += "0";
                    }
                    label.text += sec.ToString();
                }
            }

            #endregion
        }

        [SerializeField]
        private CountDownElement countDownElement = null;
        #endregion

        #region SKILL WARING
        /// <summary>
        /// Warning effect shown for showTime seconds: ShowElement registers a CountDownManager
        /// timer, and OnCountDown hides the node and unregisters once the remaining time reaches 0.
        /// </summary>
        [System.Serializable]
        [HideInInspector]
        private sealed class SkillWarringElement
        {
            #region VARIABLES

            public GameObject effectNode = null;

            public float showTime = 2;

            /// <summary>
            /// Timer id, 0 when none is registered.
            /// </summary>
            private long cdID = 0;
            #endregion

            #region FUNCTION

            public void ShowElement()
            {
                if (effectNode == null)
                {
                    return;
                }

                // showTime serves as both length and step; OnCountDown ignores any call that still
                // has time left.
                cdID = CountDownManager.Instance.Region(showTime, showTime, new Param1Handler<float>(OnCountDown));

                if (!effectNode.activeSelf)
                {
                    effectNode.SetActive(true);
                }
            }

            public void HideElement()
            {
                if (effectNode == null)
                {
                    return;
                }
                if (effectNode.activeSelf)
                {
                    effectNode.SetActive(false);
                }
                if (cdID == 0)
                {
                    return;
                }
                CountDownManager.Instance.UnRegion(cdID);
                cdID = 0;
            }

            private void OnCountDown(float t)
            {
                if (t > 0)
                {
                    return;
                }
                HideElement();
            }
            #endregion
        }

        [SerializeField]
        private SkillWarringElement skillWarringElement = null;

        #endregion
    }
}
