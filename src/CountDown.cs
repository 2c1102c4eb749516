/*
 * Runs a timed countdown before play starts or resumes. It advances one step each time level time
 * passes the last step time plus the delay. Start blocks touch and clears the shared completion
 * flag. Each later step swaps the texture and plays a sound. The last step enables the player cube
 * and surface movement, sets the game running, shows the pause button and destroys the countdown
 * object.
 */
using UnityEngine;

public class CountDown : MonoBehaviour
{
	public float startValue;
	public float changeTime;
	public AudioClip[] numbers_Sound;
	public AudioClip go_Sound;
    public Texture[] countDown;
	/// <summary>
	/// -1 means no step has fired yet. The first step only plays a sound and shows no texture.
	/// </summary>
	int countIndex = -1;
	public float delay = 1.0f;
	ScreenManager myScreenManager;

	void Start ()
	{
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads);
        StatusOfGame.instance.mbIsCountDownComplete = false;
		StatusOfGame.instance._bIsTouchEnable = false;

		changeTime = Time.timeSinceLevelLoad;	
		myScreenManager = GameObject.Find ("MyScreenManager").GetComponent<ScreenManager>();
		
		AudioSource.PlayClipAtPoint (numbers_Sound[0],Vector3.zero);
		
		
		if(GameObject.Find("SlowMotion(Clone)") != null){
			// A slow-motion object in the scene shortens every step to half a second.
			delay = 0.5f;
		}
	}

    void Update ()
	{
		if(Time.timeSinceLevelLoad-changeTime>=delay)
		{
			if(countIndex == -1)
			{ 
				countIndex++;
                SoundManagerFinal.Instance.PlaySFX(eSFXType.Three);
            }
			else if (countIndex == 0)
			{ 
				GetComponent<GUITexture>().texture = countDown[countIndex];
				countIndex++;
                SoundManagerFinal.Instance.PlaySFX(eSFXType.Two);
            }
			else if (countIndex == 1)
			{
				GetComponent<GUITexture>().texture = countDown[countIndex];
				countIndex++;
                SoundManagerFinal.Instance.PlaySFX(eSFXType.One);
            }
			else if (countIndex == 2)
			{
				GetComponent<GUITexture>().texture = countDown[countIndex];
				countIndex++;
                SoundManagerFinal.Instance.PlaySFX(eSFXType.Go);
                transform.localScale = new Vector3(0.17f,transform.localScale.y,transform.localScale.z);
			}
			else if (countIndex == 3)
			{
				CubeController cube = GameObject.Find("Player(Clone)").GetComponent<CubeController>();
                SurfaceMovement LMan = GameObject.Find("LEVELMANAGER/SurfaceManager").GetComponent<SurfaceMovement>();
                LMan.enabled = true;
				cube.enabled = true;

				// On a resume from pause, the player is reset before the state returns to running.
				if(StatusOfGame.instance.stateOfGame == StatusOfGame.gameState.PAUSE)
				{
					StatusOfGame.instance.resetPlayerOnResume();
				}
				StatusOfGame.instance.stateOfGame = StatusOfGame.gameState.RUNNING;
				StatusOfGame.instance._bIsTouchEnable = true;
				myScreenManager.LoadScreen("PauseButton");
				Destroy(gameObject);
				StatusOfGame.instance.mbIsCountDownComplete = true; 
			}
			changeTime = Time.timeSinceLevelLoad;
		}
	}
}
