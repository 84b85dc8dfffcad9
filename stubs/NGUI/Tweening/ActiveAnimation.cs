// Stand-in for NGUI's AnimationOrTween enums and ActiveAnimation: plays a legacy Animation forward or back on an activated object.
using UnityEngine;

namespace AnimationOrTween
{
    public enum Trigger
    {
        OnClick,
        OnHover,
        OnPress,
        OnHoverTrue,
        OnHoverFalse,
        OnPressTrue,
        OnPressFalse,
        OnActivate,
        OnActivateTrue,
        OnActivateFalse,
        OnDoubleClick,
        OnSelect,
        OnSelectTrue,
        OnSelectFalse,
    }

    public enum Direction
    {
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }

    public enum EnableCondition
    {
        DoNothing = 0,
        EnableThenPlay,
        IgnoreDisabledState,
    }

    public enum DisableCondition
    {
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }
}

public class ActiveAnimation : MonoBehaviour
{
    Animation mAnim;
    AnimationOrTween.Direction mLastDirection = AnimationOrTween.Direction.Toggle;

    /// <summary>
    /// Activates the animation's object and plays its clip in the given direction (toggle flips the last one).
    /// </summary>
    public static ActiveAnimation Play(Animation anim, AnimationOrTween.Direction playDirection)
    {
        if (anim == null)
            return null;
        if (!anim.gameObject.activeSelf)
            anim.gameObject.SetActive(true);
        ActiveAnimation aa = anim.GetComponent<ActiveAnimation>();
        if (aa == null)
            aa = anim.gameObject.AddComponent<ActiveAnimation>();
        aa.mAnim = anim;
        if (playDirection == AnimationOrTween.Direction.Toggle)
            playDirection = aa.mLastDirection == AnimationOrTween.Direction.Forward ? AnimationOrTween.Direction.Reverse : AnimationOrTween.Direction.Forward;
        aa.mLastDirection = playDirection;
        if (anim.clip != null)
            anim.Play(anim.clip.name);
        return aa;
    }
}
