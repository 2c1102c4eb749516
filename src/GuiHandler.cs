/*
 * This component has only an empty Start, so it does nothing.
 */
using UnityEngine;
public class GuiHandler : MonoBehaviour {

    void Start()
    {
    }
}
