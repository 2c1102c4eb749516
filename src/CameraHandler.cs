using UnityEngine;

/// <summary>
/// Publishes itself through a static field so other scripts can reach this camera.
/// </summary>
public class CameraHandler : MonoBehaviour
{
    public static CameraHandler instance;

	// Use this for initialization
	void Start ()
    {
        instance = this;
	}
	
	// Update is called once per frame
	void Update ()
    {

	}

}
