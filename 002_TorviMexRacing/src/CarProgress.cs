/*
 * Holds one car's saved progress: whether it is unlocked, four cost and upgrade factors, and the
 * current upgrade level for engine torque, max speed, nitro and handling. CarConfig saves and
 * loads the whole object through PlayerPrefsSerializer and reads the levels when it computes
 * upgraded stats. Because the class is serializable and its fields carry SerializeField, new
 * CarProgress() (as in CarConfig.Clear) starts with every value at zero and unlocked set to false.
 */
using TorviMex.Core;
using UnityEngine;
namespace TorviMex.Racing
{

    [System.Serializable]
    public class CarProgress : IUnlockable
    {

        /// <summary>
        /// Read by CarConfig.GetUnlocked and CarInformation to decide whether the car is shown as
        /// available.
        /// </summary>
        [SerializeField]
        private bool unlocked;

        /// <summary>
        /// Stored factors that are saved with the rest of the progress.
        /// </summary>
        [SerializeField]
        private float upgradeCostFactor;
        [SerializeField]
        private float engineTorqueUpgradeFactor;
        [SerializeField]
        private float maxSpeedUpgradeFactor;
        [SerializeField]
        private float nitroUpgradeFactor;

        /// <summary>
        /// Current upgrade levels. CarConfig.UpgradeStat keeps the torque, speed and nitro levels
        /// between their value and MaxUpgradeValue; these setters accept any value.
        /// </summary>
        [SerializeField]
        private int engineTorqueCurrentUpgrade;
        [SerializeField]
        private int maxspeedCurrentUpgrade;
        [SerializeField]
        private int nitroCurrentUpgrade;
        [SerializeField]
        private int handlingCurrentUpgrade;

        public float UpgradeCostFactor
        {
            get
            {
                return upgradeCostFactor;
            }
            set
            {
                upgradeCostFactor = value;
            }
        }

        public int EngineTorqueCurrentUpgrade
        {
            get
            {
                return engineTorqueCurrentUpgrade;
            }
            set
            {
                engineTorqueCurrentUpgrade = value;
            }
        }

        public int MaxSpeedCurrentUpgrade
        {
            get
            {
                return maxspeedCurrentUpgrade;
            }
            set
            {
                maxspeedCurrentUpgrade = value;
            }
        }

        public int NitroCurrentUpgrade
        {
            get
            {
                return nitroCurrentUpgrade;
            }
            set
            {
                nitroCurrentUpgrade = value;
            }
        }

        public int HandlingCurrentUpgrade
        {
            get
            {
                return handlingCurrentUpgrade;
            }
            set
            {
                handlingCurrentUpgrade = value;
            }
        }

        public float EngineTorqueUpgradeFactor
        {
            get
            {
                return engineTorqueUpgradeFactor;
            }
            set
            {
                engineTorqueUpgradeFactor = value;
            }
        }

        public float MaxSpeedUpgradeFactor
        {
            get
            {
                return maxSpeedUpgradeFactor;
            }
            set
            {
                maxSpeedUpgradeFactor = value;
            }
        }

        public float NitroUpgradeFactor
        {
            get
            {
                return nitroUpgradeFactor;
            }
            set
            {
                nitroUpgradeFactor = value;
            }
        }

        public bool Unlocked
        {
            get
            {
                return unlocked;
            }

            set
            {
                unlocked = value;
            }
        }
    }

}
