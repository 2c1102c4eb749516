/*
 * Inspector-editable record pairing a named set of obstacle prefabs with a duration.
 */
using UnityEngine;
[System.Serializable]
public class ObstacleInfo
{
	public string name;
	public GameObject[]	obstaclePrefab;
	public float levelDuration;
}
