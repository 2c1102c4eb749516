/*
 * Scrolls one ground tile toward the camera and recycles it. Once the camera passes the tile's far
 * edge, its children are destroyed, it is placed ahead of relativeSurface and LevelHandler fills
 * it again, which keeps the track going without end.
 */
using UnityEngine;

public class SurfaceShiftHandler : MonoBehaviour
{
    public Transform relativeSurface;

    public float moveSurfaceSpeed;
    public float delayTime;
    public float startTime;
    public float CurrentTime;
    public float MaxSpeed;
    public float TimeInterval;
    public float SpeedIncremet;
    public float SpeedIncreaseTime;
    public float SurfaceMoveTime;

    public bool isTouchInput;
    void Start()
    {
        if (Application.platform == RuntimePlatform.WP8Player ||
            Application.platform == RuntimePlatform.Android
            )
        {
            isTouchInput = true;
        }
        if (isTouchInput)
        {
            // Android and WP8 builds override the inspector speeds with 26 and a cap of 38.
            moveSurfaceSpeed = 26;
            MaxSpeed = 38;
        }
        CurrentTime = Time.time;
        if (gameObject.name == "Pln2")
        {
            // Pln2 starts one relativeSurface length ahead, so the pair begins end to end.
            transform.position = relativeSurface.position + relativeSurface.forward * relativeSurface.localScale.z;
        }
    }
    void Update()
    {
        startTime = startTime + Time.deltaTime;
        if (startTime > SurfaceMoveTime)
        {
            transform.Translate(Vector3.back * Time.deltaTime * moveSurfaceSpeed);
            if (startTime > SpeedIncreaseTime)
            {
                // Speed grows by deltaTime each frame, about 1 unit per second each second, so 26
                // reaches 38 after roughly 12 seconds.
                IncreaseSpeed();
            }
            if (CameraHandler.instance.transform.position.z >= transform.position.z + transform.localScale.z / 2)
            {
                for(int i = 0; i < transform.childCount ; i++){
                    // Destroy takes effect at the end of the frame, so childCount stays fixed
                    // while this loop runs.
                    Destroy(transform.GetChild(i).gameObject);
                }
                transform.position = relativeSurface.position + relativeSurface.forward * transform.localScale.z;
                LevelHandler.instance.LevelCreation(transform.gameObject);
            }
        }
    }

    void IncreaseSpeed()
    {
        if (moveSurfaceSpeed < MaxSpeed)
        {
            moveSurfaceSpeed = moveSurfaceSpeed + Time.deltaTime;
        }
    }
}
