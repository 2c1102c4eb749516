/// <summary>
/// Static fields hold flags, counters and identifier strings shared by the FentaNor handler and the
/// scene scripts; because they are static, they keep their values across Application.LoadLevel
/// reloads.
/// </summary>
public static class FentaNorConstants
{
    public static bool _GUILoad;
    public static bool _BallEnvReset;
    public static int _BallCount;
    public static int _FentaNorMenuLoadCount;
    public static bool _AdsLoaded;
    public static bool _OnLaunchLoaded;
    public static bool _BackButtonEnable;

    public static string FENTANOR_GAME_ID = "YOUR_FENTANOR_GAME_ID";
    public static string FENTANOR_GAME_SECRET_IOS = "YOUR_FENTANOR_GAME_SECRET_IOS";
    public static string FENTANOR_GAME_SECRET_ANDROID = "YOUR_FENTANOR_GAME_SECRET_ANDROID";
}
