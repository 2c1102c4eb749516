/// <summary>
/// The requests the game sends to the phone platform through ExternalInterfaceHandler.
/// </summary>
public enum eEXTERNAL_REQ_TYPE
{
	Show_FullScreen_Ads,
	Show_Banner_Bottom_Ads,
	Show_Banner_Top_Ads,
	Show_Video_Ads,
	Initialize,
	DInitExternalAdsSDK,
	GoogleAnalyticsScreen,
	GoogleAnalyticsEvent,
	Send_Score,
	Show_Score,
	InAppConsumable,
	InAppNonConsumable,
	SignIn,
	SignOut,
	ApplicationQuit,
}

/// <summary>
/// The kind of build; each shows its own buttons and takes its own branch on a hit.
/// </summary>
public enum eEXTERNAL_Build_Type
{
	Free,
	Premium,
	FreeWithOutIAP,
	Custom,
	CustomWithQuit,
	CustomWithIAP,
	Demo,
	Developer,
}

public enum eEXTERNAL_BackGround_FullAds
{
	DeActivate,
	Activate,
}
