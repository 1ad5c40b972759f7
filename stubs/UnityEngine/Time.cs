// Stands in for Unity's UnityEngine.Time: the engine is not rebuilt here.
namespace UnityEngine
{
    /// <summary>
    /// The game clock, advanced by the frames; timeScale 0 stops it.
    /// </summary>
    public static class Time
    {
        /// <summary>
        /// How fast game time runs against the frames: 1 normal, 0 paused.
        /// </summary>
        public static float timeScale { get; set; } = 1f;

        /// <summary>
        /// Scaled seconds of the last frame.
        /// </summary>
        public static float deltaTime { get; internal set; }

        /// <summary>
        /// Scaled seconds since the program started.
        /// </summary>
        public static float time { get; internal set; }
    }
}
