/*
 * Three serialized private fields hold the level's stars, completion time and unlock flag, and
 * each property's getter and setter pass the value straight through, so Unity's serializer and
 * callers share one copy.
 */
using UnityEngine;

namespace TorviMex.Racing
{
    /// <summary>
    /// Saved progress of one level, written and read by RaceLevelConfig.Save and Load.
    /// </summary>
    [System.Serializable]
    public class LevelProgress
    {
        [SerializeField]
        private int stars;
        [SerializeField]
        private float timeCompleted;
        [SerializeField]
        private bool unlocked;

        /// <summary>
        /// Stored exactly as given; nothing here clamps the count to a range.
        /// </summary>
        public int Stars
        {
            get
            {
                return stars;
            }
            set
            {
                stars = value;
            }
        }

        public float TimeCompleted
        {
            get
            {
                return timeCompleted;
            }
            set
            {
                timeCompleted = value;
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
