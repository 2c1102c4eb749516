/*
 * When an ad event arrives while the game is running, this shows the pause screen and moves the
 * shared game status into pause.
 */
using UnityEngine;

public class AdsReceiver : MonoBehaviour
{
    public ScreenManager _screenManager;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void OnAdsLoadPause()
    {
        if (StatusOfGame.instance.stateOfGame == StatusOfGame.gameState.RUNNING)
        {
            _screenManager.LoadScreen("PauseScreen");
            StatusOfGame.instance.OnGamePause();
        }
    }
}
