using System.Collections.Generic;
using UnityEngine;

namespace TorviMex.Racing
{
    /// <summary>
    /// The progress over all level groups, walked in group order and then level order.
    /// </summary>
    [System.Serializable]
    public class GameProgress
    {
        public delegate void LevelUnlocked(RaceLevelConfig level);

        /// <summary>
        /// Raised with the level that UnlockNextLevel unlocked.
        /// </summary>
        public static event LevelUnlocked OnLevelUnlocked;

        [SerializeField]
        private RaceLevelGroupConfig[] levelGroups;

        public RaceLevelGroupConfig[] LevelGroups
        {
            get
            {
                return levelGroups;
            }
            set
            {
                levelGroups = value;
            }
        }

        public void LoadALLLevelProgress()
        {
            foreach (RaceLevelConfig level in AllLevels())
            {
                level.Load();
            }
        }

        public void SaveALLLevelProgress()
        {
            foreach (RaceLevelConfig level in AllLevels())
            {
                level.Save();
            }
        }

        /// <summary>
        /// Unlocks the first locked level and raises OnLevelUnlocked with it. Does nothing when all
        /// levels are unlocked.
        /// </summary>
        public void UnlockNextLevel()
        {
            foreach (RaceLevelConfig level in AllLevels())
            {
                if (!level.Unlocked)
                {
                    level.Unlock();
                    if (OnLevelUnlocked != null)
                    {
                        OnLevelUnlocked(level);
                    }

                    return;
                }
            }
        }

        /// <summary>
        /// The last unlocked level, or null when none is unlocked.
        /// </summary>
        public RaceLevelConfig GetNextLevel()
        {
            RaceLevelConfig next = null;
            foreach (RaceLevelConfig level in AllLevels())
            {
                if (level.Unlocked)
                {
                    next = level;
                }
            }

            return next;
        }

        /// <summary>
        /// Every level of every group, each with its Group set.
        /// </summary>
        private List<RaceLevelConfig> AllLevels()
        {
            List<RaceLevelConfig> levels = new List<RaceLevelConfig>();
            for (int i = 0; i < levelGroups.Length; i++)
            {
                for (int j = 0; j < levelGroups[i].Levels.Length; j++)
                {
                    levelGroups[i].Levels[j].Group = levelGroups[i];
                    levels.Add(levelGroups[i].Levels[j]);
                }
            }

            return levels;
        }
    }
}
