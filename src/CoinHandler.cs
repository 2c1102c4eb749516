using UnityEngine;

/// <summary>
/// Unity attaches this component only while the class name matches the file name.
/// </summary>
public class CoinHandler : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
