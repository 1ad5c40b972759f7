/*
 * Holds the player's two balances as serialized ints behind pass-through properties; Global.Gold
 * reads and writes the gold of the database's instance.
 */
using UnityEngine;

namespace TorviMex.Core
{
    /// <summary>
    /// The player's money and gold.
    /// </summary>
    [System.Serializable]
    public class Currency
    {
        [SerializeField]
        private int money;
        [SerializeField]
        private int gold;

        /// <summary>
        /// Setters accept any int, negatives included.
        /// </summary>
        public int Money
        {
            get
            {
                return money;
            }
            set
            {
                money = value;
            }
        }

        public int Gold
        {
            get
            {
                return gold;
            }
            set
            {
                gold = value;
            }
        }
    }
}
