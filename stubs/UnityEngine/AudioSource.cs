// Stands in for Unity's UnityEngine.AudioSource: the engine is not rebuilt here; no sound plays.
namespace UnityEngine
{
    /// <summary>
    /// A sound player.
    /// </summary>
    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Whether it is muted.
        /// </summary>
        public bool mute;
    }
}
