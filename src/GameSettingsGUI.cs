using UnityEngine;

public class GameSettingsGUI : MonoBehaviour
{
    /// <summary>
    /// Public, so Unity serializes it and shows it in the Inspector; defaults false.
    /// </summary>
    public bool moveCamera;

    // Start is called before the first frame update
    void Start()
    {
        
    }
}
