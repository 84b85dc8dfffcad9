// Stand-in for Unity's Time and Random: game time advances by a fixed step per frame; Random is a seeded generator.
using System;

namespace UnityEngine
{
    public static partial class Time
    {
        private static float ms_Time;
        private static float ms_UnscaledTime;
        private static float ms_DeltaTime;
        private static float ms_UnscaledDeltaTime;
        private static float ms_FixedTime;
        private static float ms_TimeScale = 1f;
        private static bool ms_InFixedStep;
        private static int ms_FrameCount;
        private static float ms_LevelLoadTime;

        public static float time { get { return ms_InFixedStep ? ms_FixedTime : ms_Time; } }
        public static float deltaTime { get { return ms_InFixedStep ? fixedDeltaTime : ms_DeltaTime; } }
        public static float unscaledDeltaTime { get { return ms_UnscaledDeltaTime; } }
        public static float fixedTime { get { return ms_FixedTime; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get { return ms_FrameCount; } }
        public static int renderedFrameCount { get { return ms_FrameCount; } }

        /// <summary>
        /// Game frames' real time: the sum of the unscaled frame steps, so runs repeat.
        /// </summary>
        public static float realtimeSinceStartup { get { return ms_UnscaledTime; } }

        public static float timeScale
        {
            get { return ms_TimeScale; }
            set { ms_TimeScale = Math.Max(0f, value); }
        }

        internal static void BeginFrame(float step)
        {
            ms_FrameCount++;
            ms_UnscaledDeltaTime = step;
            ms_UnscaledTime += step;
            ms_DeltaTime = step * ms_TimeScale;
            ms_Time += ms_DeltaTime;
        }

        internal static void BeginFixedStep()
        {
            ms_FixedTime += fixedDeltaTime;
            ms_InFixedStep = true;
        }

        internal static void EndFixedSteps()
        {
            ms_InFixedStep = false;
        }

        internal static void LevelLoaded()
        {
            ms_LevelLoadTime = ms_Time;
        }
    }

    public static partial class Random
    {
        /// <summary>
        /// The generator starts from seed 0, so every run without a seed gives the same numbers.
        /// Unity seeds its generator from an arbitrary value at startup.
        /// </summary>
        private static System.Random ms_Random = new System.Random(0);
        private static int ms_Seed = 0;

        public static int seed
        {
            get { return ms_Seed; }
            set { ms_Seed = value; ms_Random = new System.Random(value); }
        }

        /// <summary>
        /// Integer in [min, max) (min when max is not above min).
        /// </summary>
        public static int Range(int min, int max)
        {
            return max > min ? ms_Random.Next(min, max) : min;
        }

        /// <summary>
        /// Float in [min, max].
        /// </summary>
        public static float Range(float min, float max)
        {
            return min + (float)ms_Random.NextDouble() * (max - min);
        }

        public static float value { get { return (float)ms_Random.NextDouble(); } }

        public static Quaternion rotation
        {
            get { return Quaternion.Euler(Range(0f, 360f), Range(0f, 360f), Range(0f, 360f)); }
        }
    }
}
