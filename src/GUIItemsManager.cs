using UnityEngine;

public enum eGUI_ITEMS_MANAGER_STATE
{
    None,
    Settled,
}

/// <summary>
/// Base of the screens: its GUIItems report their clicks to it through OnSelectedEvent. It is
/// Settled once Init has run; there is no entry or exit animation.
/// </summary>
public class GUIItemsManager : MonoBehaviour
{
    public ScreenManager _screenManager;
    public eGUI_ITEMS_MANAGER_STATE meState;

    public void Init()
    {
        meState = eGUI_ITEMS_MANAGER_STATE.Settled;
        OnEntryAnimationCompleted();
    }

    public void EnableAllButtons()
    {
        foreach (GUIItem lItem in GetComponentsInChildren<GUIItem>(true))
        {
            lItem.enabled = true;
        }
    }

    public void DisableAllButtons()
    {
        foreach (GUIItem lItem in GetComponentsInChildren<GUIItem>(true))
        {
            lItem.enabled = false;
        }
    }

    public virtual void OnSelectedEvent(GUIItem item)
    {
    }

    public virtual void OnEntryAnimationCompleted()
    {
    }

    public virtual void OnExitAnimationCompleted()
    {
    }
}
