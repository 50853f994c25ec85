// Stand-in for the ad SDK (interstitial "chaping" ads) that the game reaches through ManageAdRemoteSet.ChoosenOne.
// There is no ad network here: no ad is ever ready or shown, and a caller's callback is told so (false).
using System;

public class ManageAdRemoteSet
{
    public static readonly ManageAdRemoteSet ChoosenOne = new ManageAdRemoteSet();

    private ManageAdRemoteSet()
    {
    }

    /// <summary>
    /// Asks the ad network for an interstitial; onRequested(true) means one is ready for PlayAd. There is no ad network
    /// here, so onRequested (if given) gets false at once.
    /// </summary>
    public void RequestAd(Action<bool> onRequested)
    {
        if (onRequested != null)
        {
            onRequested(false);
        }
    }

    /// <summary>Shows an interstitial ad; here there is no ad to show, so onAdClosed (if given) gets false at once.</summary>
    public void PlayAd(Action<bool> onAdClosed)
    {
        if (onAdClosed != null)
        {
            onAdClosed(false);
        }
    }
}
