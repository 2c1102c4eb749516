using UnityEngine;

/// <summary>
/// While enabled, moves both tracks toward the player. A track whose reference point (its end) has
/// passed behind the camera counts a loop, may be changed for the next environment's track, and is
/// put right after the other track's reference point with a new obstacle on it.
/// </summary>
public class SurfaceMovement : MonoBehaviour
{
	public Transform firstTrack, secondTrack;
	public Transform Track1Reference, Track2Referece;
	public Transform track1ObscreatePos, track2ObscreatePos;
	public float _Speed = 20f;
	public TrackLevelHandler _TrackLevelHandler;
	public ObstacleCreation _ObstacleCreation;

	Vector3 mFirstTrackStart, mSecondTrackStart;

	void Awake()
	{
		mFirstTrackStart = firstTrack.position;
		mSecondTrackStart = secondTrack.position;
	}

	void Update()
	{
		firstTrack.position += Vector3.back * _Speed * Time.deltaTime;
		secondTrack.position += Vector3.back * _Speed * Time.deltaTime;
		float lCameraZ = Camera.main.transform.position.z;
		if (Track1Reference.position.z < lCameraZ)
		{
			_TrackLevelHandler.updateLooping(0);
			firstTrack.position = Track2Referece.position;
			CreateObstacle(track1ObscreatePos);
		}
		if (Track2Referece.position.z < lCameraZ)
		{
			_TrackLevelHandler.updateLooping(1);
			secondTrack.position = Track1Reference.position;
			CreateObstacle(track2ObscreatePos);
		}
	}

	void CreateObstacle(Transform pPoint)
	{
		ClearObstacles(pPoint);
		_ObstacleCreation.CreateObstacle(pPoint);
	}

	void ClearObstacles(Transform pPoint)
	{
		for (int i = 0; i < pPoint.childCount; i++)
		{
			Destroy(pPoint.GetChild(i).gameObject);
		}
	}

	/// <summary>
	/// Puts both tracks back where they started, without obstacles.
	/// </summary>
	public void Init()
	{
		firstTrack.position = mFirstTrackStart;
		secondTrack.position = mSecondTrackStart;
		ClearObstacles(track1ObscreatePos);
		ClearObstacles(track2ObscreatePos);
	}
}
