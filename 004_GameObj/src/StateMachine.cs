namespace GameObj
{
    /// <summary>
    /// One state of a StateMachine, for the object handed to each call.
    /// </summary>
    public class StateBase
    {
        protected byte id;
        internal float enterTime;

        public int ID
        {
            get { return id; }
        }

        /// <summary>
        /// Whether the object may move from this state to targetState.
        /// </summary>
        public virtual bool Transition(System.Object obj, StateBase targetState)
        {
            return !targetState.IsBlocked(obj);
        }

        /// <summary>
        /// A blocked state can not be entered by Enter.
        /// </summary>
        public virtual bool IsBlocked(System.Object obj)
        {
            return false;
        }

        public virtual void OnEnter(System.Object obj) { }

        public virtual void OnLeave(System.Object obj) { }

        /// <summary>
        /// Called when the state is entered again while it is the current one.
        /// </summary>
        public virtual void Renew(System.Object obj, StateBase newState) { }

        public virtual void Refresh(System.Object obj) { }

        public virtual void Update(System.Object obj) { }

        /// <summary>
        /// Seconds since the state was last entered.
        /// </summary>
        public float ExistTime()
        {
            return UnityEngine.Time.time - enterTime;
        }
    }

    /// <summary>
    /// Holds the current state of one object and moves it between states.
    /// </summary>
    public class StateMachine
    {
        StateBase currentState;

        public StateBase CurrentState
        {
            get { return currentState; }
        }

        /// <summary>
        /// Enters targetState when the current state allows it (any unblocked state when there is
        /// none yet); entering the current state's ID again renews it. Returns whether it entered.
        /// </summary>
        public bool Enter(System.Object obj, StateBase targetState)
        {
            if (targetState == null)
            {
                return false;
            }
            if (currentState == null)
            {
                if (targetState.IsBlocked(obj))
                {
                    return false;
                }
            }
            else
            {
                if (!currentState.Transition(obj, targetState))
                {
                    return false;
                }
                if (currentState.ID == targetState.ID)
                {
                    currentState.Renew(obj, targetState);
                    return true;
                }
            }
            ForceEnter(obj, targetState);
            return true;
        }

        /// <summary>
        /// Leaves the current state and enters targetState without asking either.
        /// </summary>
        public void ForceEnter(System.Object obj, StateBase targetState)
        {
            if (currentState != null)
            {
                currentState.OnLeave(obj);
            }
            currentState = targetState;
            if (currentState != null)
            {
                currentState.enterTime = UnityEngine.Time.time;
                currentState.OnEnter(obj);
            }
        }

        public void Refresh(System.Object obj)
        {
            if (currentState != null)
            {
                currentState.Refresh(obj);
            }
        }

        public void Update(System.Object obj)
        {
            if (currentState != null)
            {
                currentState.Update(obj);
            }
        }

        /// <summary>
        /// Leaves the current state when its object is destroyed.
        /// </summary>
        public void OnDestory(System.Object obj)
        {
            if (currentState != null)
            {
                currentState.OnLeave(obj);
                currentState = null;
            }
        }
    }
}
