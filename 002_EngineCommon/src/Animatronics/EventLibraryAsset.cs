/*
 * ScriptableObject asset that pairs an animator controller with an event library, which each new
 * instance creates up front.
 */
using UnityEngine;
using CoreSystem;
using CoreSystem.Basis;

namespace EngineCommon.Animatronics
{
    public class EventLibraryAsset : ScriptableObject
    {
        public RuntimeAnimatorController dataSource;
        public EventLibrary library = new EventLibrary();
    }
}
