using UnityEngine;

namespace VELVADOR.NFS
{
    /// <summary>
    /// Shows an interstitial ad through the IShowAd on the same object, while ads are enabled.
    /// </summary>
    public class ShowAd : MonoBehaviour
    {
        public MonetizationDatabase MonetizationDatabase;

        /// <summary>
        /// Shows an ad unless ads are turned off.
        /// </summary>
        public void ShowAdMethod()
        {
            if (MonetizationDatabase == null)
            {
                MonetizationDatabase = Resources.Load("MonetizationDatabase") as MonetizationDatabase;
            }

            IShowAd ad = GetComponent(typeof(IShowAd)) as IShowAd;
            if (MonetizationDatabase.AdsEnabled && ad != null)
            {
                ad.Show();
            }
        }
    }
}
