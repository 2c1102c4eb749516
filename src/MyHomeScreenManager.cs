/*
 * Home page: Start runs Init, and each tap its items report arrives in OnSelectedEvent, matched by
 * object name; Play swaps in the AlphaBg screen, Setting opens the opt-out popup.
 */
using UnityEngine;

/// <summary>
/// The home page: its Play item starts a run, its Setting item opens the opt-out popup.
/// </summary>
public class MyHomeScreenManager : GUIItemsManager
{
    public GameObject _PlayButton;
    public GameObject _EnableObject;

    void Start()
    {
        Init();
    }

    public void PlayButtonDisable()
    {
        _PlayButton.SetActive(false);
    }

    public void PlayButtonEnable()
    {
        _PlayButton.SetActive(true);
    }

    public void EnableObject(bool pEnable)
    {
        _EnableObject.SetActive(pEnable);
    }

    public void EnableInputs()
    {
        EnableAllButtons();
    }

    public override void OnSelectedEvent(GUIItem item)
    {
        if (item.name == "Play")
        {
            StatusOfGame.instance.Init();
            // _screenManager is set only when ScreenManager.LoadScreen made this screen.
            _screenManager.LoadScreen("AlphaBg");
        }
        else if (item.name == "Setting")
        {
            GameManager.instance.ShowoptoutPOpup();
            // A disabled GUIItem skips Update, so home items ignore taps until EnableInputs.
            DisableAllButtons();
        }
    }
}
