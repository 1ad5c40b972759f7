using UnityEngine;

namespace VELVADOR.NFS
{
    /// <summary>
    /// Turns all sound of the game off and on.
    /// </summary>
    public class OverAllSounds : MonoBehaviour
    {
        /// <summary>
        /// Mutes all sound, or turns it back on, and keeps the state under "SoundState", 1 for on.
        /// </summary>
        public void SwitchSoundState()
        {
            AudioListener.volume = AudioListener.volume > 0f ? 0f : 1f;
            PlayerPrefs.SetInt("SoundState", AudioListener.volume > 0f ? 1 : 0);
        }
    }
}
