// Stand-in for NGUI's UIPlayTween: plays the tweens of one group on a target (and its children) when clicked, activated or called, and fires onFinished when they have all ended.
using System.Collections.Generic;
using UnityEngine;
using AnimationOrTween;

public class UIPlayTween : MonoBehaviour
{
    public GameObject tweenTarget;
    public int tweenGroup = 0;
    public Trigger trigger = Trigger.OnClick;
    public Direction playDirection = Direction.Forward;
    public bool resetOnPlay = false;
    public bool resetIfDisabled = false;
    public EnableCondition ifDisabledOnPlay = EnableCondition.DoNothing;
    public DisableCondition disableWhenFinished = DisableCondition.DoNotDisable;
    public bool includeChildren = false;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    int mActive = 0;
    bool mForward = true;

    /// <summary>
    /// Only a click or activation starts a play in this stub, unlike NGUI's UIPlayTween, which can
    /// also be triggered by hover, press, double-click and select.
    /// </summary>
    void OnClick()
    {
        if (enabled && trigger == Trigger.OnClick)
            Play(true);
    }

    void OnActivate(bool isActive)
    {
        if (enabled && (trigger == Trigger.OnActivate || (trigger == Trigger.OnActivateTrue && isActive) || (trigger == Trigger.OnActivateFalse && !isActive)))
            Play(isActive);
    }

    /// <summary>
    /// Plays every tween of the group forward (or back, by playDirection); an inactive target
    /// is switched on first only when ifDisabledOnPlay says EnableThenPlay.
    /// </summary>
    public void Play(bool forward)
    {
        GameObject go = tweenTarget == null ? gameObject : tweenTarget;
        if (!NGUITools.GetActive(go))
        {
            if (ifDisabledOnPlay != EnableCondition.EnableThenPlay)
                return;
            go.SetActive(true);
        }

        UITweener[] tweens = includeChildren ? go.GetComponentsInChildren<UITweener>() : go.GetComponents<UITweener>();
        mForward = playDirection == Direction.Reverse ? !forward : forward;
        List<UITweener> group = new List<UITweener>();
        foreach (UITweener tw in tweens)
        {
            if (tw.tweenGroup == tweenGroup)
                group.Add(tw);
        }
        mActive = group.Count;
        foreach (UITweener tw in group)
        {
            bool dir = playDirection == Direction.Toggle ? tw.direction != Direction.Forward : mForward;
            if (playDirection == Direction.Toggle)
                mForward = dir;
            EventDelegate.Add(tw.onFinished, OnTweenFinished, true);
            if (resetOnPlay || (resetIfDisabled && !tw.enabled))
            {
                tw.playsForward = dir;
                tw.ResetToBeginning();
            }
            tw.Play(dir);
        }
    }

    void OnTweenFinished()
    {
        if (--mActive != 0)
            return;
        EventDelegate.Execute(onFinished);
        if ((disableWhenFinished == DisableCondition.DisableAfterForward && mForward) ||
            (disableWhenFinished == DisableCondition.DisableAfterReverse && !mForward))
        {
            GameObject go = tweenTarget == null ? gameObject : tweenTarget;
            go.SetActive(false);
        }
    }
}
