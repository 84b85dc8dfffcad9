/*
 * Keeps one-shot timers by rising ID: AddTimer stores the current tick plus the delay as the due
 * tick, Execute fires and removes each timer whose tick has come, in ID order, and SetTimerOp or
 * DeleteTimer change or drop a timer still waiting.
 */
using System.Collections.Generic;
using CoreSystem.Basis;

namespace GameCommon.Timer
{
    /// <summary>
    /// One-shot timers in milliseconds of the wall clock, fired from Execute, which the world
    /// calls once a frame.
    /// </summary>
    public class TimerManager
    {
        class TimerItem
        {
            public ulong dueTick;
            public Param1Handler<object[]> handler;
            public object[] parameters;
        }

        static TimerManager instance = new TimerManager();
        public static TimerManager Instance
        {
            get { return instance; }
        }

        ulong nextID = 0;
        Dictionary<ulong, TimerItem> timers = new Dictionary<ulong, TimerItem>();

        public ulong GetTick()
        {
            return (ulong)Ticker.GetTick();
        }

        /// <summary>
        /// Returns the timer's ID, never 0.
        /// </summary>
        public ulong AddTimer(double milliseconds, Param1Handler<object[]> handler, params object[] parameters)
        {
            ulong id = ++nextID;
            // A negative delay counts as 0, and the ulong cast cuts off any fraction: 250.9 ms
            // asked at tick 1000 gives dueTick 1250.
            timers[id] = new TimerItem { dueTick = GetTick() + (ulong)System.Math.Max(0, milliseconds), handler = handler, parameters = parameters };
            return id;
        }

        /// <summary>
        /// An unknown or already fired ID is ignored, and the due tick is never changed here.
        /// </summary>
        public void SetTimerOp(ulong timerID, Param1Handler<object[]> handler, params object[] parameters)
        {
            TimerItem item;
            if (timers.TryGetValue(timerID, out item))
            {
                item.handler = handler;
                item.parameters = parameters;
            }
        }

        public void DeleteTimer(ulong timerID)
        {
            timers.Remove(timerID);
        }

        public void Execute()
        {
            ulong now = GetTick();
            List<ulong> due = null;
            foreach (var kv in timers)
            {
                if (kv.Value.dueTick <= now)
                {
                    if (due == null) due = new List<ulong>();
                    due.Add(kv.Key);
                }
            }
            if (due == null) return;
            // Due IDs are gathered first because the dictionary can't change while it is
            // enumerated, then sorted so timers fire in the order they were added.
            due.Sort();
            foreach (ulong id in due)
            {
                TimerItem item;
                // An earlier handler in this pass may have deleted this timer, so it is looked up
                // again.
                if (!timers.TryGetValue(id, out item)) continue;
                // The timer is removed before its handler runs; a timer the handler adds, even
                // with 0 ms, waits for the next Execute.
                timers.Remove(id);
                if (item.handler != null) item.handler(item.parameters);
            }
        }
    }
}
