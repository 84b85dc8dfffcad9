/*
 * Subscribes to an AnimationBase's transition events and turns each transition into queued fade
 * events: a fade-out for the source state, unless its id is 0, and a fade-in for the destination.
 * At the start of a transition it also records the entered state along with a snapshot of the
 * collected parameters. Stage events come in through PushStageEvent, and loop events come from
 * CountLoops. Nothing is raised at the moment of arrival; every event sits in m_Pending until
 * Update filters it by the layer's mask and calls the matching handler. Initialize must come
 * before any transition is seen, and Shutdown detaches from the animation and drops whatever is
 * still queued.
 */
using System.Collections.Generic;
using UnityEngine;
using CoreSystem.Basis;

namespace EngineCommon.Animatronics
{
    /// <summary>
    /// Turns the transitions of an AnimationBase into fade events, counts the loops of looping
    /// states and queues stage events from animation clips. A state's events carry the collected
    /// parameter values with which the state was entered (its fade-in), and Update hands them out
    /// to the layers whose mask lets them through: Basis for fades and loops, Custom for stages.
    /// </summary>
    public class EventDispatcher
    {
        public event Param1Handler<DispatcherEventArgs> FadeinBeginEvent;
        public event Param1Handler<DispatcherEventArgs> FadeinEndEvent;
        public event Param1Handler<DispatcherEventArgs> FadeoutBeginEvent;
        public event Param1Handler<DispatcherEventArgs> FadeoutEndEvent;
        public event Param1Handler<DispatcherEventArgs> LoopEvent;
        /// <summary>
        /// The name is kept as it stands. It receives Stage events, but only on layers whose mask
        /// includes Custom.
        /// </summary>
        public event Param1Handler<DispatcherEventArgs> StatgEvent;

        private struct PendingEvent
        {
            public EventMethodType method;
            public DispatcherEventArgs args;
        }

        private AnimationBase m_Animation = null;
        /// <summary>
        /// A layer with no entry here counts as None, which drops all of its events, so masks must
        /// be set before Update.
        /// </summary>
        private Map<int, EventFilterMask> m_LayerMasks = new Map<int, EventFilterMask>();
        /// <summary>
        /// The parameter ids and types that Collect reads from the animation for every snapshot;
        /// registering the same id again replaces its type.
        /// </summary>
        private Map<int, ParamType> m_CollectParams = new Map<int, ParamType>();
        private List<PendingEvent> m_Pending = new List<PendingEvent>();
        /// <summary>
        /// The state last seen on each layer; a change in this value restarts that layer's loop
        /// timer.
        /// </summary>
        private Map<int, int> m_LoopStates = new Map<int, int>();
        /// <summary>
        /// The time accumulated on each layer since its state was entered or since its last loop
        /// event.
        /// </summary>
        private Map<int, float> m_LoopTimes = new Map<int, float>();
        // Per layer: the state last entered and the parameters it was entered with.
        private Map<int, KeyValuePair<int, Map<int, ParamValue>>> m_Entered = new Map<int, KeyValuePair<int, Map<int, ParamValue>>>();

        public void Initialize(AnimationBase animation)
        {
            // Only transitions that happen after this subscription reach OnBeginTransition and
            // OnEndTransition.
            m_Animation = animation;
            m_Animation.BeginTransitionEvent += OnBeginTransition;
            m_Animation.EndTransitionEvent += OnEndTransition;
        }

        public void Shutdown()
        {
            if (m_Animation != null)
            {
                m_Animation.BeginTransitionEvent -= OnBeginTransition;
                m_Animation.EndTransitionEvent -= OnEndTransition;
                m_Animation = null;
            }
            // Pending events are dropped, so none fires after shutdown. The masks, collect
            // parameters, loop maps and entered states are all kept.
            m_Pending.Clear();
        }

        public void SetLayerEventType(int layer, EventFilterMask mask)
        {
            m_LayerMasks[layer] = mask;
        }

        public void AddCollectParam(int id, ParamType type)
        {
            m_CollectParams[id] = type;
        }

        public void PushStageEvent(AnimationEvent evt)
        {
            // Stage events that arrive before initialization or after Shutdown are ignored.
            if (m_Animation == null || !m_Animation.IsInit())
                return;

            // An event that has no animationState counts as layer 0. A layer at or above the layer
            // count is dropped.
            int layer = evt.animationState != null ? evt.animationState.layer : 0;
            if (layer >= m_Animation.GetLayerCount())
                return;

            // The clip plays in the state the layer entered last.
            AnimationStateInfo info = m_Animation.GetCurrentStateInfo(layer);
            KeyValuePair<int, Map<int, ParamValue>> entered;
            // When no transition has been seen yet on the layer, this falls back to the state in
            // the current state info.
            int stateId = m_Entered.TryGetValue(layer, out entered) ? entered.Key : info.stateId;
            // Only the event's intParameter is carried, wrapped as an Int ParamValue.
            ParamValue value = new ParamValue();
            value.type = ParamType.Int;
            value.intValue = evt.intParameter;
            // The length always comes from the current state info, even when stateId was taken
            // from m_Entered.
            Push(EventMethodType.Stage, new DispatcherEventArgs(stateId, layer, evt.time, info.length, value, Entered(layer, stateId)));
        }

        public void Update()
        {
            // Loops are counted before dispatching, so loop events raised in this frame are
            // delivered in this same Update.
            if (m_Animation != null && m_Animation.IsInit())
                CountLoops();

            // Handlers may push new events; those wait for the next Update.
            PendingEvent[] pending = m_Pending.ToArray();
            m_Pending.Clear();
            for (int i = 0; i < pending.Length; ++i)
            {
                EventFilterMask mask;
                // Each event is filtered by the mask of its own layer as it stood at dispatch
                // time.
                if (!m_LayerMasks.TryGetValue(pending[i].args.layer, out mask))
                    mask = EventFilterMask.None;
                // Stage events need the Custom bit and every other kind needs the Basis bit. For
                // example, a layer masked with Basis only gets its fades and loops, while its
                // stage events are dropped.
                EventFilterMask need = pending[i].method == EventMethodType.Stage ? EventFilterMask.Custom : EventFilterMask.Basis;
                if ((mask & need) == 0)
                    continue;

                Param1Handler<DispatcherEventArgs> handler = null;
                switch (pending[i].method)
                {
                    case EventMethodType.FadeinBegin: handler = FadeinBeginEvent; break;
                    case EventMethodType.FadeinEnd: handler = FadeinEndEvent; break;
                    case EventMethodType.FadeoutBegin: handler = FadeoutBeginEvent; break;
                    case EventMethodType.FadeoutEnd: handler = FadeoutEndEvent; break;
                    case EventMethodType.Loop: handler = LoopEvent; break;
                    case EventMethodType.Stage: handler = StatgEvent; break;
                }
                // An event that passes the mask but has no subscriber is discarded, not kept for
                // later.
                if (handler != null)
                    handler(pending[i].args);
            }
        }

        private void OnBeginTransition(AnimEventArgs args)
        {
            OnTransition(args, EventMethodType.FadeoutBegin, EventMethodType.FadeinBegin);
        }

        private void OnEndTransition(AnimEventArgs args)
        {
            OnTransition(args, EventMethodType.FadeoutEnd, EventMethodType.FadeinEnd);
        }

        private void OnTransition(AnimEventArgs args, EventMethodType fadeout, EventMethodType fadein)
        {
            // The entry transition has no source state, so it only fades in.
            if (args.srcStateId != 0)
                Push(fadeout, new DispatcherEventArgs(args.srcStateId, args.layer, 0f, StateLength(args.layer, args.srcStateId), new ParamValue(), Entered(args.layer, args.srcStateId)));
            // This recording happens after the fade-out push, so the fade-out still carries the
            // source state's entry parameters. Only a begin transition records; the end transition
            // reuses the snapshot taken at its begin.
            if (fadein == EventMethodType.FadeinBegin)
                m_Entered[args.layer] = new KeyValuePair<int, Map<int, ParamValue>>(args.dstStateId, Collect());
            // For a FadeinBegin, Entered returns the snapshot that was just recorded. For a
            // FadeinEnd, it returns the values from when the state was entered.
            Push(fadein, new DispatcherEventArgs(args.dstStateId, args.layer, 0f, StateLength(args.layer, args.dstStateId), new ParamValue(), Entered(args.layer, args.dstStateId)));
        }

        /// <summary>
        /// The parameters the layer's state was entered with, or the present ones for a state not
        /// entered through a transition seen here.
        /// </summary>
        private Map<int, ParamValue> Entered(int layer, int stateId)
        {
            KeyValuePair<int, Map<int, ParamValue>> entered;
            // The stored state id has to match the requested one; any other state on the layer
            // gets fresh values.
            if (m_Entered.TryGetValue(layer, out entered) && entered.Key == stateId)
                return entered.Value;
            // Each call builds a new map, so these fresh values are never shared between events.
            return Collect();
        }

        private float StateLength(int layer, int stateId)
        {
            // The next state is checked before the current one. If neither matches, the length is
            // 0.
            AnimationStateInfo info = m_Animation.GetNextStateInfo(layer);
            if (info.stateId == stateId)
                return info.length;
            info = m_Animation.GetCurrentStateInfo(layer);
            return info.stateId == stateId ? info.length : 0f;
        }

        /// <summary>
        /// Raises a loop event each time the current state of a layer, when it loops, runs past
        /// its length again.
        /// </summary>
        private void CountLoops()
        {
            for (int layer = 0; layer < m_Animation.GetLayerCount(); ++layer)
            {
                AnimationStateInfo info = m_Animation.GetCurrentStateInfo(layer);
                int lastState;
                // On the first sight of a state, or after a change of state, the timer is reset
                // with no event raised and no time added for that frame.
                if (!m_LoopStates.TryGetValue(layer, out lastState) || lastState != info.stateId)
                {
                    m_LoopStates[layer] = info.stateId;
                    m_LoopTimes[layer] = 0f;
                    continue;
                }
                // States that do not loop, or that have zero length, never raise loop events.
                if (!info.loop || info.length <= 0f)
                    continue;

                // Example: with a length of 1.0, an accumulated 0.95 and a deltaTime of 0.1, time
                // becomes 1.05. A loop is pushed and 0.05 is kept. At most one loop is raised per
                // frame, and any surplus carries over to later frames.
                float time = m_LoopTimes[layer] + Time.deltaTime;
                if (time >= info.length)
                {
                    time -= info.length;
                    // The third argument is the fraction into the new cycle, for example 0.05 /
                    // 1.0 = 0.05.
                    Push(EventMethodType.Loop, new DispatcherEventArgs(info.stateId, layer, time / info.length, info.length, new ParamValue(), Entered(layer, info.stateId)));
                }
                m_LoopTimes[layer] = time;
            }
        }

        private Map<int, ParamValue> Collect()
        {
            Map<int, ParamValue> collected = new Map<int, ParamValue>();
            // Before initialization, and after Shutdown clears m_Animation, the snapshot is empty.
            if (m_Animation == null || !m_Animation.IsInit())
                return collected;

            foreach (KeyValuePair<int, ParamType> pair in m_CollectParams)
            {
                ParamValue value = new ParamValue();
                value.type = pair.Value;
                switch (pair.Value)
                {
                    case ParamType.Int: value.intValue = m_Animation.GetInteger(pair.Key); break;
                    case ParamType.Float: value.floatValue = m_Animation.GetFloat(pair.Key); break;
                    case ParamType.Bool: value.boolValue = m_Animation.GetBool(pair.Key); break;
                }
                // Add cannot meet a duplicate here, because the keys come from a dictionary.
                collected.Add(pair.Key, value);
            }
            return collected;
        }

        private void Push(EventMethodType method, DispatcherEventArgs args)
        {
            PendingEvent pending = new PendingEvent();
            pending.method = method;
            pending.args = args;
            // This only queues the event; nothing is delivered until the next Update.
            m_Pending.Add(pending);
        }
    }
}
