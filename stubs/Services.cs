// Stand-ins for the services the game calls and that are not rebuilt here: the Android toast
// plugin (ToastPlugin), the ad service (AdsLoader: prints each request, shows no ad, so no reward
// follows) and the billing service (PurchasingScript: every purchase answers unpaid).
using UnityEngine;

namespace ToastPlugin
{
    public static class ToastHelper
    {
        public static void ShowToast(string text, bool isLong)
        {
            Debug.Log("Toast: " + text);
        }
    }
}

public class AdsLoader
{
    public static AdsLoader instance = new AdsLoader();

    public void FreeCash()
    {
        Request("FreeCash");
    }

    public void GameOverHome_Ads()
    {
        Request("GameOverHome");
    }

    public void GameOverNext_Ads()
    {
        Request("GameOverNext");
    }

    public void GameOverRestart_Ads()
    {
        Request("GameOverRestart");
    }

    private void Request(string placement)
    {
        Debug.Log("Ad requested: " + placement + " (stand-in: no ad shown, no reward)");
    }
}

public class PurchasingScript
{
    public static PurchasingScript Instance = new PurchasingScript();

    public void BuyProductID(string productId)
    {
        Debug.Log("Purchase of " + productId + " not paid (billing stand-in): nothing granted");
    }
}
