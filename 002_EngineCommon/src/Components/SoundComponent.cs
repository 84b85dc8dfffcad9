/*
 * Adds no behaviour of its own: Start only defers to the base class and the per-frame Update is
 * empty.
 */
using CoreSystem;
using UnityEngine;

namespace EngineCommon.Components
{
    [AddComponentMenu("SylaNo/Components/SoundComponent")]
    public sealed class SoundComponent : ComponentBase
    {
        // Use this for initialization
        protected override void Start () {
            base.Start();
        }

        void Update()
        {
        }
    }
}
