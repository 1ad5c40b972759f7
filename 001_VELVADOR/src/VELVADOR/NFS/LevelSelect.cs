using UnityEngine;
using UnityEngine.UI;
using TorviMex.Racing;

namespace VELVADOR.NFS
{
    /// <summary>
    /// The levels of one level group on the map: shows each as locked or with its stars, and hands
    /// the chosen one to the race information.
    /// </summary>
    public class LevelSelect : MonoBehaviour
    {
        /// <summary>
        /// The MapID of the level group shown.
        /// </summary>
        public int ID;

        /// <summary>
        /// Database of the game.
        /// </summary>
        public RaceGameDatabase Database;

        /// <summary>
        /// One text per level of the group.
        /// </summary>
        public Text[] LevelTexts;

        void OnEnable()
        {
            UpdateInformationOfLevels();
        }

        /// <summary>
        /// Writes each level's name with its stars, or "Locked", into its text.
        /// </summary>
        public void UpdateInformationOfLevels()
        {
            RaceLevelConfig[] levels = Database.LevelGroups[GetGroupIndex()].Levels;

            for (int i = 0; i < levels.Length && i < LevelTexts.Length; i++)
            {
                if (levels[i].Unlocked)
                {
                    LevelTexts[i].text = levels[i].LevelName + ": " + levels[i].Stars + " stars";
                }
                else
                {
                    LevelTexts[i].text = levels[i].LevelName + ": Locked";
                }
            }
        }

        /// <summary>
        /// Chooses level index of the group; an unlocked level becomes the current level and the
        /// race's level and scene.
        /// </summary>
        /// <param name="index"></param>
        public void ChooseLevel(int index)
        {
            int groupIndex = GetGroupIndex();
            RaceLevelGroupConfig group = Database.LevelGroups[groupIndex];

            if (!group.Levels[index].Unlocked)
                return;

            Database.CurrentLevelGroupIndex = groupIndex;
            Database.CurrentLevelIndex = index;
            Database.RaceInformation.LevelConfig = group.Levels[index];
            Database.RaceInformation.SceneName = group.SceneName;
        }

        /// <summary>
        /// The index of the group whose MapID is ID.
        /// </summary>
        private int GetGroupIndex()
        {
            if (Database == null)
            {
                Database = Resources.Load("RaceGameDatabase") as RaceGameDatabase;
            }

            for (int i = 0; i < Database.LevelGroups.Length; i++)
            {
                if (Database.LevelGroups[i].MapID == ID)
                {
                    return i;
                }
            }

            return 0;
        }
    }
}
