/*
 * Serves as the race game's central data object. It holds currency, level groups with clamped
 * current indices, race information, an opponent generator and the car catalogue. Money and gold
 * changes go straight into the Currency object. Level unlock flags are written to PlayerPrefs
 * under "group-level-Prefix" keys. Paint changes are routed from VisualUpgrade's colour and
 * texture tables to matching cars. CarsDatabase joins six car category arrays into one list, and
 * that list drives saving, loading and repainting.
 */
using System.Collections.Generic;
using UnityEngine;
using TorviMex.Core;
using System.Text;

namespace TorviMex.Racing
{
    public class RaceGameDatabase : GameDatabase
    {

        public GameProgressConfig GameProgressConfig;

        public VisualUpgradeConfig VisualUpgrade;

        [SerializeField]
        private TorviMex.Core.Currency currency;

        [SerializeField]
        private RaceLevelGroupConfig[] levelGroups;

        /// <summary>
        /// These indices select the level group and the level within it. GetCurrentLevelGroup and
        /// GetCurrentLevel clamp them again before use.
        /// </summary>
        [SerializeField]
        private int currentLevelGroupIndex;
        [SerializeField]
        private int currentLevelIndex;

        [SerializeField]
        private RaceInformation raceInformation;
        [SerializeField]
        private OpponentGenerator oppenentGenerator;

        public RaceGameDatabase.CarsDatabase Cars;


        public RaceInformation RaceInformation
        {
            get
            {
                return raceInformation;
            }

            set
            {
                raceInformation = value;
            }
        }

        public Currency Currency
        {
            get
            {
                return currency;
            }

            set
            {
                currency = value;
            }
        }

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

        public OpponentGenerator OpponentGenerator
        {
            get
            {
                return oppenentGenerator;
            }

            set
            {
                oppenentGenerator = value;
            }
        }

        /// <summary>
        /// Clamps to the valid range: with 3 groups, setting 7 stores 2 and setting -1 stores 0.
        /// </summary>
        public int CurrentLevelGroupIndex
        {
            get
            {
                return currentLevelGroupIndex;
            }

            set
            {
                int index = value;

                if (index < 0)
                {
                    index = 0;
                }
                else if (index >= levelGroups.Length)
                {
                    index = levelGroups.Length - 1;
                }
                currentLevelGroupIndex = index;
            }
        }

        /// <summary>
        /// Clamps against the level count of the group currently selected, so the group index
        /// should be set before the level index.
        /// </summary>
        public int CurrentLevelIndex
        {
            get
            {
                return currentLevelIndex;
            }

            set
            {

                int index = value;

                if (index < 0)
                {
                    index = 0;
                }
                else if (index >= GetCurrentLevelGroup().Levels.Length)
                {
                    index = GetCurrentLevelGroup().Levels.Length - 1;
                }
                currentLevelIndex = index;
            }
        }


        /// <summary>
        /// Corrects an out-of-range stored index, for example one entered in the inspector, before
        /// indexing, and writes the corrected value back.
        /// </summary>
        public RaceLevelGroupConfig GetCurrentLevelGroup()
        {
            if (currentLevelGroupIndex < 0)
            {
                currentLevelGroupIndex = 0;
            }
            else if (currentLevelGroupIndex >= levelGroups.Length)
            {
                currentLevelGroupIndex = levelGroups.Length - 1;
            }
            return levelGroups[currentLevelGroupIndex];
        }

        /// <summary>
        /// Clamps the stored level index to the current group's level count, writes it back, then
        /// returns that level.
        /// </summary>
        public RaceLevelConfig GetCurrentLevel()
        {
            if (currentLevelIndex < 0)
            {
                currentLevelIndex = 0;
            }
            else if (currentLevelIndex >= GetCurrentLevelGroup().Levels.Length)
            {
                currentLevelIndex = GetCurrentLevelGroup().Levels.Length - 1;
            }

            return GetCurrentLevelGroup().Levels[currentLevelIndex];
        }


        //Money and Gold
        public void AddMoney(int amount)
        {
            // Adds the amount as given; a negative amount lowers the balance.
            currency.Money += amount;
			Debug.Log("RACE_GAME_DATABASE :: MONEY: " + currency.Money + " Amount: " + amount);
        }

        /// <summary>
        /// Subtracts the amount as given, with no lower bound applied here.
        /// </summary>
        public void SubstractMoney(int amount)
        {
            currency.Money -= amount;
        }

        public void AddGold(int amount)
        {
            currency.Gold += amount;
        }

        public void SubstractGold(int amount)
        {
            currency.Gold -= amount;
        }

        public int GetCurrentMoney()
        {
            return currency.Money;
        }

        public int GetCurrentGold()
        {
            return currency.Gold;
        }

        //Game Progress
        public void LoadGameProgress()
        {
            GameProgressConfig.GameProgress.LoadALLLevelProgress();
        }

        public void SaveGameProgress()
        {
            GameProgressConfig.GameProgress.SaveALLLevelProgress();
        }

        /// <summary>
        /// Unlocks through GameProgressConfig, then writes the unlock flag for level 0 of the
        /// currently selected group. The group's SceneName serves as the group part of the key.
        /// </summary>
        public void UnlockFirstLevel()
        {
            GameProgressConfig.UnlockTheFirstOne();
            RaceLevelGroupConfig config = GetCurrentLevelGroup();
            SaveLevelUnlocked(config.SceneName, config.Levels[0].LevelName);
        }


        /// <summary>
        /// ContextMenu makes this callable from the inspector.
        /// </summary>
        [ContextMenu("Unlock Next Level")]
        public void UnlockNextLevel()
        {
			Debug.Log("Unlock Next Level");
            // Order matters: the unlock runs first, so GetNextLevel is read afterwards and its
            // flag is saved. That level then becomes the race's LevelConfig.
            GameProgressConfig.GameProgress.UnlockNextLevel();
            RaceLevelConfig levelConfig = GameProgressConfig.GameProgress.GetNextLevel();
            Debug.Log("Unlock Next level: " + levelConfig.LevelName);
            SaveLevelUnlocked(levelConfig.Group.SceneName, levelConfig.LevelName);
            raceInformation.LevelConfig = levelConfig;
        }

        /// <summary>
        /// Builds the key "group-level-Prefix" and stores 1; for group "Desert" and level "L2" the
        /// key is "Desert-L2-Prefix". GetLevelUnlocked must be given the same strings to find it.
        /// </summary>
        public void SaveLevelUnlocked(string levelGroup, string levelName)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(levelGroup);
            sb.Append("-");
            sb.Append(levelName);
            sb.Append("-");
            sb.Append("Prefix");

            PlayerPrefs.SetInt(sb.ToString(), 1);
			Debug.Log("Set Unlocked State of " + sb.ToString() + " to Unlocked");
        }

        /// <summary>
        /// Returns true only when the key exists and holds exactly 1. A missing key, or any other
        /// value, gives false.
        /// </summary>
        public bool GetLevelUnlocked(string levelGroup, string levelName)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(levelGroup);
            sb.Append("-");
            sb.Append(levelName);
            sb.Append("-");
            sb.Append("Prefix");

            bool state = false;

            if (PlayerPrefs.HasKey(sb.ToString()))
            {
                int unlockState = PlayerPrefs.GetInt(sb.ToString(), 0);
                if (unlockState == 1)
                {
                    state = true;
                }
            }

			Debug.Log("Get Unlocked State of " + sb.ToString() + " Unlocked: " + state);
            return state;
        }

        [ContextMenu("Add Money 10.000")]
        public void AddMoneyTest()
        {
            AddMoney(10000);
        }

        /// <summary>
        /// Repaints every entry in AllCars that Equals the given car. VisualUpgrade clamps the
        /// index, so an out-of-range index picks the nearest colour and texture.
        /// </summary>
        public void ChangeColorOfCar(CarConfig car, int index)
        {
            CarConfig[] carsArray = Cars.AllCars();

            for (int i = 0; i < carsArray.Length; i++)
            {
                if (carsArray[i].Equals(car))
                {
					Debug.Log("Same Car");
                    carsArray[i].ChangeCarColor(VisualUpgrade.GetColor(index), index,VisualUpgrade.GetColorTex(index));
                }
            }

        }

        /// <summary>
        /// Applies each car's saved paint index, or its DefaultColorIndex when none is saved. Each
        /// index is written back to PlayerPrefs through ChangeCarColor.
        /// </summary>
        [ContextMenu("Change Car Color First Time")]
        public void ChangeCarColorFirstTime()
        {
            CarConfig[] carsArray = Cars.AllCars();

            for (int i = 0; i < carsArray.Length; i++)
            {
                int index = carsArray[i].CurrentColorIndex();
                carsArray[i].ChangeCarColor(VisualUpgrade.GetColor(index),index, VisualUpgrade.GetColorTex(index));
            }
        }

        /// <summary>
        /// Groups the cars into six serialized category arrays. Save, Load and the repaint loops
        /// all walk the joined list from AllCars.
        /// </summary>
        [System.Serializable]
        public class CarsDatabase
        {
            [SerializeField]
            private CarConfig[] everydayCars;

            [SerializeField]
            private CarConfig[] suvCars;

            [SerializeField]
            private CarConfig[] muscleCars;

            [SerializeField]
            private CarConfig[] sportCars;

            [SerializeField]
            private CarConfig[] gtCars;

            [SerializeField]
            private CarConfig[] exoticCars;

            public CarConfig[] EverydayCars
            {
                get
                {
                    return everydayCars;
                }

                set
                {
                    everydayCars = value;
                }
            }

            public CarConfig[] SuvCars
            {
                get
                {
                    return suvCars;
                }

                set
                {
                    suvCars = value;
                }
            }

            public CarConfig[] MuscleCars
            {
                get
                {
                    return muscleCars;
                }

                set
                {
                    muscleCars = value;
                }
            }

            public CarConfig[] SportCars
            {
                get
                {
                    return sportCars;
                }

                set
                {
                    sportCars = value;
                }
            }

            public CarConfig[] GTCars
            {
                get
                {
                    return gtCars;
                }

                set
                {
                    gtCars = value;
                }
            }

            public CarConfig[] ExoticCars
            {
                get
                {
                    return exoticCars;
                }

                set
                {
                    exoticCars = value;
                }
            }

            /// <summary>
            /// Saves each car's progress in AllCars order; Load below reads each car back the same
            /// way.
            /// </summary>
            public void Save()
            {
                CarConfig[] carsArray = AllCars();

                for (int i = 0; i < carsArray.Length; i++)
                {
                    carsArray[i].Save();
                }
            }

            public void Load()
            {
                CarConfig[] carsArray = AllCars();

                for (int i = 0; i < carsArray.Length; i++)
                {
                    carsArray[i].Load();
                }
            }

            /// <summary>
            /// Joins the category arrays in field order and skips null or empty ones.
            /// </summary>
            public CarConfig[] AllCars()
            {
                // A new array is built on each call, so reordering it does not affect the category
                // arrays.
                List<CarConfig> listCars = new List<CarConfig>();
                if (everydayCars != null && everydayCars.Length > 0)
                {
                    for (int i = 0; i < everydayCars.Length; i++)
                    {
                        listCars.Add(everydayCars[i]);
                    }
                }

                if (suvCars != null && suvCars.Length > 0)
                {
                    for (int i = 0; i < suvCars.Length; i++)
                    {
                        listCars.Add(suvCars[i]);
                    }
                }

                if (muscleCars != null && muscleCars.Length > 0)
                {
                    for (int i = 0; i < muscleCars.Length; i++)
                    {
                        listCars.Add(muscleCars[i]);
                    }
                }

                if (sportCars != null && sportCars.Length > 0)
                {
                    for (int i = 0; i < sportCars.Length; i++)
                    {
                        listCars.Add(sportCars[i]);
                    }
                }

                if (gtCars != null && gtCars.Length > 0)
                {
                    for (int i = 0; i < gtCars.Length; i++)
                    {
                        listCars.Add(gtCars[i]);
                    }
                }

                if (exoticCars != null && exoticCars.Length > 0)
                {
                    for (int i = 0; i < exoticCars.Length; i++)
                    {
                        listCars.Add(exoticCars[i]);
                    }
                }
                return listCars.ToArray();
            }
        }
    }
}
