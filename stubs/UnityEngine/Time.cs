// Stand-in for UnityEngine.Time: frame time as FrameDriver runs it (no wall clock).
namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;
        public static float deltaTime { get; private set; } = FrameDriver.DefaultFrameTime;
        public static float unscaledDeltaTime { get; private set; } = FrameDriver.DefaultFrameTime;
        public static float time { get; private set; }
        /// <summary>
        /// Never reset on scene load here, unlike Unity; it always equals time.
        /// </summary>
        public static float timeSinceLevelLoad { get { return time; } }
        public static int frameCount { get; private set; }

        internal static void Advance(float frameTime)
        {
            frameCount++;
            unscaledDeltaTime = frameTime;
            deltaTime = frameTime * timeScale;
            time += deltaTime;
        }

        internal static void Reset()
        {
            timeScale = 1f;
            fixedDeltaTime = 0.02f;
            deltaTime = unscaledDeltaTime = FrameDriver.DefaultFrameTime;
            time = 0f;
            frameCount = 0;
        }
    }
}
