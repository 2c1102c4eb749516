/*
 * Exposes a static instance and shared scene objects, and spawns the opt-out popup on request.
 * When the popup closes, it re-enables input on whichever screen is present, the main page or the
 * game-over screen.
 */
using UnityEngine;

//this script manages the opt-out popup and screens
public class GameManager : MonoBehaviour
{
    public static GameManager instance;

    public SurfaceMovement _SurfaceMovement;
    public AudioSource _MainAudioSource;
    public ObstacleCreation _ObstaclesCreation;
    public GameObject _OptOutPopUp;

    public GameObject AreYouSureScreen;

    public bool _isoptOutpopupthere = false;

    GameObject _CurrentScreen;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // The confirmation screen is hidden at start only when build index 2 is the loaded scene.
        if (Application.loadedLevel == 2)
            AreYouSureScreen.SetActive(false);
    }

    public void ShowoptoutPOpup()
    {
        Instantiate(_OptOutPopUp);
    }

    public void OnDestroyOptOut()
    {
        // The main page is searched first. The game-over screen is tried only when no main page
        // exists.
        _CurrentScreen = GameObject.Find("MyMainPage(Clone)");
        if (_CurrentScreen != null)
        {
            _CurrentScreen.GetComponent<MyHomeScreenManager>().EnableInputs();
        }
        else
        {
            _CurrentScreen = GameObject.Find("GameOverScreen(Clone)");
            if (_CurrentScreen != null)
            {
                _CurrentScreen.GetComponent<MyGameOverScreen>().EnableInputs();
            }
        }
        _CurrentScreen = null;
    }
}
