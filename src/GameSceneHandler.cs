/*
 * Per-scene setup that runs on Start: it resets the shared ball and menu counters in
 * FentaNorConstants and sends ads SDK initialize or de-initialize requests through
 * ExternalInterfaceHandler, depending on _AdsEnable. _eGameStates is set per scene and read by
 * FentaNorHandler through the static Instance.
 */
using UnityEngine;

public class GameSceneHandler : MonoBehaviour
{

    public enum eGameStates
    {
        None,
        NormalMode,
        M_Sports_Mode
    }

    public eGameStates _eGameStates;
    public static GameSceneHandler Instance;

    private GameManager mgameManager;


    public bool _AdsEnable;
    void Awake()
    {
        Instance = this;
    }
    // Use this for initialization
    void Start()
    {
        if (FentaNorConstants._BallEnvReset)
        {
            Debug.Log("Reset Value");
            Debug.Log(FentaNorConstants._BallCount);
            FentaNorConstants._BallCount = 0;
            FentaNorConstants._BallEnvReset = false;
        }

        // Non-sports scenes zero the menu load count; sports scenes raise it by one a second after
        // Start, and FentaNorHandler.LoadScene reads that count.
        if (_eGameStates != eGameStates.M_Sports_Mode)
        {
            FentaNorConstants._FentaNorMenuLoadCount = 0;
        }
        else
        {
            Invoke("UpdateValue", 1f);
        }

        if (_AdsEnable)
        {
            if (!FentaNorConstants._AdsLoaded)
            {
                // _AdsLoaded makes each request fire once per change: Initialize is skipped on
                // scene index 0 and while already loaded, and de-initialize is sent only when
                // loaded.
                if(Application.loadedLevel != 0)
                {
                    FentaNorConstants._AdsLoaded = true;
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Initialize, string.Empty);
                    Debug.Log("Unity Initialize");
                }
            }
        }
        else
        {
            if (FentaNorConstants._AdsLoaded)
            {
                FentaNorConstants._AdsLoaded = false;
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.DInitExternalAdsSDK, string.Empty);
                Debug.Log("Unity DiInitialize");
            }
        }
    }

    void UpdateValue()
    {
        FentaNorConstants._FentaNorMenuLoadCount++;
    }


}
