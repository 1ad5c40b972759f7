/*
 * Four serialized fields carry a race's choices from the menu into the race scene, each behind a
 * pass-through property. GaragePanel.ChooseCar sets the car and prefab together, and
 * LevelSelect.ChooseLevel sets the level and scene together, so each pair stays matched.
 */
using UnityEngine;

namespace TorviMex.Racing
{
    /// <summary>
    /// The race chosen in the menu: the level, its scene, the car and the car's prefab.
    /// </summary>
    [System.Serializable]
    public class RaceInformation
    {
        [SerializeField]
        private RaceLevelConfig levelConfig;
        [SerializeField]
        private CarConfig currentCarConfig;
        /// <summary>
        /// Starts empty rather than null until a level is chosen.
        /// </summary>
        [SerializeField]
        private string sceneName = string.Empty;
        [SerializeField]
        private GameObject playerPrefab;

        /// <summary>
        /// BuildRace reads the opponent count through this, so it must be set before a race scene
        /// is built.
        /// </summary>
        public RaceLevelConfig LevelConfig
        {
            get
            {
                return levelConfig;
            }
            set
            {
                levelConfig = value;
            }
        }

        public CarConfig CurrentCarConfig
        {
            get
            {
                return currentCarConfig;
            }
            set
            {
                currentCarConfig = value;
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

        public GameObject PlayerPrefab
        {
            get
            {
                return playerPrefab;
            }
            set
            {
                playerPrefab = value;
            }
        }
    }
}
