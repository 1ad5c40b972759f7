using UnityEngine;

namespace TorviMex.Core
{
    /// <summary>
    /// Base of a level asset: its name, and how it is unlocked.
    /// </summary>
    public abstract class LevelConfig : Config
    {
        [SerializeField]
        private string levelName = string.Empty;

        public string LevelName
        {
            get
            {
                return levelName;
            }
            set
            {
                levelName = value;
            }
        }

        /// <summary>
        /// Makes the level playable.
        /// </summary>
        public abstract void Unlock();
    }
}
