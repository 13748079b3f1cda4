// Stand-in for Unity's UnityEngine.Time: follows the frames the host steps.
namespace UnityEngine
{
    public static class Time
    {
        private static float _timeScale = 1f;

        public static float time { get; internal set; }

        public static float deltaTime { get; internal set; }

        public static float unscaledDeltaTime { get; internal set; }

        /// <summary>
        /// Unity smooths deltaTime over recent frames, while this stub returns the last deltaTime
        /// unchanged.
        /// </summary>
        public static float smoothDeltaTime
        {
            get { return deltaTime; }
        }

        internal static float UnscaledTime;

        public static float realtimeSinceStartup
        {
            get { return UnscaledTime; }
        }

        public static int frameCount { get; internal set; }

        public static float timeScale
        {
            get { return _timeScale; }
            set { _timeScale = value; }
        }

        internal static void Reset()
        {
            time = deltaTime = unscaledDeltaTime = UnscaledTime = 0f;
            frameCount = 0;
            _timeScale = 1f;
        }
    }
}
