using UnityEngine;

public class SoundManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Needs an AudioSource on the same object, or this call throws.
        gameObject.GetComponent<AudioSource>().Play();
    }
    
    void Update()
    {
        
    }
}
