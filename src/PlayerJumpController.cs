using UnityEngine;

//this script controls the jump of the player
public class PlayerJumpController : MonoBehaviour
{
    enum MovementState
    {
        Ground,
        Up,
        Down
    };
    MovementState movState;

    float mfStartTime, mfDiffTime, mfDistance, mfGroundPosition, mfMaximumPosition;
    [SerializeField]
    float mfInitialVelocity = 10f;
    [SerializeField]
    float mfGravity = 10f;
    Transform myTransform;
    Vector3 temp;
    // Use this for initialization
    void Start()
    {
        myTransform = transform;
        mfGroundPosition = myTransform.position.y;
        // Peak height is v²/2g above the ground, so with 10 and 10 the peak is 5 units up.
        mfMaximumPosition = myTransform.position.y + ((mfInitialVelocity * mfInitialVelocity) / (2 * mfGravity));
        movState = MovementState.Ground;
    }

    // Update is called once per frame
    void Update()
    {
        if (movState == MovementState.Ground && Input.GetKeyDown(KeyCode.Space))
        {
            UpdateState(MovementState.Up);
        }
        else
        {
            switch (movState)
            {
                case MovementState.Ground:
                    break;
                case MovementState.Up:
                    mfDiffTime = Time.time - mfStartTime;
                    // Height above the ground at this time since the jump: v t - g t t / 2, which
                    // peaks at v / g seconds.
                    mfDistance = (mfInitialVelocity * mfDiffTime) - (mfGravity * (mfDiffTime * mfDiffTime) * 0.5f);
                    temp = myTransform.position;
                    temp.y = mfGroundPosition + mfDistance;
                    myTransform.position = temp;
                    if (temp.y >= mfMaximumPosition || mfDiffTime >= mfInitialVelocity / mfGravity)
                    {
                        temp.y = mfMaximumPosition;
                        myTransform.position = temp;
                        UpdateState(MovementState.Down);
                    }
                    break;
                case MovementState.Down:
                    mfDiffTime = Time.time - mfStartTime;
                    mfDistance = (mfGravity * (mfDiffTime * mfDiffTime) * 0.5f);
                    temp = myTransform.position;
                    // The fall starts at rest from the peak, g t t / 2 below it, and stops at the
                    // ground clamp.
                    temp.y = mfMaximumPosition - mfDistance;
                    myTransform.position = temp;
                    if (temp.y <= mfGroundPosition)
                    {
                        temp.y = mfGroundPosition;
                        myTransform.position = temp;
                        UpdateState(MovementState.Ground);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Each state change restarts the timer that Update's distance formula uses.
    /// </summary>
    void UpdateState(MovementState pState)
    {
        movState = pState;
        switch (pState)
        {
            case MovementState.Ground:
                break;
            case MovementState.Up:
                mfStartTime = Time.time;
                break;
            case MovementState.Down:
                mfStartTime = Time.time;
                break;
        }
    }
}
