// Stands in for the Supersonic ad network's plug-in: ads are not rebuilt here. No ad is shown; a
// rewarded video counts as watched, and the offer wall has no offers.
using UnityEngine;
using VELVADOR;
using VELVADOR.NFS;

/// <summary>
/// The ad network: interstitials, rewarded videos and the offer wall.
/// </summary>
public class SuperSonicBehaviour : MonoBehaviour, IShowAd
{
    public event System.Action OnFailCallBack;
    public event System.Action OnCloseCallBack;

    private int rewardForVideo;

    /// <summary>
    /// Starts the network with the app key and the rewards of the offer wall and the video.
    /// </summary>
    public void Init(string appKey, int offerwallReward, int videoReward)
    {
        rewardForVideo = videoReward;
        Debug.Log("SuperSonic: started with key " + appKey);
    }

    /// <summary>
    /// No ad is shown here: the ad closes at once.
    /// </summary>
    public void Show()
    {
        Debug.Log("SuperSonic: interstitial ad (none shown here)");
        if (OnCloseCallBack != null)
        {
            OnCloseCallBack();
        }
    }

    /// <summary>
    /// The video counts as watched and pays its reward.
    /// </summary>
    public void ShowRewardedVideo()
    {
        Debug.Log("SuperSonic: rewarded video watched");
        Global.AddMoney(rewardForVideo);
    }

    /// <summary>
    /// The offer wall has no offers here, so it pays nothing.
    /// </summary>
    public void ShowOfferWall()
    {
        Debug.Log("SuperSonic: offer wall has no offers");
    }
}
