/*
 * Holds a serialized array of Unity objects on a component.
 */
using UnityEngine;

namespace CoreSystem.Components
{
    [AddComponentMenu("SylaNo/Basis/ObjectsContainer")]
    public class ObjectsContainer : MonoBehaviour
    {
        public Object[] objects;
    }
}
