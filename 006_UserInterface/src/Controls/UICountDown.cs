/*
 * Counts remaining time down in fixed steps, measured in real time, and reports each step through
 * a callback. CountDownManager keeps one shared table of countdowns keyed by id, pauses and
 * resumes them by id, and advances every registered one in Execute. Execute has to be called
 * repeatedly, for example once per frame, or no countdown ever moves. Finished countdowns stay in
 * the table until UnRegion removes them.
 */
using System;

using UnityEngine;

using CoreSystem.Basis;

namespace UserInterface.Controls {

    public sealed class CountDown {

        public long ID;
        public Param1Handler<float> OnRepeat = null;

        float repeatRate = 1;
        float fixedTime = 1;

        float startTime = 0f;
        bool isComplete = false;
        bool isPassed = false;

        public CountDown( float fixedTime, float repeatRate ) {
            byte[] ids = Guid.NewGuid().ToByteArray();
            // The id is the first eight bytes of a new Guid read as a long.
            this.ID = BitConverter.ToInt64( ids, 0 );
            this.fixedTime = fixedTime;
            this.repeatRate = repeatRate;
            // realtimeSinceStartup is not scaled by Time.timeScale, so steps keep going while game
            // time is slowed or paused.
            this.startTime = Time.realtimeSinceStartup;
            this.isComplete = false;
        }

        /// <summary>
        /// Holds the remaining time: fixedTime loses repeatRate on each elapsed step.
        /// </summary>
        public float LastTime {
            get { return fixedTime; }
        }

        public bool Complete {
            get { return isComplete; }
        }

        public bool Passed {
            get { return isPassed; }
            set {
                if ( value ) {
                    this.isPassed = true;
                } else {
                    // Clearing Passed when it is not already set does nothing, so the running
                    // interval is not restarted.
                    if ( !isPassed )
                        return;
                    isPassed = false;
                    // Resetting startTime makes the interval start again in full after a pause, so
                    // time spent paused is not counted.
                    startTime = Time.realtimeSinceStartup;
                }
            }
        }

        public void OnUpdate() {
            if ( isComplete )
                return;
            if ( isPassed ) {
                return;
            }
            // At most one step per call, because startTime resets to now. Example: fixedTime 3 and
            // repeatRate 1 give 2, 1 and then 0 over three seconds. At 0 the countdown is marked
            // complete, and OnRepeat still receives the 0.
            if ( Time.realtimeSinceStartup - startTime >= repeatRate ) {
                startTime = Time.realtimeSinceStartup;
                fixedTime -= repeatRate;
                if ( fixedTime <= 0 ) {
                    this.isComplete = true;
                }
                if ( OnRepeat != null ) {
                    OnRepeat( fixedTime );
                }
            }
        }

    }

    public sealed class CountDownManager {

        public CountDownManager() {

        }

        private static CountDownManager instance = null;

        public static CountDownManager Instance {
            get {
                if ( instance == null ) {
                    instance = new CountDownManager();
                }
                return instance;
            }
        }

        private Map<long, CountDown> countDownMap = new Map<long, CountDown>();

        /// <summary>
        /// Creates the countdown, starting its timing now, stores it under its id and returns that
        /// id. A null callback leaves OnRepeat unset.
        /// </summary>
        public long Region( float fiexdTime, float repeatRate, Param1Handler<float> repeatCallBack ) {
            CountDown countDown = new CountDown( fiexdTime, repeatRate );
            if ( repeatCallBack != null ) {
                countDown.OnRepeat = repeatCallBack;
            }
            countDownMap.Add( countDown.ID, countDown );
            return countDown.ID;
        }

        /// <summary>
        /// PassTime pauses and ResumeTime resumes. Both return false when the id is not registered.
        /// </summary>
        public bool PassTime( long id ) {
            CountDown countDown;
            if ( countDownMap.TryGetValue( id, out countDown ) ) {
                countDown.Passed = true;
                return true;
            }
            return false;
        }

        public bool ResumeTime( long id ) {
            CountDown countDown;
            if ( countDownMap.TryGetValue( id, out countDown ) ) {
                countDown.Passed = false;
                return true;
            }
            return false;
        }

        public void UnRegion( long id ) {
            if ( !countDownMap.ContainsKey( id ) ) {
                CoreSystem.Assistant.DebugHelper.LogWarning( "CountDownManagement 企图删除一个不存在的KEY" );
                return;
            }
            countDownMap.Remove( id );
        }

        public CountDown Get( long id ) {
            CountDown countDown = null;
            if ( countDownMap.TryGetValue( id, out countDown ) ) {
                return countDown;
            }
            return null;
        }

        /// <summary>
        /// Advances every registered countdown by one OnUpdate check.
        /// </summary>
        public void Execute() {
            countDownMap.Begin();
            while ( countDownMap.Next() ) {
                countDownMap.Value.OnUpdate();
            }
        }

    }

}
