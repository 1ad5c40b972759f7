// Stands in for Unity's UnityEngine.AudioListener: the engine is not rebuilt here; no sound plays.
namespace UnityEngine
{
    /// <summary>
    /// The ears of the game.
    /// </summary>
    public static class AudioListener
    {
        /// <summary>
        /// Volume of all sound, from 0 to 1.
        /// </summary>
        public static float volume { get; set; } = 1f;
    }
}
