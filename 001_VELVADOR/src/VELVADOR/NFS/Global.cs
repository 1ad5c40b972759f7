using UnityEngine;
using TorviMex.Racing;

namespace VELVADOR.NFS
{
    /// <summary>
    /// Game-wide settings and the player's currency, reachable from any scene.
    /// </summary>
    public static class Global
    {
        /// <summary>
        /// Whether speeds show in km/h; kept in PlayerPrefs, km/h when never set.
        /// </summary>
        public static bool UseKmMetricState
        {
            get
            {
                return PlayerPrefs.GetInt("UseKmMetricState", 1) == 1;
            }
            set
            {
                PlayerPrefs.SetInt("UseKmMetricState", value ? 1 : 0);
            }
        }

        /// <summary>
        /// The gold of the game database's currency.
        /// </summary>
        public static int Gold
        {
            get
            {
                return Database.Currency.Gold;
            }
            set
            {
                Database.Currency.Gold = value;
            }
        }

        /// <summary>
        /// Adds money to the game database's currency.
        /// </summary>
        public static void AddMoney(int amount)
        {
            Database.AddMoney(amount);
        }

        private static RaceGameDatabase Database
        {
            get
            {
                return Resources.Load("RaceGameDatabase") as RaceGameDatabase;
            }
        }
    }
}
