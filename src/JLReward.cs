/*
 * Serializable pair of integers, _Time and _Reward, for Unity inspector fields.
 */
using UnityEngine;

[System.Serializable]
public class JLReward  {
	    public int _Time;
    public int _Reward;
}
