using UnityEngine;

/// <summary>
/// Sends the game's requests to the phone platform and hands its answers to the caller's callback.
/// A request that the AdsHandler on this object refuses is dropped.
/// </summary>
public class ExternalInterfaceHandler : MonoBehaviour
{
    public static ExternalInterfaceHandler Instance;

    public eEXTERNAL_Build_Type BuildType;
    public eEXTERNAL_BackGround_FullAds ExternalBackGroundAds;

    public bool IsUserSignedIn { get; private set; }

    AdsHandler mAdsHandler;

    void Awake()
    {
        Instance = this;
        mAdsHandler = GetComponent<AdsHandler>();
    }

    public void SendRequest(eEXTERNAL_REQ_TYPE pRequest, string pData = "", System.Action<eEXTERNAL_REQ_TYPE, string, string> pCallback = null)
    {
        if (!mAdsHandler.IsAdsDisplayAllowed(pRequest))
        {
            return;
        }
        string lStatus = PhonePlatform.Request(pRequest, pData);
        if (lStatus == "true" && (pRequest == eEXTERNAL_REQ_TYPE.SignIn || pRequest == eEXTERNAL_REQ_TYPE.SignOut))
        {
            IsUserSignedIn = pRequest == eEXTERNAL_REQ_TYPE.SignIn;
        }
        if (pCallback != null)
        {
            pCallback(pRequest, pData, lStatus);
        }
    }
}
