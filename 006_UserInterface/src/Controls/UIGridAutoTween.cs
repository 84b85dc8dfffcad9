/*
 * Each time the sibling UIGrid fires onReposition, the position, rotation and scale tweens on
 * every direct child of the grid get new endpoints, so each child animates between the origin
 * object's local transform and its own. Awake subscribes the handler on the same UIGrid component
 * and OnDestroy unsubscribes it. Only the endpoints are set here; nothing in this component starts
 * the tweens.
 */
using UnityEngine;

namespace UserInterface.Controls
{
    /// <summary>
    /// grid物体动态创建时自动TWEEN每个子物体
    /// </summary>
    [RequireComponent(typeof(UIGrid))]
    [ExecuteInEditMode]
    [AddComponentMenu("SylaNo/UIControls/UIGridAutoTween")]
    public class UIGridAutoTween : MonoBehaviour
    {
        public GameObject origin = null;
        /// <summary>
        /// When false, each tween runs from origin to the child's current local value; when true,
        /// it runs from the child's value back to origin.
        /// </summary>
        public bool reverse = false;
        
        private void Awake()
        {
            UIGrid grid = GetComponent<UIGrid>();
            if (grid != null)
                grid.onReposition += OnGridReposition;
        }
        
        private void OnDestroy()
        {
            UIGrid grid = GetComponent<UIGrid>();
            if (grid != null)
                grid.onReposition -= OnGridReposition;
        }
        
        /// <summary>
        /// Does nothing while origin is unassigned. Only direct children are visited, and each
        /// child's local transform at call time becomes its tweens' child-side endpoint.
        /// </summary>
        private void OnGridReposition()
        {
            if (origin == null) return;
            
            for (int i = 0; i < transform.childCount; i++)
            {
                Transform child = transform.GetChild(i);
                // A child may carry several tweens of one kind, and all of them get the same
                // endpoints; a child with none is passed over.
                TweenPosition[] positions = child.GetComponents<TweenPosition>();
                TweenRotation[] rotations = child.GetComponents<TweenRotation>();
                TweenScale[] scales = child.GetComponents<TweenScale>();
                
                if (reverse)
                {
                    foreach (TweenPosition tp in positions)
                    {
                        tp.to = origin.transform.localPosition;
                        tp.from = tp.transform.localPosition;
                    }
                    foreach (TweenRotation tr in rotations)
                    {
                        tr.to = origin.transform.localEulerAngles;
                        tr.from = tr.transform.localEulerAngles;
                    }
                    foreach (TweenScale ts in scales)
                    {
                        ts.to = origin.transform.localScale;
                        ts.from = ts.transform.localScale;
                    }
                }
                else
                {
                    foreach (TweenPosition tp in positions)
                    {
                        tp.from = origin.transform.localPosition;
                        tp.to = tp.transform.localPosition;
                    }
                    foreach (TweenRotation tr in rotations)
                    {
                        tr.from = origin.transform.localEulerAngles;
                        tr.to = tr.transform.localEulerAngles;
                    }
                    foreach (TweenScale ts in scales)
                    {
                        ts.from = origin.transform.localScale;
                        ts.to = ts.transform.localScale;
                    }
                }
            }
        }
    }
}
