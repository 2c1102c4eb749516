/*
 * Runs the game-over screen. Awake hides buttons by build type, shows the elapsed game time, asks
 * ExternalInterfaceHandler for banner and full-screen ads, and records when the screen appeared.
 * Start restores the sound toggle from the PlayerPrefs key "Sounds", sends the score and removes a
 * leftover slow-motion object, and Update switches the music to the game-over clip once. Button
 * presses reach OnSelectedEvent and are dispatched by GameObject name. Purchase and sign-in
 * requests go out through ExternalInterfaceHandler, and their results come back in Reciever or
 * ExternalCallback, which update PlayerPrefs, the sign-in label and the buttons' enabled state.
 */
using UnityEngine;

public class MyGameOverScreen : GUIItemsManager {
    /// <summary>
    /// Set in Awake, so it refers to the most recently awakened instance.
    /// </summary>
    public static MyGameOverScreen _instance;
    /// <summary>
    /// Records the name of the last item handled while the manager was Settled, and is passed on to
    /// ButtonEvent.
    /// </summary>
    private string clickedButtonName = string.Empty;

    [SerializeField]
    private GUIText GoogleSignInText;
    [SerializeField]
    private GUITexture mGoogleLogoImage;
    [SerializeField]
    private GUIItemButton mGoogleSignInButton;

    public AudioClip buttonPressClip;
    private AudioSource gamemusic;
    public AudioClip onGameOverSound, onGameStartClip;
    /// <summary>
    /// Time.time when Start ran; Update measures delay from here.
    /// </summary>
    private float loadTime;
    public float delay;
    /// <summary>
    /// Latches after the game-over clip starts, so Update starts it only once per instance.
    /// </summary>
    private bool changed;
    public GameObject HighScoreAndroid;
    public GameObject ReturnToMenu;
    public GUIItemButton _CashPlay, _RePlay, _Status, _HighScoreIOS, _HighScoreAndroid;
    public static int _IRate;
    [SerializeField]
    private GUIText _TimeTaken;
    [SerializeField]
    private GUIItemButton mRemoveAds;
    public GameObject HomebuttonHide;

    [SerializeField]
    private GameObject soundObject;

    [SerializeField]
    private GameObject OptOutBtn;
    private GameManager mGameManager;
    private SoundManagerFinal mSoundManagerFinal;
    private StatusOfGame mStatusOfGame;


    private bool mIsFullAdsRequired = true;
    /// <summary>
    /// Real time since startup at Awake, which Time.timeScale does not affect.
    /// </summary>
    public float _GameOverTime;
    public GameObject _PlayButton;
    public GameObject _RetryBtn;
    /// <summary>
    /// Runs on every enable, so the Home button follows the current "Modes" value each time the
    /// screen is shown, hidden only for "Tournament".
    /// </summary>
    private void OnEnable() {
        if (PlayerPrefs.GetString("Modes") == "Tournament") {
            HomebuttonHide.SetActive(false);
        }
        else {
            HomebuttonHide.SetActive(true);
        }
    }

    private void Awake() {
        _instance = this;
        // A zero-delay Invoke runs CustomType after Awake instead of inline.
        Invoke("CustomType", 0);
        // These three custom builds also get the same widgets hidden in CustomType; this block
        // hides them at once.
        if (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Custom ||
            ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.CustomWithQuit ||
            ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.CustomWithIAP) {
            GoogleSignInText.gameObject.SetActive(false);
            mGoogleLogoImage.gameObject.SetActive(false);
            mGoogleSignInButton.gameObject.SetActive(false);
            HighScoreAndroid.gameObject.SetActive(false);
        }

        // These builds keep only the Android high-score button.
        if (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Free ||
            ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Premium ||
            ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.FreeWithOutIAP) {
            _HighScoreIOS.gameObject.SetActive(false);
        }

        UpdateSignInStatus();
        mStatusOfGame = StatusOfGame.instance;
        // Truncates to two decimals, e.g. 12.3456 becomes 1234.56, then 1234 as an int, then
        // 12.34, followed by a space.
        _TimeTaken.text = (int)(mStatusOfGame._GameTime * 100f) * 0.01f + " ";
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        mGameManager = GameManager.instance;
        mSoundManagerFinal = SoundManagerFinal.Instance;
        mIsFullAdsRequired = true;
        ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty, null);
        // Requests a top banner and a full-screen ad with argument "3", both without a callback.
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "3", null);
        _GameOverTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// Shows the play button only when FentaNorHandler's _PlayAgainLoad is set, and re-enables its
    /// texture and button components along with the object.
    /// </summary>
    public void PlayButtonEnable() {
        if (FentaNorHandler.Instance._PlayAgainLoad) {
            _PlayButton.SetActive(true);
            _PlayButton.GetComponent<GUITexture>().enabled = true;
            _PlayButton.GetComponent<GUIItemButton>().enabled = true;
        }
    }

    /// <summary>
    /// Schedules PlayButtonEnable two seconds later. Each call queues another Invoke.
    /// </summary>
    public void EnableButtton() {
        Invoke("PlayButtonEnable", 2f);
    }


    public void DisableButton() {
        _PlayButton.SetActive(false);
    }
    private void Start() {
        Init();

        //send screen tracking for google analytics
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsScreen, "GameOverScreen", null);
        GUIToggleButton soundToggle = soundObject.GetComponent<GUIToggleButton>();
        // Relies on Awake having already set mGameManager, since Start runs after Awake.
        gamemusic = mGameManager._MainAudioSource;
        loadTime = Time.time;

        // 0 means sound on, and a missing key also reads as 0. The object's name becomes "On" or
        // "Off", which is what OnSelectedEvent matches.
        if (PlayerPrefs.GetFloat("Sounds") == 0) {
            soundObject.name = "On";
            soundObject.GetComponent<GUITexture>().texture = soundToggle._TextureForState[0];
            AudioListener.volume = 1.0f;
        }
        else {
            soundObject.name = "Off";
            soundObject.GetComponent<GUITexture>().texture = soundToggle._TextureForState[1];
            AudioListener.volume = 0.0f;
        }

        //send score
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Score, string.Empty + (int)(MyInGameElements.instance.gameTime * 1000), null);

        GameObject mShowSlowMotion = GameObject.Find("SlowMotion(Clone)");
        if (mShowSlowMotion != null) {
            Destroy(mShowSlowMotion);
        }
    }


    /// <summary>
    /// Free hides remove-ads only after it has been bought. Among the listed cases, only
    /// CustomWithQuit keeps ReturnToMenu visible.
    /// </summary>
    private void CustomType() {
        switch (ExternalInterfaceHandler.Instance.BuildType) {
            case eEXTERNAL_Build_Type.Free:if (PlayerPrefs.GetInt("removeAdds") == 1) {
                    mRemoveAds.gameObject.SetActive(false);
                }

                ReturnToMenu.SetActive(false);
                break;

            case eEXTERNAL_Build_Type.Premium:
                mRemoveAds.gameObject.SetActive(false);
                ReturnToMenu.SetActive(false);
                break;

            case eEXTERNAL_Build_Type.Custom:
                HighScoreAndroid.gameObject.SetActive(false);
                mRemoveAds.gameObject.SetActive(false);

                GoogleSignInText.gameObject.SetActive(false);
                mGoogleLogoImage.gameObject.SetActive(false);
                mGoogleSignInButton.gameObject.SetActive(false);

                ReturnToMenu.SetActive(false);
                break;

            case eEXTERNAL_Build_Type.CustomWithQuit:
                HighScoreAndroid.gameObject.SetActive(false);
                mRemoveAds.gameObject.SetActive(false);
                GoogleSignInText.gameObject.SetActive(false);
                mGoogleLogoImage.gameObject.SetActive(false);
                mGoogleSignInButton.gameObject.SetActive(false);

                break;

            case eEXTERNAL_Build_Type.CustomWithIAP:
                HighScoreAndroid.gameObject.SetActive(false);
                mRemoveAds.gameObject.SetActive(false);
                GoogleSignInText.gameObject.SetActive(false);
                mGoogleLogoImage.gameObject.SetActive(false);
                mGoogleSignInButton.gameObject.SetActive(false);

                ReturnToMenu.SetActive(false);
                break;

            case eEXTERNAL_Build_Type.FreeWithOutIAP:
                mRemoveAds.gameObject.SetActive(false);
                ReturnToMenu.SetActive(false);
                break;
        }
    }

    private void Update() {
        // Switches to the game-over clip once delay seconds have passed since Start.
        if (Time.time - loadTime >= delay) {
            if (!changed) {
                gamemusic.clip = onGameOverSound;
                gamemusic.Play();
                changed = true;
            }
        }

        if (Input.GetKeyDown(KeyCode.Escape)) {
            // Escape returns to "Impossible 3D" only when the loaded level index is 1.
            if (Application.loadedLevel == 1) {
                Application.LoadLevel("Impossible 3D");
            }
        }
    }

    public override void OnSelectedEvent(GUIItem item) {
        Debug.Log("OnSelected Event : " + item.name);
        // Presses are ignored unless the base manager state is Settled. Names must match exactly,
        // including the trailing space in "GoogleSignInButton ".
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled) {

            clickedButtonName = item.name;
            if (item.name == "PlayAgain") {
                Debug.Log("PlayAgain");
                // ButtonEvent resets and restarts play, then re-enables the buttons. In
                // M_Sports_Mode, FentaNorHandler is also told that a game started.
                ButtonEvent(clickedButtonName);
                mSoundManagerFinal.PlaySFX(eSFXType.Button_Click);

                if (GameSceneHandler.Instance._eGameStates == GameSceneHandler.eGameStates.M_Sports_Mode) {
                    FentaNorHandler.Instance.fentaNorGameStarted();
                }
            }
            else if (item.name == "Off") {
                // Stores 1 to mean muted.
                PlayerPrefs.SetFloat("Sounds", 1f);
                AudioListener.volume = 0.0f;
            }
            else if (item.name == "On") {
                // Stores 0 to mean sound on, restores the volume and restarts the main music.
                PlayerPrefs.SetFloat("Sounds", 0f);
                AudioListener.volume = 1.0f;
                mGameManager._MainAudioSource.Play();
                mSoundManagerFinal.PlaySFX(eSFXType.Button_Click);
            }
            else if (item.name == "Attempts0") {
                // A consumable purchase; on success, Reciever resets "Attempts" to 0.
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "1", Reciever);
            }
            else if (item.name == "HighScoreAndroidButton" || item.name == "HighScoreIOSButton") {
                mSoundManagerFinal.PlaySFX(eSFXType.Button_Click);
                // ExternalCallback later re-enables the buttons and refreshes the sign-in label.
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Score, " ",
                    ExternalCallback);
            }
            else if (item.name == "RemoveAdds") {
                mSoundManagerFinal.PlaySFX(eSFXType.Button_Click);
                // On success, Reciever stores "removeAdds" as 1 and hides this button.
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppNonConsumable, "1", Reciever);
            }
            else if (item.name == "GoogleSignInButton ") {
                // Buttons stay disabled until ExternalCallback runs. The request chosen depends on
                // the sign-in state at the time of the press.
                DisableAllButtons();
                if (ExternalInterfaceHandler.Instance.IsUserSignedIn) {
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.SignOut, string.Empty,
                       ExternalCallback);
                }
                else {
                    ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.SignIn, string.Empty,
                        ExternalCallback);
                }
            }
            else if (item.name == "Setting") {
                GameManager.instance.ShowoptoutPOpup();
                // This branch does not re-enable the buttons itself; EnableInputs or
                // OnPlayerProfileCallBack can do so.
                DisableAllButtons();
            }

            else if (item.name == "Home") {
                Application.LoadLevel("Impossible 3D");
            }
            else if (item.name == "ReturnToMenu") {
                mSoundManagerFinal.PlaySFX(eSFXType.Button_Click);
                // Asks the external side to quit, without a callback.
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit, string.Empty, null);

            }
        }
    }

    private void OnPlayerProfileCallBack(string pStatus) {
        EnableAllButtons();
    }




    /// <summary>
    /// Acts only when status is exactly "true", and only for the two in-app request types; anything
    /// else leaves PlayerPrefs unchanged.
    /// </summary>
    public void Reciever(eEXTERNAL_REQ_TYPE reqType, string strData, string status) {
        switch (reqType) {
            case eEXTERNAL_REQ_TYPE.InAppConsumable:
                if (status == "true") {
                    PlayerPrefs.SetInt("Attempts", 0);
                }

                break;
            case eEXTERNAL_REQ_TYPE.InAppNonConsumable:
                if (status == "true") {
                    PlayerPrefs.SetInt("removeAdds", 1);
                    CheckRemoveAds();
                }

                break;
        }
    }

    /// <summary>
    /// Resets game status, obstacle creation and surface movement, then destroys every
    /// "stone"-tagged object and the stone spawner clone before loading "AlphaBg". It then counts
    /// the attempt and the play, starts the start clip and sends an analytics event.
    /// </summary>
    public void GamePlayAgain() {
        mStatusOfGame.Init();
        mGameManager._ObstaclesCreation.Init();
        mGameManager._SurfaceMovement.Init();

        GameObject[] obstacles = GameObject.FindGameObjectsWithTag("stone");
        foreach (GameObject obb in obstacles)
            Destroy(obb);

        Destroy(GameObject.Find("create_stone(Clone)"));
        _screenManager.LoadScreen("AlphaBg");

        // Counts up on every replay; a successful "Attempts0" purchase sets it back to 0.
        PlayerPrefs.SetInt("Attempts", PlayerPrefs.GetInt("Attempts") + 1);

        // Restores full volume before the start clip plays.
        gamemusic.volume = 1f;
        gamemusic.clip = onGameStartClip;
        gamemusic.Play();

        PlayerPrefs.SetInt("PlayTimes", PlayerPrefs.GetInt("PlayTimes") + 1);
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent, "GamePlay_OnGameStart_Play", null);
    }

    /// <summary>
    /// In M_Sports_Mode, posts FentaNorHandler's stored score once the entry animation finishes.
    /// </summary>
    public override void OnEntryAnimationCompleted() {
        if (GameSceneHandler.Instance._eGameStates == GameSceneHandler.eGameStates.M_Sports_Mode) {
            FentaNorHandler.Instance.fentaNorPostScore(FentaNorHandler.Instance._fentaNorScore);
        }
    }

    public override void OnExitAnimationCompleted() {
    }

    void EnableButton() {

        _RetryBtn.SetActive(true);
    }

    /// <summary>
    /// Only "PlayAgain" triggers a replay, but the buttons are re-enabled for any name.
    /// </summary>
    void ButtonEvent(string name) {
        if (name.Equals("PlayAgain")) {
            GamePlayAgain();
        }
        EnableAllButtons();
    }

    private void CheckRemoveAds() {
        if (PlayerPrefs.GetInt("removeAdds") == 1) {
            mRemoveAds.gameObject.SetActive(false);
        }
    }
    private void ExternalCallback(eEXTERNAL_REQ_TYPE pRequest, string data, string status) {
        // Runs for every request type, undoing the DisableAllButtons done before the sign-in
        // request.
        EnableAllButtons();
        switch (pRequest) {
            case eEXTERNAL_REQ_TYPE.SignIn:

                UpdateSignInStatus();
                break;
            case eEXTERNAL_REQ_TYPE.SignOut:
                UpdateSignInStatus();
                break;

            case eEXTERNAL_REQ_TYPE.Show_Score:
                UpdateSignInStatus();
                break;
        }
    }
    /// <summary>
    /// Sets the label from IsUserSignedIn at the moment of the call.
    /// </summary>
    private void UpdateSignInStatus() {
        if (ExternalInterfaceHandler.Instance.IsUserSignedIn) {
            GoogleSignInText.GetComponent<GUIText>().text = "Sign Out";
        }
        else {
            GoogleSignInText.GetComponent<GUIText>().text = "Sign In";
        }
    }

    /// <summary>
    /// Public entry for other objects to restore this screen's buttons, for example after the
    /// "Setting" branch disabled them.
    /// </summary>
    public void EnableInputs() {
        EnableAllButtons();
    }

}
