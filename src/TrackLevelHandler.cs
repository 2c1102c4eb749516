/*
 * Cycles two parallel tracks through their lists of environments and keeps SurfaceMovement pointed
 * at the active ones. Start activates the first entry of each list. Each updateLooping call counts
 * one loop on the chosen track. When that count reaches totalLoops, it resets and ChangeEnviroment
 * moves the track's index forward, wrapping to zero past the end. The new track, reference point
 * and obstacle spawn transforms are then handed to SurfaceMovement.
 */
using UnityEngine;

[System.Serializable]
public class TrackInfo
{
	public string trackName;
	public enum trackState
	{
		IDLE=0,
		ACTIVE=1,
	}
	public GameObject track;
	public int totalLoops;
	/// <summary>
	/// Raised by updateLooping and set back to zero when it equals totalLoops.
	/// </summary>
	public float currentLoop;
	public Transform trackRefPoint;
	public Transform obstacleCreatPoint;
	public trackState state;
}

public class TrackLevelHandler : MonoBehaviour 
{
	public TrackInfo[] firstTrack; 
	public TrackInfo[] secondTrack;

	public int firstTrackIndex;
	public int secondTrackIndex;
	public Transform mainCamera;
	public SurfaceMovement surfaceMovement;

	// Use this for initialization
	void Start()
	{
		firstTrackIndex = 0;
		secondTrackIndex = 0;
		// Start expects both arrays to hold at least one entry with all its transforms assigned.
		firstTrack[firstTrackIndex].state = TrackInfo.trackState.ACTIVE;
		secondTrack[secondTrackIndex].state = TrackInfo.trackState.ACTIVE;
		surfaceMovement.track1ObscreatePos = firstTrack [firstTrackIndex].obstacleCreatPoint.transform;//set track 1 obstacle pos at start
		surfaceMovement.track2ObscreatePos = secondTrack [secondTrackIndex].obstacleCreatPoint.transform;//set track2 obstacle position
	}

	//keep count of the track loops; when the total is reached change the enviroment
	public void updateLooping(int trackNumber)
	{
		// Zero selects the first track; any other number selects the second.
		if (trackNumber == 0) {
			firstTrack [firstTrackIndex].currentLoop++;

			// For example, with totalLoops 3, the third call resets the count and switches the
			// environment.
			if (firstTrack [firstTrackIndex].currentLoop == firstTrack [firstTrackIndex].totalLoops) {
				firstTrack [firstTrackIndex].currentLoop = 0;
				ChangeEnviroment (firstTrack [firstTrackIndex], secondTrack [secondTrackIndex], trackNumber);
			}
		} else {
			secondTrack [secondTrackIndex].currentLoop++;
			if (secondTrack [secondTrackIndex].currentLoop == secondTrack [secondTrackIndex].totalLoops) {
				secondTrack [secondTrackIndex].currentLoop = 0;
				ChangeEnviroment (secondTrack [secondTrackIndex], firstTrack [firstTrackIndex], trackNumber);
			}
		}

	}

	public void ChangeEnviroment(TrackInfo TrackTransform,TrackInfo relativeTrack, int trackNumber)
	{
		if (trackNumber == 0) {
			// Advances to the next environment and wraps back to zero past the end.
			firstTrackIndex++;
			if (firstTrackIndex >= firstTrack.Length) {
				firstTrackIndex = 0;
			}
			// Only the first-track branch reassigns the first track's references here.
			surfaceMovement.firstTrack = firstTrack [firstTrackIndex].track.transform;
			surfaceMovement.Track1Reference = firstTrack [firstTrackIndex].trackRefPoint.transform;
			surfaceMovement.track1ObscreatePos = firstTrack [firstTrackIndex].obstacleCreatPoint.transform;
		} else {
			secondTrackIndex++;
			if (secondTrackIndex >= secondTrack.Length) {
				secondTrackIndex = 0;
			}
		}
		// These run after either branch, so the second track's transforms are reassigned on every
		// environment change.
		surfaceMovement.secondTrack = secondTrack [secondTrackIndex].track.transform;
		surfaceMovement.Track2Referece = secondTrack [secondTrackIndex].trackRefPoint.transform;
		surfaceMovement.track2ObscreatePos = secondTrack [secondTrackIndex].obstacleCreatPoint.transform;
	}

}
