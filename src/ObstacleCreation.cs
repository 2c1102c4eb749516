using UnityEngine;

/// <summary>
/// Makes the obstacles of the current level, in the shuffled order StatusOfGame gives. A level lasts
/// levelDuration seconds of run time, then the next one starts; the last one stays.
/// </summary>
public class ObstacleCreation : MonoBehaviour
{
	public ObstacleInfo[] _Levels;

	int mCurrentLevel;
	float mLevelEndTime;

	void Start()
	{
		Init();
	}

	public void Init()
	{
		mCurrentLevel = 0;
		mLevelEndTime = _Levels[0].levelDuration;
		StatusOfGame.instance.SetRandomNumbers(_Levels[0].obstaclePrefab.Length);
	}

	/// <summary>
	/// Makes one obstacle at the point, as its child, so that it moves with the track.
	/// </summary>
	public void CreateObstacle(Transform pPoint)
	{
		if (mCurrentLevel < _Levels.Length - 1 && StatusOfGame.instance._GameTime >= mLevelEndTime)
		{
			mCurrentLevel++;
			mLevelEndTime += _Levels[mCurrentLevel].levelDuration;
			StatusOfGame.instance.SetRandomNumbers(_Levels[mCurrentLevel].obstaclePrefab.Length);
		}
		// A 0 marks the wrap of the shuffled numbers; the next one starts them again.
		int lNumber = StatusOfGame.instance.GetRandomNo();
		if (lNumber == 0)
		{
			lNumber = StatusOfGame.instance.GetRandomNo();
		}
		GameObject lPrefab = _Levels[mCurrentLevel].obstaclePrefab[lNumber - 1];
		GameObject lObstacle = Instantiate(lPrefab, pPoint.position, lPrefab.transform.rotation);
		lObstacle.transform.parent = pPoint;
	}
}
