// Stands in for the ads/analytics SDK façade AldeniaManager (aldeniaSDK, logSender): shows no ad, logs through LogSender.
using UnityEngine;

public class AldeniaManager
{
    private static AldeniaManager _instance;

    public static AldeniaManager instance {
        get {
            if (_instance == null) {
                _instance = new AldeniaManager();
            }
            return _instance;
        }
    }

    public AldeniaSDK aldeniaSDK = new AldeniaSDK();
    public LogSender logSender = new LogSender();
}

public class AldeniaSDK
{
    public void ShowInitAdBuyPosition(int position)
    {
        Debug.Log("Ads: buy position " + position + " (no ads in this build)");
    }
}
