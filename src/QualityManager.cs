using UnityEngine;

/// <summary>
/// Holds no behaviour; it only attaches to a scene object.
/// </summary>
public class QualityManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }
}
