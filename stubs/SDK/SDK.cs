// Stand-in for the ad SDK (an ad service): there is no ad network here, so an ad is ready only when the host says so,
// and the store pages are only logged.
using UnityEngine;

public class SDKComponent : MonoBehaviour
{
    public virtual void OnRewardAdCompleted() {}
}

public class SDKManager
{
    static SDKManager instance;

    // Set by the host to say a reward ad is ready.
    public bool rewardAdReady;

    public static SDKManager Instance()
    {
        if (instance == null) instance = new SDKManager();
        return instance;
    }

    public bool IsRewardAdReady() { return rewardAdReady; }

    // A ready ad plays at once and rewards the target.
    public void WatchRewardAd(SDKComponent target)
    {
        if (IsRewardAdReady()) target.OnRewardAdCompleted();
    }
}

public static class MoreGameButton
{
    public static void OpenMoreGames(bool option, string argument)
    {
        Debug.Log("MoreGameButton: the more-games page would open");
    }
}

public static class RatemeButton
{
    public static void ShowGameRatePage()
    {
        Debug.Log("RatemeButton: the rate page would open");
    }
}
