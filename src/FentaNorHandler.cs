/*
 * Connects a FentaNor overlay to the game's screens. Callbacks such as FentaNorShown,
 * FentaNorHidden, FentaNorPlay, FentaNorPostScore and FentaNorError mute or restore audio, toggle
 * buttons on the home and game-over screens, reload levels or load the game-over screen. Start
 * schedules mLoadFentanor, which initializes and shows the overlay only in M_Sports_Mode and only
 * while FentaNorConstants._GUILoad is false. Screens are located by their instantiated names
 * through GameObject.Find. The mLowScoreReplayOption flag, set in LoadScene, decides whether Shown
 * and Hidden touch the game-over buttons.
 */
using UnityEngine;



public class FentaNorHandler : MonoBehaviour
{
    public static FentaNorHandler Instance;

    bool mLowScoreReplayOption;
    public bool _PlayAgainLoad;

    private static double score = 0;

    void Awake()
    {
        Debug.Log("Script is loaded. Setting delegate");
        Instance = this;
    }

    void Start()
    {
        // Runs mLoadFentanor 0.01 seconds later rather than inside Start, so the scene state is
        // read from GameSceneHandler.Instance at that time.
        Invoke("mLoadFentanor", .01f);
    }

    private void mLoadFentanor()
    {
        // Outside sports mode the overlay is torn down and _GUILoad cleared, so the next
        // sports-mode load initializes and shows it again.
        if (GameSceneHandler.Instance._eGameStates == GameSceneHandler.eGameStates.M_Sports_Mode)
        {
            if (!FentaNorConstants._GUILoad)
            {
                fentaNorInit();
            }
        }
        else
        {
            DeInit();
            FentaNorConstants._GUILoad = false;
        }

        if (GameSceneHandler.Instance._eGameStates == GameSceneHandler.eGameStates.M_Sports_Mode)
        {
            if (!FentaNorConstants._GUILoad)
            {
                fentaNorShow();
            }
            // Setting _GUILoad after showing means later loads skip both init and show while the
            // flag stays true.
            FentaNorConstants._GUILoad = true;
        }
        else
        {

        }
    }

    public void fentaNorInit()
    {
    }
    public int _fentaNorScore;
    public void fentaNorShow()
    {
        Debug.Log("Calling FentaNorUnity.Show");
    }

    public void fentaNorGameStarted()
    {
        Debug.Log("Calling FentaNorUnity.GameStarted");
    }

    public void fentaNorPostScore(int pTotalScore)
    {
        Debug.Log("Calling FentaNorUnity.PostScore");
        // Stores the total in the static score field, which is shared by every handler instance.
        score = pTotalScore;
    }

    public void FentaNorPlay()
    {
        Debug.Log("Sam Rivers FentaNorDelegate: FentaNorPlay");
        
        if (GameSceneHandler.Instance._eGameStates == GameSceneHandler.eGameStates.M_Sports_Mode)
        {

        }
        LoadScene();
    }

    public void FentaNorShown()
    {
        Debug.Log("FentaNorDelegate: FentaNorShown");
        // Camera audio is muted while shown and restored to 1 in FentaNorHidden.
        Camera.main.GetComponent<AudioSource>().volume = 0;
        if(GameObject.Find("MyMainPage(Clone)"))
        {
            GameObject.Find("MyMainPage(Clone)").GetComponent<MyHomeScreenManager>().PlayButtonDisable();
        }
        // Only after LoadScene has armed the replay option does the game-over screen lose its
        // buttons and _PlayAgainLoad go false while the overlay is up.
        if(mLowScoreReplayOption)
        {
            GameObject.Find("GameOverScreen(Clone)").GetComponent<MyGameOverScreen>().DisableButton();
            _PlayAgainLoad = false;
        }
        
    }

    public void FentaNorHidden()
    {
        Debug.Log("FentaNorDelegate: FentaNorHidden");
        Camera.main.GetComponent<AudioSource>().volume = 1;
        if(mLowScoreReplayOption)
        {
            _PlayAgainLoad = true;
            GameObject.Find("GameOverScreen(Clone)").GetComponent<MyGameOverScreen>().PlayButtonEnable();
        }
    }

    public void DeInit()
    {
    }
    public void LoadScene()
    {
        

        if(GameObject.Find("MyMainPage(Clone)"))
        {
            GameObject.Find("MyMainPage(Clone)").GetComponent<MyHomeScreenManager>().PlayButtonEnable();
            GameObject.Find("MyMainPage(Clone)").GetComponent<MyHomeScreenManager>().EnableObject(false);
        }

        // The game-over branch is reached only when _FentaNorMenuLoadCount is non-zero and no
        // MyMainPage(Clone) exists.
        if (FentaNorConstants._FentaNorMenuLoadCount == 0)
        {
            if(GameObject.Find("MyMainPage(Clone)"))
            {
                GameObject.Find("MyMainPage(Clone)").GetComponent<MyHomeScreenManager>().PlayButtonEnable();
                GameObject.Find("MyMainPage(Clone)").GetComponent<MyHomeScreenManager>().EnableObject(false);
            }
        }
        else if(GameObject.Find("MyMainPage(Clone)"))
        {
            GameObject.Find("MyMainPage(Clone)").GetComponent<MyHomeScreenManager>().PlayButtonEnable();
            GameObject.Find("MyMainPage(Clone)").GetComponent<MyHomeScreenManager>().EnableObject(false);
        }
        else if (GameObject.Find("GameOverScreen(Clone)"))
        {
            // More than 4 real-time seconds since game over, for example 6.5 - 2.0 = 4.5, reloads
            // the current level; otherwise replay is armed and the play button enabled.
            if(Time.realtimeSinceStartup - GameObject.Find("GameOverScreen(Clone)").GetComponent<MyGameOverScreen>()._GameOverTime > 4f)
            {
                CancelInvoke();
                Application.LoadLevel(Application.loadedLevel);
            }
            else
            {
                mLowScoreReplayOption = true;
                _PlayAgainLoad = true;
                //Enable Play Button
                GameObject.Find("GameOverScreen(Clone)").GetComponent<MyGameOverScreen>().EnableButtton();
            }
        }
    }

    void EnablePlayButton()
    {
        
    }

    public void ShowGUI()
    {

    }
    public void FentaNorPostScore()
    {
        Debug.Log("FentaNorDelegate: FentaNorPostScore");

        // The posted score is gameTime cast to int, so 12.9 seconds becomes 12.
        _fentaNorScore = (int)MyInGameElements.instance.gameTime;
        // A running countdown goes straight to the game-over screen and is removed; a live player
        // ends the run through its collider; otherwise the game-over screen is loaded directly.
        if (GameObject.Find("CountDown(Clone)"))
        {
            GameObject.Find("MyScreenManager").GetComponent<ScreenManager>().LoadScreen("GameOverScreen");
            Destroy(GameObject.Find("CountDown(Clone)"));
        }
        else if (GameObject.Find("Player(Clone)"))
        {
            GameObject.Find("Player(Clone)").GetComponent<PlayerCollider>().FentanorTimeCompleteGameOver();
        }
        else
        {
            GameObject.Find("MyScreenManager").GetComponent<ScreenManager>().LoadScreen("GameOverScreen");
        }
    }


    public void FentaNorError(string pStates)
    {
        Debug.Log("pStates  " + pStates + "End");
        // Clearing _GUILoad lets the overlay initialize again when a sports-mode scene next loads.
        FentaNorConstants._GUILoad = false;
        DeInit();
        Application.LoadLevel("MainManuScene");
    }
}
