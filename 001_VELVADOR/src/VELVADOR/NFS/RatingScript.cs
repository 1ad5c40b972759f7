using UnityEngine;

namespace VELVADOR.NFS
{
    /// <summary>
    /// Counts the sessions the player started, for asking for a rating.
    /// </summary>
    public static class RatingScript
    {
        /// <summary>
        /// Sessions started, kept in PlayerPrefs.
        /// </summary>
        public static int SessionsStarted
        {
            get
            {
                return PlayerPrefs.GetInt("SessionsStarted", 0);
            }
            set
            {
                PlayerPrefs.SetInt("SessionsStarted", value);
            }
        }
    }
}
