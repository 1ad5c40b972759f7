/*
 * Defines a car's shop data, base and upgraded stats, saved upgrade progress and paint.
 * UpgradeStat raises one upgrade level in the CarProgress record, recomputes the matching upgraded
 * stat from the base stat, then calls Save. Save and Load store the whole CarProgress through
 * PlayerPrefsSerializer under a key built from carName and carType. The chosen paint index is
 * stored separately in PlayerPrefs under that key plus "ColorIndex". CarPaintConfig is a small
 * serializable holder for a colour array and an index.
 */
using UnityEngine;
using System.Text;
using TorviMex.Core;
namespace TorviMex.Racing
{
    public class CarConfig : Config, IloadSave
    {

        [SerializeField]
        private string carName;
        [SerializeField]
        private CarType carType;
        [SerializeField]
        private int carCost;

        [SerializeField]
        private CarStats carBaseStats;

        [SerializeField]
        private CarStats carStatsWithUpgrades;

        /// <summary>
        /// Upper bound for each upgrade level; UpgradeStat clamps the level to this value.
        /// </summary>
        [SerializeField]
        private int maxUpgradeValue = 5;

        /// <summary>
        /// Each upgraded stat is the base stat plus upgrade level times the matching increment: a
        /// base torque of 300 at level 2 gives 300 + 2 × 80 = 460.
        /// </summary>
        public float EngineToqruePerUpgrade = 80f;
        public float MaxSpeedPerUpgrade = 20f;
        public float NitroPerUpgrade = 1000f;

        [SerializeField]
        private CarProgress carProgress;

        [SerializeField]
        private GameObject carPrefab;

        [SerializeField]
        private GameObject carPrefabGarage;

        public Sprite CarLogo;

        //Paint

        public Material PlayerPrefabBodyMat;

        public Material[] SpoilerPrefabMats;

        /// <summary>
        /// Holds the last index passed to ChangeCarColor; CurrentColorIndex reads PlayerPrefs
        /// instead, falling back to DefaultColorIndex when nothing was saved.
        /// </summary>
        private int ColorIndex;
        public int DefaultColorIndex;

        /// <summary>
        /// Base for every PlayerPrefs key this car uses. It is filled lazily from ReturnUniqueName
        /// on the first Load, Save or colour call and then kept, so changing carName or carType
        /// afterwards does not move the saved data.
        /// </summary>
        private string prefix = string.Empty;

        /// <summary>
        /// While this stays empty, ReturnUniqueName builds the name again on every call.
        /// </summary>
        private string uniqueName = string.Empty;

        public string CarName
        {
            get
            {
                return carName;
            }
            set
            {
                carName = value;
            }
        }

        public CarType CarType
        {
            get
            {
                return carType;
            }
            set
            {
                carType = value;
            }
        }

        public int CarCost
        {
            get
            {
                return carCost;
            }
            set
            {
                carCost = value;
            }
        }

        public CarStats CarBaseStats
        {
            get
            {
                return carBaseStats;
            }
            set
            {
                carBaseStats = value;
            }
        }

        public CarStats CarStatsWithUpgrades
        {
            get
            {
                return carStatsWithUpgrades;
            }
            set
            {
                carStatsWithUpgrades = value;
            }
        }

        public CarProgress CarProgress
        {
            get
            {
                return carProgress;
            }
            set
            {
                carProgress = value;
            }
        }

        public GameObject CarPrefab
        {
            get
            {
                return carPrefab;
            }

            set
            {
                carPrefab = value;
            }
        }

        public GameObject CarPrefabForGarage
        {
            get
            {
                return carPrefabGarage;
            }

            set
            {
                carPrefabGarage = value;
            }
        }

        public int MaxUpgradeValue
        {
            get
            {
                return maxUpgradeValue;
            }

            set
            {
                maxUpgradeValue = value;
            }
        }

        /// <summary>
        /// Joins carName and the enum name of carType with no separator, so a car "Alpha" whose
        /// type is named "Sport" gets the key "AlphaSport".
        /// </summary>
        string GenerateUniqueName()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(carName);
            sb.Append(carType.ToString());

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
        /// Raises the chosen stat by one level, keeps it within MaxUpgradeValue, rebuilds that
        /// upgraded stat and saves. The upgraded value is always recomputed from the base stat
        /// rather than added to the previous value, so repeated calls at the cap do not make it
        /// grow.
        /// </summary>
        public void UpgradeStat(StatType statType)
        {


            switch (statType)
            {
                case StatType.None:
                    break;

                case StatType.EngineTorque:

                    // Below the cap the level rises by one; at or above it the level is set to the
                    // cap. With a cap of 5, level 4 becomes 5, 5 stays 5, and a stored 7 drops to
                    // 5.
                    if (carProgress.EngineTorqueCurrentUpgrade < MaxUpgradeValue)
                    {
                        carProgress.EngineTorqueCurrentUpgrade += 1;
                    }
                    else if (carProgress.EngineTorqueCurrentUpgrade >= MaxUpgradeValue)
                    {
                        carProgress.EngineTorqueCurrentUpgrade = MaxUpgradeValue;
                    }
                    carStatsWithUpgrades.EngineToqrue = carBaseStats.EngineToqrue + (carProgress.EngineTorqueCurrentUpgrade * EngineToqruePerUpgrade);
                    break;
                case StatType.MaxSpeed:
                    if (carProgress.MaxSpeedCurrentUpgrade < MaxUpgradeValue)
                    {
                        carProgress.MaxSpeedCurrentUpgrade += 1;
                    }
                    else if (carProgress.MaxSpeedCurrentUpgrade >= MaxUpgradeValue)
                    {
                        carProgress.MaxSpeedCurrentUpgrade = MaxUpgradeValue;
                    }
                    carStatsWithUpgrades.MaxSpeed = carBaseStats.MaxSpeed + (carProgress.MaxSpeedCurrentUpgrade * MaxSpeedPerUpgrade);
                    break;
                case StatType.Nitro:
                    if (carProgress.NitroCurrentUpgrade < MaxUpgradeValue)
                    {
                        carProgress.NitroCurrentUpgrade += 1;
                    }
                    else if (carProgress.NitroCurrentUpgrade >= MaxUpgradeValue)
                    {
                        carProgress.NitroCurrentUpgrade = MaxUpgradeValue;
                    }
                    carStatsWithUpgrades.Nitro = carBaseStats.Nitro + (carProgress.NitroCurrentUpgrade * NitroPerUpgrade);
                    break;
                // Handling and None change no level or stat, but Save still runs below.
                case StatType.Handling:
                    break;
                default:
                    break;
            }

            // Persists carProgress after every call, including the calls that changed nothing.
            Save();
        }

        /// <summary>
        /// Rebuilds the three upgraded stats from the current levels, for example after Load has
        /// replaced carProgress. Handling has no upgraded stat here.
        /// </summary>
        public void UpdateStats()
        {
            carStatsWithUpgrades.EngineToqrue = carBaseStats.EngineToqrue + (carProgress.EngineTorqueCurrentUpgrade * EngineToqruePerUpgrade);
            carStatsWithUpgrades.MaxSpeed = carBaseStats.MaxSpeed + (carProgress.MaxSpeedCurrentUpgrade * MaxSpeedPerUpgrade);
            carStatsWithUpgrades.Nitro = carBaseStats.Nitro + (carProgress.NitroCurrentUpgrade * NitroPerUpgrade);
        }

        /// <summary>
        /// Changes only the in-memory flag; Save must be called to persist it.
        /// </summary>
        public void Unlock()
        {
            carProgress.Unlocked = true;
        }

        public bool GetUnlocked()
        {
            return carProgress.Unlocked;
        }

        /// <summary>
        /// When no saved entry exists, the existing carProgress (the serialized default) is kept.
        /// </summary>
        public void Load()
        {
            if (prefix == string.Empty)
            {
                prefix = ReturnUniqueName();
            }

            if (PlayerPrefs.HasKey(prefix))
            {
                carProgress = PlayerPrefsSerializer.Load<CarProgress>(prefix);
            }
        }

        public void Save()
        {
            if (prefix == string.Empty)
            {
                prefix = ReturnUniqueName();
            }

            PlayerPrefsSerializer.Save(prefix, carProgress);
        }

        /// <summary>
        /// Deletes the saved progress and starts this car's progress anew.
        /// </summary>
        public void Clear()
        {
            // carStatsWithUpgrades is left as it was; UpdateStats rebuilds it from the new, empty
            // progress.
            carProgress = new CarProgress();

            PlayerPrefs.DeleteKey(ReturnUniqueName());
        }


        /// <summary>
        /// Puts the texture into the "_DetailAlbedoMap" slot of the body material and of each
        /// spoiler material, then records the index.
        /// </summary>
        public void ChangeCarColor(Color color, int index,Texture2D tex)
        {
            PlayerPrefabBodyMat.SetTexture("_DetailAlbedoMap", tex);

            if (SpoilerPrefabMats != null)
            {
                for (int i = 0; i < SpoilerPrefabMats.Length; i++)
                {
                    SpoilerPrefabMats[i].SetTexture("_DetailAlbedoMap", tex);
                }
            }

            // The index is stored under prefix + "ColorIndex", the same key CurrentColorIndex
            // reads.
            if (prefix == string.Empty)
            {
                prefix = ReturnUniqueName();
            }
            ColorIndex = index;
            PlayerPrefs.SetInt(prefix + "ColorIndex", index);

        }

        /// <summary>
        /// Returns the saved paint index, or DefaultColorIndex when this car has never been
        /// painted.
        /// </summary>
        public int CurrentColorIndex()
        {
            if(prefix == string.Empty)
            {
                prefix = ReturnUniqueName();
            }

            return PlayerPrefs.GetInt(prefix + "ColorIndex", DefaultColorIndex);
        }
    }

    /// <summary>
    /// Serializable holder for a colour list and a selected index. SetColors stores the reference
    /// to the given array without copying it.
    /// </summary>
    [System.Serializable]
    public class CarPaintConfig
    {
        public Color[] Colors;

        private int colorIndex;
        public int ColorIndex
        {
            get
            {
                return colorIndex;
            }

            set
            {
                colorIndex = value;
            }
        }

        public void SetColors(Color[] colors)
        {
            Colors = colors;
        }
    }
}
