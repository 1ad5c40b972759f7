// Stands in for Unity's UnityEngine.Application: the engine is not rebuilt here.
namespace UnityEngine
{
    /// <summary>
    /// Scene loading, quitting and links.
    /// </summary>
    public static class Application
    {
        /// <summary>
        /// True until Quit ends the frame loop.
        /// </summary>
        public static bool isPlaying { get; internal set; } = true;

        /// <summary>
        /// The name of the loaded scene.
        /// </summary>
        public static string loadedLevelName
        {
            get
            {
                return Engine.LoadedSceneName;
            }
        }

        /// <summary>
        /// Drops the loaded scene and builds the named one.
        /// </summary>
        public static void LoadLevel(string name)
        {
            Engine.LoadScene(name);
        }

        /// <summary>
        /// There is no browser here: the address is printed.
        /// </summary>
        public static void OpenURL(string url)
        {
            Debug.Log("OpenURL: " + url);
        }

        /// <summary>
        /// Saves the PlayerPrefs and ends the frame loop.
        /// </summary>
        public static void Quit()
        {
            PlayerPrefs.Save();
            isPlaying = false;
        }
    }
}
