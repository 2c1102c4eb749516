/*
 * Makes the player cube jump on a tap and sets its height each frame from a fixed-height ballistic
 * formula. Start derives launch speed and flight time from the maximum height and gravity. Update
 * starts a jump when a tap misses the pause texture, touch is enabled and the cube is grounded. It
 * then advances the height until the flight time ends. UpdateState resets the timers and, on
 * landing, snaps position and rotation back. Other scripts call UpdateState directly to force the
 * cube onto the ground.
 */
using UnityEngine;

//this script gets the tap and jumps and then changes the state of the player
public class CubeController : MonoBehaviour {

    public static CubeController instance;

    public enum MovementState
    {
        Ground,
        Up,
        Down,
    }

    public GUITexture checkTexture;
    //We don't make these public, since their changes made within code will
    // have no significance
    [SerializeField]
    MovementState movState;

    //These are the extra variables that can be modified as the user pleases
    [SerializeField]
    float mfMaxHeight = 10f;
    [SerializeField]
    float mfGravity = 10f;
    float mfInitialVelocity = 10f;
    float mfDiffTime, mfDistance, mfGroundPosition, mfFlightTime;

    Transform myTransform;
    Vector3 temp;
    StatusOfGame mStatusOfGameRef;

    SoundManagerFinal mSoundManagerFinal;


    // Use this for initialization
    void Awake()
    {
		Time.timeScale = 1.0f;
        checkTexture = GameObject.Find("CheckForPause").GetComponent<GUITexture>();
        mSoundManagerFinal = SoundManagerFinal.Instance;
    }

	void Start () {
        myTransform = transform;
        instance = this;
        mStatusOfGameRef    =   StatusOfGame.instance;
        // The launch speed for peak height h is v = sqrt(2 g h). With the defaults g 10 and h 10,
        // v = sqrt(200), about 14.14, and the flight time 2v/g is about 2.83 seconds.
        mfInitialVelocity = Mathf.Sqrt(2 * mfGravity * mfMaxHeight);
        mfFlightTime = (2 * mfInitialVelocity) / mfGravity;
        // The resting height is captured once here, so every landing returns the cube to its
        // starting y.
        mfGroundPosition = myTransform.position.y;
        movState = MovementState.Ground;
    }

    // Update is called once per frame
    void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            // Taps on the pause texture are excluded, so pressing pause does not also trigger a
            // jump.
            if (!checkTexture.HitTest(Input.mousePosition)  && mStatusOfGameRef._bIsTouchEnable && movState == MovementState.Ground)
            {
                mSoundManagerFinal.PlaySFX(eSFXType.Player_Jump);
                UpdateState(MovementState.Up);
            }
        }
        if (mStatusOfGameRef._bIsTouchEnable)
        {
            switch (movState)
            {
                case MovementState.Ground:
                    break;
                case MovementState.Up:
                    // Height is computed from the elapsed time before this frame's delta is added,
                    // so the first airborne frame stays at ground level.
                    mfDistance = (mfInitialVelocity * mfDiffTime) - (mfGravity * (mfDiffTime * mfDiffTime) * 0.5f);
                    mfDiffTime += Time.deltaTime;
                    temp = myTransform.position;
                    temp.y = mfDistance + mfGroundPosition;
                    myTransform.position = temp;
                    myTransform.Rotate(500*Vector3.right*Time.deltaTime);
                    if (mfDiffTime >= mfFlightTime)
                    {
                        mfDistance = mfMaxHeight;
                        UpdateState(MovementState.Ground);
                    }
                    break;
            }
        }
	}

    public void UpdateState(MovementState pState)
    {
        movState = pState;
        switch (pState)
        {
            case MovementState.Ground:
                myTransform.rotation = Quaternion.identity;
                temp = myTransform.position;
                temp.y = mfGroundPosition;
                myTransform.position = temp;
                mfDiffTime = 0;
                break;
            case MovementState.Up:
                mfDiffTime = 0;
                mfDistance = 0;
                break;
            case MovementState.Down:
                mfDiffTime = 0;
                mfDistance = 0;
                break;
        }
    }
}
