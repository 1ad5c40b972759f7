/*
 * Holds an ordered list of race levels for one scene, with a cursor (currentLevel) that
 * UnlockNextLevel moves forward one level at a time. OnFullyUnlocked fires when the cursor reaches
 * the end. CheckUnlockedState also fires it when every level is unlocked, telling listeners
 * whether each level has exactly 3 stars. SceneName, LevelGroupName and MapID are plain data for
 * other code.
 */
using TorviMex.Core;
using UnityEngine;

namespace TorviMex.Racing
{
    public class RaceLevelGroupConfig : Config
    {
        /// <summary>
        /// allStars is true only when CheckUnlockedState finds exactly 3 stars on every level;
        /// UnlockNextLevel always passes false.
        /// </summary>
        public delegate void FullyUnlockedGroup(bool allStars);
        public event FullyUnlockedGroup OnFullyUnlocked;

        /// <summary>
        /// Index of the most recently unlocked level; UnlockNextLevel unlocks the level after it.
        /// </summary>
        [SerializeField]
        private int currentLevel;
        [SerializeField]
        private string levelGroupName = string.Empty;
        [SerializeField]
        private string sceneName = string.Empty;
        [SerializeField]
        private int mapID;
        [SerializeField]
        private RaceLevelConfig[] levels;

        public string LevelGroupName
        {
            get
            {
                return levelGroupName;
            }

            set
            {
                levelGroupName = value;
            }
        }

        public string SceneName
        {
            get
            {
                return sceneName;
            }

            set
            {
                sceneName = value;
            }
        }

        public int MapID
        {
            get
            {
                return mapID;
            }

            set
            {
                mapID = value;
            }
        }

        public RaceLevelConfig[] Levels
        {
            get
            {
                return levels;
            }

            set
            {
                levels = value;
            }
        }

        /// <summary>
        /// Does nothing when there are no levels. This never unlocks levels[0]; that level is
        /// unlocked elsewhere.
        /// </summary>
        public void UnlockNextLevel()
        {
            if (levels == null || levels.Length <= 0)
                return;


            // Stops at the last level; past it the group is fully unlocked.
            if (currentLevel < levels.Length - 1)
            {
                // With 3 levels, currentLevel 0 becomes 1 and levels[1] is unlocked. At 2, the
                // cursor stays at 2 and listeners get OnFullyUnlocked(false).
                currentLevel += 1;
                levels[currentLevel].Unlock();
            }
            else if (currentLevel >= levels.Length - 1)
            {
                currentLevel = levels.Length - 1;
                if (OnFullyUnlocked != null)
                {
                    OnFullyUnlocked(false);
                }
            }
        }

        /// <summary>
        /// Returns true if at least one level is unlocked. When every level is unlocked, the event
        /// fires on every call, not only the first. An empty levels array also counts as all
        /// unlocked with all stars.
        /// </summary>
        public bool CheckUnlockedState()
        {
            bool state = false;

            bool allLevelsUnlocked = true;
            bool allLevelsWithStars = true;

            for (int i = 0; i < levels.Length; i++)
            {
                if (levels[i].Unlocked)
                {
                    state = true;
                }

                if (!levels[i].Unlocked)
                {
                    allLevelsUnlocked = false;
                }

                if (levels[i].Stars != 3)
                {
                    allLevelsWithStars = false;
                }
            }

            if (allLevelsUnlocked)
            {
                if (OnFullyUnlocked != null)
                {
                    OnFullyUnlocked(allLevelsWithStars);
                }
            }

            return state;
        }
    }
}
