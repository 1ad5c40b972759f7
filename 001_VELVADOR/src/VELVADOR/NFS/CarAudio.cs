using UnityEngine;

namespace VELVADOR.NFS
{
    /// <summary>
    /// The race music.
    /// </summary>
    public class CarAudio : MonoBehaviour
    {
        private static CarAudio instance;

        /// <summary>
        /// The music player.
        /// </summary>
        public AudioSource Music;

        /// <summary>
        /// The car audio awake in the scene, or null.
        /// </summary>
        public static CarAudio GetInstance()
        {
            return instance;
        }

        void Awake()
        {
            instance = this;
        }

        /// <summary>
        /// Mutes or unmutes the music.
        /// </summary>
        public void SwitchMusicState()
        {
            Music.mute = !Music.mute;
        }
    }
}
