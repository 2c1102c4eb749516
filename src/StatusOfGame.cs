/*
 * Holds the game's state machine and spawns the level. Init destroys any previous player,
 * instantiates every onStartLoad prefab and keeps the one named Player as loadedPlayer. Update
 * waits in RESET_PLAYER until 3 seconds after deathTime, then clears onResetDestroy and calls Init
 * again. Pause and resume freeze and restore the player's Rigidbody. SetRandomNumbers and
 * GetRandomNo supply a shuffled 1..n sequence one value at a time.
 */
using UnityEngine;

public class StatusOfGame : MonoBehaviour
{
    public enum gameState
    {
        IDLE,
        RUNNING,
        PAUSE,
        RESET_PLAYER,
        GAMEOVER
    }

    public gameState stateOfGame;
	public GameObject[] onStartLoad;
    public GameObject onResetDestroy;
    Transform mainCamera;
    public Vector3 cameraPosition;
    public Vector3 playerCreatePosition;
    public static StatusOfGame instance;
    public float deathTime;
    public SurfaceMovement moveSurface;
    
    public ScreenManager _screenManager;

    public bool _bIsTouchEnable;

    public float _GameTime;
    public AudioSource _AudioSource;

    public bool mbIsCountDownComplete;

    // Use this for initialization
    void Start()
    {
        mbIsCountDownComplete = true;
        mainCamera = GameObject.Find("Main Camera").transform;
       
        // The offset keeps the player's x but uses absolute y and z distances; a camera at
        // (0,5,-10) and a spawn at (0,1,0) give (0,4,10).
        cameraPosition = new Vector3(playerCreatePosition.x, Mathf.Abs(mainCamera.position.y - playerCreatePosition.y), Mathf.Abs(mainCamera.position.z - playerCreatePosition.z));
    }
    void Awake()
    {
        instance = this;
    }
    // Update is called once per frame
    void Update()
    {
        if (stateOfGame == gameState.RESET_PLAYER)
        {
            // deathTime must come from Time.timeSinceLevelLoad, the clock it is compared against
            // here.
            if ((Time.timeSinceLevelLoad - deathTime) >= 3)
            {
                if (onResetDestroy != null)
                {
                    Destroy(onResetDestroy);
                }
                Init();
            }
       
        }
    }

    public GameObject loadedPlayer;
    public void Init()
    {
        _GameTime = 0;
        stateOfGame = gameState.IDLE;
        if (loadedPlayer != null)
            Destroy(loadedPlayer);
        foreach (GameObject obj in onStartLoad)
        {
            // Matching is by exact prefab name; only the Player prefab uses playerCreatePosition,
            // and all others spawn at their own stored transform.
            if (obj.name == "Player")
            {
                loadedPlayer = Instantiate(obj, playerCreatePosition, obj.transform.rotation);
            }
            else
                Instantiate(obj, obj.transform.position, obj.transform.rotation);
        }
    }
    public void OnGamePause()
    {
        if (loadedPlayer != null)
        {
            onpauseVelocity = loadedPlayer.GetComponent<Rigidbody>().velocity;
            onPuaseAngularVelocity = loadedPlayer.GetComponent<Rigidbody>().angularVelocity;
            // Kinematic stops physics from moving the body; the velocities saved above are what
            // resetPlayerOnResume puts back.
            loadedPlayer.GetComponent<Rigidbody>().isKinematic = true;
            loadedPlayer.GetComponent<CubeController>().enabled = false;
            moveSurface.enabled = false;
            stateOfGame = StatusOfGame.gameState.PAUSE;
        }
    }
    public Vector3 onpauseVelocity, onPuaseAngularVelocity;
    public void OnGameResume()
    {
        Instantiate(onStartLoad[0], onStartLoad[0].transform.position, onStartLoad[0].transform.rotation);
    }
    public void resetPlayerOnResume()
    {
        // Gives back what OnGamePause took: the body moves again with its saved velocities.
        loadedPlayer.GetComponent<Rigidbody>().isKinematic = false;
        loadedPlayer.GetComponent<Rigidbody>().velocity = onpauseVelocity;
        loadedPlayer.GetComponent<Rigidbody>().angularVelocity = onPuaseAngularVelocity;
    }
    public void onGameRestart()
    {
    }
    [SerializeField]
    int[] RandomNumbers;
    public int GetRandomNo()
    {

        int selectedNo = 0;
        // After the last entry, one call returns 0 and resets the index, so for length 10 the
        // eleventh call yields 0 and the twelfth starts over.
        if (currentSelectedIndex < RandomNumbers.Length)
        {

            selectedNo = RandomNumbers[currentSelectedIndex];
            currentSelectedIndex++;
        }
        else
        {
            currentSelectedIndex = 0;
        }

        return selectedNo;
    }

    int currentSelectedIndex;
    public void SetRandomNumbers(int pArrayLength = 10)
    {
        int i = 0;
        RandomNumbers = new int[pArrayLength];
        currentSelectedIndex = 0;
        for (i = 0; i < RandomNumbers.Length; i++)
        {
            RandomNumbers[i] = i + 1;
        }
        
        for (i = 0; i < RandomNumbers.Length; i++)
        {
            // Each slot is swapped with the slot after a random one: Random.value 0.37 gives 37 %
            // 10 = 7, so slot 8 trades with slot i; a length of 0 skips both loops.
            int randomIndex = (int)(UnityEngine.Random.value * 100) % pArrayLength;
            int swapIndex = (randomIndex + 1) % pArrayLength;

            int temp = RandomNumbers[swapIndex];
            RandomNumbers[swapIndex] = RandomNumbers[i];
            RandomNumbers[i] = temp;
        }
    }
}
