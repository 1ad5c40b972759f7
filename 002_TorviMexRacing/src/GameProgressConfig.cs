using TorviMex.Core;
using UnityEngine;

namespace TorviMex.Racing
{
    /// <summary>
    /// Asset that holds the game's progress over the level groups.
    /// </summary>
    public class GameProgressConfig : Config
    {
        [SerializeField]
        private GameProgress gameProgress;

        public GameProgress GameProgress
        {
            get
            {
                return gameProgress;
            }
            set
            {
                gameProgress = value;
            }
        }

        /// <summary>
        /// Reads the saved progress of every level.
        /// </summary>
        public void Load()
        {
            gameProgress.LoadALLLevelProgress();
        }

        /// <summary>
        /// Unlocks the first level of the first group, so a new player has one to race.
        /// </summary>
        public void UnlockTheFirstOne()
        {
            gameProgress.LevelGroups[0].Levels[0].Unlock();
        }
    }
}
