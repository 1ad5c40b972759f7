/*
 * Defines a game mode: a name, mode type, opponent type and count, and description text.
 * RaceLevelConfig references one per level and uses its ToString() when it builds the level's save
 * key. The properties store and return the serialized fields without checks.
 */
using TorviMex.Core;
using UnityEngine;
namespace TorviMex.Racing
{

    public class GameModeConfig : Config
    {

        /// <summary>
        /// Starts as an empty string rather than null.
        /// </summary>
        [SerializeField]
        private string gameModeName = string.Empty;

        [SerializeField]
        private GameModeType gameModeType;

        /// <summary>
        /// New assets default to OpponentType.Racer.
        /// </summary>
        [SerializeField]
        private OpponentType opponentType = OpponentType.Racer;

        [SerializeField]
        private int opponentAmount;

        [SerializeField]
        private string gameModeDescription;


        public string GameModeName
        {
            get
            {
                return gameModeName;
            }

            set
            {
                gameModeName = value;
            }
        }

        public GameModeType GameModeType
        {
            get
            {
                return gameModeType;
            }

            set
            {
                gameModeType = value;
            }
        }

        public OpponentType OpponentType
        {
            get
            {
                return opponentType;
            }

            set
            {
                opponentType = value;
            }
        }

        public int OpponentAmount
        {
            get
            {
                return opponentAmount;
            }

            set
            {
                opponentAmount = value;
            }
        }

        public string GameModeDescription
        {
            get
            {
                return gameModeDescription;
            }

            set
            {
                gameModeDescription = value;
            }
        }
    }
}
