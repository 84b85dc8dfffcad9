/*
 * Records the world position and local scale of every transform under this object, inactive ones
 * included, at Start. Reset puts them back and rewinds the active tweeners, so a window's tween
 * animation can replay from its first layout. Nothing is recorded unless the object has both a
 * UIWindow and a UIPlayTween, and then Reset and Play do nothing. Transforms are matched by their
 * index in GetComponentsInChildren order, so adding or removing children after Start shifts which
 * value goes where.
 */
using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIControls/WindowAnimatorResetter")]
    public class WindowAnimatorResetter : MonoBehaviour
    {
        UnityEngine.Vector3[] initPosition = null;
        UnityEngine.Vector3[] initScale = null;
        void Start()
        {
            if (GetComponent<UIWindow>() == null || GetComponent<UIPlayTween>() == null)
                return;
            var items =GetComponentsInChildren<Transform>(true);
            initPosition = new Vector3[items.Length];
            initScale = new Vector3[items.Length];
            for (int i = 0; i < items.Length;++i )
            {
                // Index i here must line up with the same hierarchy order that Reset reads later.
                initPosition[i] = new Vector3(items[i].position.x, items[i].position.y, items[i].position.z);
                initScale[i] =new Vector3(items[i].localScale.x,items[i].localScale.y,items[i].localScale.z);
            }
        }
        /// <summary>
        /// Unity also calls a method named Reset in the editor when the component is added or
        /// reset; before Start has recorded anything, the arrays are null and it returns.
        /// </summary>
        public void Reset()
        {
            if (initPosition == null || initScale == null)
                return;
            var items = GetComponentsInChildren<Transform>(true);
            // Bounded by both lengths, so children added after Start keep their current placement.
            for (int i = 0; i < items.Length && i < initPosition.Length; ++i)
            {
                items[i].position = new Vector3(initPosition[i].x, initPosition[i].y, initPosition[i].z);
                items[i].localScale = new Vector3(initScale[i].x, initScale[i].y, initScale[i].z);
            }
            // Only tweeners on active objects are rewound.
            var tweens = GetComponentsInChildren<UITweener>(false);
            for (int i = 0; i < tweens.Length; ++i)
            {
                tweens[i].ResetToBeginning();
            }
        }
        public void Play()
        {
            if (initPosition == null || initScale == null)
                return;
            UIPlayTween a = GetComponent<UIPlayTween>();
            if (a != null)
            {
                // Plays the window's tween forward.
                a.Play(true);
            }
        }
    }
}
