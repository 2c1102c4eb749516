using UnityEngine;

/// <summary>
/// The opt-out popup: its Close item destroys it, and then the screen below gets its buttons back.
/// </summary>
public class MyOptOutPopUp : GUIItemsManager
{
    public override void OnSelectedEvent(GUIItem item)
    {
        if (item.name == "Close")
        {
            Destroy(gameObject);
        }
    }

    void OnDestroy()
    {
        GameManager.instance.OnDestroyOptOut();
    }
}
