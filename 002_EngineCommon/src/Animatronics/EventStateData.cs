/*
 * Serializable record that links a state id to its events; without an argument, the id stays 0 and
 * the list stays empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem;

namespace EngineCommon.Animatronics
{
    [Serializable]
    public class EventStateData
    {
        public int stateId = 0;
        public List<EventData> events = new List<EventData>();

        public EventStateData() { }

        public EventStateData(int state) { stateId = state; }
    }
}
