using System;
using System.Collections.Generic;

namespace EngineCommon.Animatronics
{
    /// <summary>
    /// One event of a state, kept in EventStateData.events.
    /// </summary>
    [Serializable]
    public class EventData
    {
    }

    /// <summary>
    /// The event lists of every state of a controller, kept by EventLibraryAsset.
    /// </summary>
    [Serializable]
    public class EventLibrary
    {
        public List<EventStateData> states = new List<EventStateData>();
    }
}
