// Stands in for the phone platform's services (ads, in-app billing, sign-in, leaderboard, analytics,
// quitting to the hosting app), which are not rebuilt here. Each request prints one line and is
// answered at once. Purchases answer unpaid: only a test's own call to PayNextPurchase changes that.
using UnityEngine;

public static class PhonePlatform
{
    static bool sNextPurchasePaid;
    static int sBestScore;

    /// <summary>Set by a test to make the next video ads fail.</summary>
    public static bool VideoAdsFail;

    /// <summary>For tests only: the next purchase is paid.</summary>
    public static void PayNextPurchase() => sNextPurchasePaid = true;

    /// <summary>Handles a request and gives the platform's answer, "true" or "false".</summary>
    public static string Request(eEXTERNAL_REQ_TYPE pRequest, string pData)
    {
        Debug.Log("[platform] " + pRequest + " " + pData);
        switch (pRequest)
        {
            case eEXTERNAL_REQ_TYPE.Show_Video_Ads:
                return VideoAdsFail ? "false" : "true";
            case eEXTERNAL_REQ_TYPE.Send_Score:
                if (int.TryParse(pData, out int lScore) && lScore > sBestScore) sBestScore = lScore;
                return "true";
            case eEXTERNAL_REQ_TYPE.Show_Score:
                Debug.Log("[platform] best score " + sBestScore);
                return "true";
            case eEXTERNAL_REQ_TYPE.InAppConsumable:
            case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
                bool lPaid = sNextPurchasePaid;
                sNextPurchasePaid = false;
                return lPaid ? "true" : "false";
            case eEXTERNAL_REQ_TYPE.ApplicationQuit:
                Application.Quit();
                return "true";
            default:
                return "true";
        }
    }
}
