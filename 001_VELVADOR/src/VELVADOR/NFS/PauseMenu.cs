using UnityEngine;

namespace VELVADOR.NFS
{
    /// <summary>
    /// In-race pause screen. Pausing works through Time.timeScale, so every action that leaves the
    /// scene resets it to 1.
    /// </summary>
    public class PauseMenu : MonoBehaviour
    {
        private bool paused;
        public OverAllSounds SoundsHandler;
        public ShowAd ShowAd;
        private float Steps = 0.1f;

        /// <summary>
        /// Gives the flexible approach of Get and Set PlayerPrefabs.
        /// </summary>
        public bool SoundState
        {
            get
            {
                // Stored as 1 or 0 under "SoundState". A missing key reads as false.
                return PlayerPrefs.GetInt("SoundState", 0) == 1 ? true : false;
            }

            set
            {
                PlayerPrefs.SetInt("SoundState", value ? 1 : 0);
            }
        }

        /// <summary>
        /// Resume the game.
        /// </summary>
        public void Resume()
        {
            if (paused)
            {
                SwitchPauseState();
            }
        }

        /// <summary>
        /// Restart the level and load the level again, and show ad.
        /// </summary>
        public void Restart()
        {
            this.ShowAd.ShowAdMethod();
            // The scale must be restored before reloading; otherwise the reloaded race would start
            // frozen.
            Time.timeScale = 1f;

            Application.LoadLevel(Application.loadedLevelName);
        }

        /// <summary>
        /// Switch to the settings menu
        /// </summary>
        public void Settings()
        {

        }

        /// <summary>
        /// Switch to the controls menu.
        /// </summary>
        public void Controls()
        {

        }

        /// <summary>
        /// Pauses the game.
        /// </summary>
        public void SwitchPauseState()
        {
            // This only flips timeScale. Anything driven by unscaled time keeps running while
            // paused.
            paused = !paused;

            if (paused)
            {
                Time.timeScale = 0f;
            }
            else
            {
                Time.timeScale = 1f;
            }
        }

        /// <summary>
        /// Switch to the main (map)
        /// </summary>
        public void MainMenu()
        {
            // Resets timeScale before leaving, because a scale of 0 would carry over into the menu
            // scene.
            Time.timeScale = 1f;

            Application.LoadLevel("Menu2");
        }

        /// <summary>
        /// Switch the music state of the game.
        /// </summary>
        public void SwitchMusicState()
        {
            // The music can be absent in this scene, so the singleton is checked first.
            if (CarAudio.GetInstance() != null)
            {
                CarAudio.GetInstance().SwitchMusicState();
            }
        }

        /// <summary>
        /// Switch the sound state of the game.
        /// </summary>
        public void SwitchSoundState()
        {
            SoundsHandler.SwitchSoundState();
        }

    }
}
