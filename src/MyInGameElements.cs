using UnityEngine;

/// <summary>
/// Counts the run's time while the game is running and shows it.
/// </summary>
public class MyInGameElements : MonoBehaviour
{
    public static MyInGameElements instance;

    public float gameTime;

    void Awake()
    {
        instance = this;
    }

    void Update()
    {
        if (StatusOfGame.instance.stateOfGame == StatusOfGame.gameState.RUNNING)
        {
            StatusOfGame.instance._GameTime += Time.deltaTime;
        }
        gameTime = StatusOfGame.instance._GameTime;
        GetComponent<GUIText>().text = gameTime.ToString("f2");
    }
}
