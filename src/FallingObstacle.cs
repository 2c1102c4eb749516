using UnityEngine;

// this script makes the obstacles move down only when the player is in range
public class FallingObstacle : MonoBehaviour
{
    /// <summary>
    /// Moves toward _moveTowardsPoint only while the player is within _StartMovementAtDistance; if
    /// the player object is gone, it stays still.
    /// </summary>
    public Transform _moveTowardsPoint;
    public float _StartMovementAtDistance = 8f, _movementSpeed = 10f;

    Transform mMyTransform, mPlayer;

    void Start()
    {
        // Depends on the spawned player being named Player(Clone) when this starts.
        GameObject lPlayer = GameObject.Find("Player(Clone)");
        if (lPlayer != null)
            mPlayer = lPlayer.transform;
        mMyTransform = transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (mPlayer != null)
        {
            if (Vector3.Distance(transform.position, mPlayer.position) < _StartMovementAtDistance)
            {
                mMyTransform.position = Vector3.MoveTowards(mMyTransform.position, _moveTowardsPoint.position, _movementSpeed * Time.deltaTime);
            }
        }
    }
}
