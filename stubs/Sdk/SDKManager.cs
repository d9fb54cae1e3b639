// Stands in for the ads/analytics SDK manager (SDKManager.instance.sdkInstance): logs the reports, shows no ad.
using UnityEngine;

public class SDKManager
{
    private static SDKManager _instance;

    public static SDKManager instance {
        get {
            if (_instance == null) {
                _instance = new SDKManager();
            }
            return _instance;
        }
    }

    public SdkInstance sdkInstance = new SdkInstance();
}

public class SdkInstance
{
    /// <summary>
    /// Reports a purchase made with game currency (count of item for price of currency).
    /// </summary>
    public void buy(string item, int count, string currency, int price)
    {
        Debug.Log("Analytics: bought " + count + " " + item + " for " + price + " " + currency);
    }

    public void ShowBannerAd(bool show)
    {
    }

    public void ShowInterstitialAd(bool show)
    {
        Debug.Log("Ads: interstitial " + (show ? "shown" : "hidden") + " (no ads in this build)");
    }
}
