/*
 * This component has only an empty Start, so attaching it has no effect.
 */
using UnityEngine;

public class GameCenterManager : MonoBehaviour
{
	void Start ()
	{
	}
}
