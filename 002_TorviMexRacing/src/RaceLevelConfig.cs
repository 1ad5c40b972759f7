/*
 * Defines one race level: course, direction, game mode, time of day, regulation, reward, and a
 * LevelProgress with stars, completion time and unlock state. Progress is stored in PlayerPrefs
 * under three keys: a name made from LevelName, gameMode.ToString() and regulationType, followed
 * by "Stars", "Time" or "Unlocked". Unlock, SetStars and SetTimeCompleted change only memory; Save
 * must follow to persist them. Group links the level back to its RaceLevelGroupConfig.
 */
using TorviMex.Core;
using System.Text;
using UnityEngine;
namespace TorviMex.Racing
{

    public class RaceLevelConfig : LevelConfig, IloadSave
    {
        [SerializeField]
        private CourseType courseType;
        [SerializeField]
        private DirectionType directionType;
        [SerializeField]
        private GameModeConfig gameMode;
        [SerializeField]
        private DayTimeType dayTime;
        [SerializeField]
        private RegulationType regulationType;
        [SerializeField]
        private CarType regulationCarType;

        [SerializeField]
        private LevelProgress levelProgress;

        [SerializeField]
        private RewardType rewardType;

        [SerializeField]
        private int rewardAmount;

        /// <summary>
        /// While empty, ReturnUniqueName rebuilds the key base from the current fields on every
        /// call.
        /// </summary>
        private string uniqueName = string.Empty;

        /// <summary>
        /// Used by RaceGameDatabase.UnlockNextLevel, which reads Group.SceneName when it saves the
        /// unlock flag.
        /// </summary>
        public RaceLevelGroupConfig Group;

        public CourseType CourseType
        {
            get
            {
                return courseType;
            }

            set
            {
                courseType = value;
            }
        }

        public DirectionType DirectionType
        {
            get
            {
                return directionType;
            }

            set
            {
                directionType = value;
            }
        }

        public DayTimeType DayTime
        {
            get
            {
                return dayTime;
            }

            set
            {
                dayTime = value;
            }
        }

        public RegulationType RegulationType
        {
            get
            {
                return regulationType;
            }

            set
            {
                regulationType = value;
            }
        }

        public CarType RegulationCarType
        {
            get
            {
                return regulationCarType;
            }

            set
            {
                regulationCarType = value;
            }
        }

        public GameModeConfig GameMode
        {
            get
            {
                return gameMode;
            }

            set
            {
                gameMode = value;
            }
        }

        public LevelProgress LevelProgress
        {
            get
            {
                return levelProgress;
            }

            set
            {
                levelProgress = value;
            }
        }

        public RewardType RewardType
        {
            get
            {
                return rewardType;
            }

            set
            {
                rewardType = value;
            }
        }

        public int RewardAmount
        {
            get
            {
                return rewardAmount;
            }

            set
            {
                rewardAmount = value;
            }
        }

        /// <summary>
        /// These read straight from levelProgress, so levelProgress must not be null.
        /// </summary>
        public bool Unlocked
        {
            get
            {
                return levelProgress.Unlocked;
            }
        }

        public int Stars
        {
            get
            {
                return levelProgress.Stars;
            }
        }

        public float TimeCompleted
        {
            get
            {
                return levelProgress.TimeCompleted;
            }
        }

        /// <summary>
        /// Concatenates LevelName, gameMode.ToString() and the regulationType enum name with no
        /// separators. gameMode must be assigned, or ToString throws a NullReferenceException.
        /// </summary>
        string GenerateUniqueName()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(LevelName);
            sb.Append(gameMode.ToString());
            sb.Append(regulationType.ToString());

            return sb.ToString();
        }

        string ReturnUniqueName()
        {
            if (uniqueName == string.Empty)
            {
                return GenerateUniqueName();
            }

            return uniqueName;
        }

        /// <summary>
        /// Each value is read only if its key exists; otherwise the in-memory value stays. The
        /// unlocked flag can only be turned on here, never off: a stored 0 or other value leaves it
        /// unchanged.
        /// </summary>
        [ContextMenu("Load")]
        public void Load()
        {
            string keyStars = ReturnUniqueName() + "Stars";
            string keyTime = ReturnUniqueName() + "Time";
            string keyUnlocked = ReturnUniqueName() + "Unlocked";

            if (PlayerPrefs.HasKey(keyStars))
            {
                levelProgress.Stars = PlayerPrefs.GetInt(keyStars, 0);
            }

            if (PlayerPrefs.HasKey(keyTime))
            {
                levelProgress.TimeCompleted = PlayerPrefs.GetFloat(keyTime, 0);
            }

            if (PlayerPrefs.HasKey(keyUnlocked))
            {
                int unlockedState = PlayerPrefs.GetInt(keyUnlocked, 0);

                if (unlockedState == 1)
                {
                    levelProgress.Unlocked = true;
                }
            }

        }

		/// <summary>
		/// Stars and time are always written. Unlocked is written only when true, so Save never
		/// erases an unlock saved earlier; only Clear removes it.
		/// </summary>
		[ContextMenu("Save")]
        public void Save()
        {
            string keyStars = ReturnUniqueName() + "Stars";
            string keyTime = ReturnUniqueName() + "Time";
            string keyUnlocked = ReturnUniqueName() + "Unlocked";

            PlayerPrefs.SetInt(keyStars, levelProgress.Stars);
            PlayerPrefs.SetFloat(keyTime, levelProgress.TimeCompleted);
            if (levelProgress.Unlocked)
            {
                PlayerPrefs.SetInt(keyUnlocked, 1);
            }

        }

        /// <summary>
        /// Deletes the Stars, Time and Unlocked keys that Save writes and starts the level's
        /// progress anew.
        /// </summary>
        public void Clear()
        {
            levelProgress = new LevelProgress();

            PlayerPrefs.DeleteKey(ReturnUniqueName() + "Stars");
            PlayerPrefs.DeleteKey(ReturnUniqueName() + "Time");
            PlayerPrefs.DeleteKey(ReturnUniqueName() + "Unlocked");
        }

        /// <summary>
        /// Stored as given, with no range check. RaceLevelGroupConfig.CheckUnlockedState counts a
        /// level as complete only when Stars is exactly 3.
        /// </summary>
        public void SetStars(int amountStars)
        {
            levelProgress.Stars = amountStars;
        }

        public void SetTimeCompleted(float time)
        {
            levelProgress.TimeCompleted = time;
        }

        /// <summary>
        /// Sets the flag in memory only; Save persists it.
        /// </summary>
        public override void Unlock()
        {
            levelProgress.Unlocked = true;
        }

    }
}
