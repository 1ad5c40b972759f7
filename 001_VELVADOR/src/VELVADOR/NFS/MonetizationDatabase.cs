using UnityEngine;

namespace VELVADOR.NFS
{
    /// <summary>
    /// Asset of the monetization settings: links, in-app purchases, the ad network key, the ad
    /// rewards and whether ads are shown.
    /// </summary>
    public class MonetizationDatabase : ScriptableObject
    {
        [SerializeField]
        private string moreGamesLink = string.Empty;
        [SerializeField]
        private IAPItem[] iapItems;
        [SerializeField]
        private string superSonicApplicationKey = string.Empty;
        [SerializeField]
        private int amountForOfferWall;
        [SerializeField]
        private int amountForWatchingVideo;
        [SerializeField]
        private bool adsEnabled = true;

        /// <summary>
        /// Whether ads are shown; a paid purchase turns them off.
        /// </summary>
        public bool AdsEnabled
        {
            get
            {
                return adsEnabled;
            }
            set
            {
                adsEnabled = value;
            }
        }

        public string GetMoreGamesLink()
        {
            return moreGamesLink;
        }

        public IAPItem[] GetIAPItems()
        {
            return iapItems;
        }

        public string GetSuperSonicApplicationKey()
        {
            return superSonicApplicationKey;
        }

        public int GetAmountForOfferWall()
        {
            return amountForOfferWall;
        }

        public int GetAmountForWatchingVideo()
        {
            return amountForWatchingVideo;
        }
    }
}
