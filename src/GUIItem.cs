using UnityEngine;

/// <summary>
/// A clickable item of a screen: the mouse going down on its GUITexture while it is enabled calls
/// OnSelectedEvent of the GUIItemsManager above it. Its name is its object's name.
/// </summary>
public class GUIItem : MonoBehaviour
{
    void Update()
    {
        if (Input.GetMouseButtonDown(0) && GetComponent<GUITexture>().HitTest(Input.mousePosition))
        {
            OnSelected();
        }
    }

    protected virtual void OnSelected()
    {
        GetComponentInParent<GUIItemsManager>().OnSelectedEvent(this);
    }
}
