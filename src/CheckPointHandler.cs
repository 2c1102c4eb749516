using UnityEngine;
using System.Collections.Generic;

public class CheckPointHandler : MonoBehaviour {

    public	List <CheckPoint>	_CheckPoints	=	new List<CheckPoint>();
    /// <summary>
    /// Sums reward values of unrewarded checkpoints whose survival time is at most the given time.
    /// Scanning stops at the first checkpoint above it, so the list must be in ascending order; an
    /// empty list returns 0.
    /// </summary>
    public int GetReward (int pSurvivalTime)
    {
        int lRewardValue    =   0;
        for (int i = 0; i < _CheckPoints.Count; i++)
        {
            if (_CheckPoints[i].SurvivalTime <= pSurvivalTime)
            {
                if (!_CheckPoints[i].IsRewarded)
                {
                    lRewardValue += _CheckPoints[i].RewardValue;
                }
                else
                {
                    continue;
                }
            }
            else
            {
                break;
            }
        }
        return lRewardValue;
    }
}

[System.Serializable]
public class CheckPoint
{
    [SerializeField]
    int	mSurvivalTime;

    [SerializeField]
    int	mRewardValue;

    [SerializeField]
    bool	mIsRewarded;

    public int SurvivalTime
    {
        get
        {
            return mSurvivalTime;
        }
    }

    public int RewardValue
    {
        get
        {
            return mRewardValue;
        }
    }

    public bool IsRewarded
    {
        get
        {
            return mIsRewarded;
        }
    }
}
