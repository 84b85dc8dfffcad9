/*
 * Counts the MonoBehaviours and Transforms on this object and all its children, inactive ones
 * included, and stores the totals in serialized fields. The count runs when "Execute" is picked
 * from the component's context menu.
 */
using UnityEngine;

namespace UserInterface.Controls {

    [AddComponentMenu("SylaNo/UIControls/UIObjectCount")]
    public class UIObjectCount : MonoBehaviour {

        [SerializeField]
        public int monoCount = 0;
        [SerializeField]
        public int transformCount = 0;

        [ContextMenu("Execute")]
        public void Count() {
            MonoBehaviour[] components = this.GetComponentsInChildren<MonoBehaviour>(true);
            this.monoCount = components.Length;
            Transform[] trans = this.GetComponentsInChildren<Transform>(true);
            this.transformCount = trans.Length;
        }

    }

}
