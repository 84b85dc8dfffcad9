// Stand-in for NGUI's UITweener: runs a 0..1 factor over its duration (after its delay) in Update, samples it through the easing method, and fires onFinished at the end.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method
    {
        Linear,
        EaseIn,
        EaseOut,
        EaseInOut,
        BounceIn,
        BounceOut,
    }

    public enum Style
    {
        Once,
        Loop,
        PingPong,
    }

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public bool ignoreTimeScale = true;
    public float delay = 0f;
    public float duration = 1f;
    public int tweenGroup = 0;
    public List<EventDelegate> onFinished = new List<EventDelegate>();
    public GameObject eventReceiver;
    public string callWhenFinished;

    bool mStarted = false;
    float mDelayLeft = 0f;
    bool mForward = true;
    float mFactor = 0f;

    // The direction the next ResetToBeginning and Update use, set without starting the tween.
    internal bool playsForward
    {
        set { mForward = value; }
    }

    public AnimationOrTween.Direction direction
    {
        get { return mForward ? AnimationOrTween.Direction.Forward : AnimationOrTween.Direction.Reverse; }
    }

    void Update()
    {
        float delta = ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime;
        if (!mStarted)
        {
            mStarted = true;
            mDelayLeft = delay;
        }
        if (mDelayLeft > 0f)
        {
            mDelayLeft -= delta;
            if (mDelayLeft > 0f)
                return;
            delta = -mDelayLeft;
        }
        Advance(delta);
    }

    void Advance(float delta)
    {
        float rate = duration > 0f ? 1f / duration : 1000f;
        mFactor += (mForward ? rate : -rate) * delta;

        if (style == Style.Loop)
        {
            if (mFactor > 1f)
                mFactor -= Mathf.Floor(mFactor);
            else if (mFactor < 0f)
                mFactor += Mathf.Ceil(-mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f)
            {
                mFactor = 1f - (mFactor - Mathf.Floor(mFactor));
                mForward = false;
            }
            else if (mFactor < 0f)
            {
                mFactor = -mFactor;
                mFactor -= Mathf.Floor(mFactor);
                mForward = true;
            }
        }

        if (style == Style.Once && (duration <= 0f || mFactor > 1f || mFactor < 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Finish();
        }
        else
        {
            Sample(mFactor, false);
        }
    }

    // Samples the end value, stops, then tells onFinished and the legacy receiver.
    void Finish()
    {
        Sample(mFactor, true);
        enabled = false;
        EventDelegate.Execute(onFinished);
        if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
            eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Applies the factor (0 = from, 1 = to) through the easing method.
    /// </summary>
    public void Sample(float factor, bool isFinished)
    {
        float val = Mathf.Clamp01(factor);
        switch (method)
        {
            case Method.EaseIn:
                val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val));
                break;
            case Method.EaseOut:
                val = Mathf.Sin(0.5f * Mathf.PI * val);
                break;
            case Method.EaseInOut:
                val = val - Mathf.Sin(val * 2f * Mathf.PI) / (2f * Mathf.PI);
                break;
            case Method.BounceIn:
                val = Bounce(val);
                break;
            case Method.BounceOut:
                val = 1f - Bounce(1f - val);
                break;
        }
        OnUpdate(val, isFinished);
    }

    // A ball dropped from 1 that bounces three times, each bounce lower, as val runs 0..1.
    static float Bounce(float val)
    {
        if (val < 0.363636f)
            return 7.5685f * val * val;
        if (val < 0.727272f)
            return 7.5625f * (val -= 0.545454f) * val + 0.75f;
        if (val < 0.909090f)
            return 7.5625f * (val -= 0.818181f) * val + 0.9375f;
        return 7.5625f * (val -= 0.954545f) * val + 0.984375f;
    }

    /// <summary>
    /// Plays toward the end (forward) or toward the start; a zero duration gets there at once.
    /// </summary>
    public void Play(bool forward)
    {
        mForward = forward;
        enabled = true;
        if (duration <= 0f)
        {
            mFactor = forward ? 1f : 0f;
            Finish();
        }
    }

    public void PlayForward()
    {
        Play(true);
    }

    /// <summary>
    /// Turns the tween round and puts it at its new end at once (a tab's tweens follow its checked state this way).
    /// </summary>
    public void ImmedToggle()
    {
        mForward = !mForward;
        mFactor = mForward ? 1f : 0f;
        Sample(mFactor, true);
        enabled = false;
    }

    /// <summary>
    /// Back to the start of the current direction, with the delay counted again.
    /// </summary>
    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mForward ? 0f : 1f;
        Sample(mFactor, false);
    }

    protected abstract void OnUpdate(float factor, bool isFinished);

    /// <summary>
    /// The object's tween of the type (added if missing), restarted forward over the duration.
    /// </summary>
    public static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null)
            comp = go.AddComponent<T>();
        comp.mStarted = false;
        comp.mForward = true;
        comp.mFactor = 0f;
        comp.duration = duration;
        comp.style = Style.Once;
        comp.enabled = true;
        return comp;
    }

    // For Begin overloads: with no duration the tween lands on its end value now.
    protected void FinishIfInstant()
    {
        if (duration <= 0f)
        {
            mFactor = 1f;
            Finish();
        }
    }
}
