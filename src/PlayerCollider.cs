/*
 * Handles the player entering an enemy trigger. Any enemy contact stops surface movement. In the
 * listed build types, outside build index 2, the first hit opens a revive page. Otherwise the
 * player is replaced by an explosion and the best time is saved. Both game-over methods act only
 * in build index 2: they flag the collision, spawn an explosion, set the state to game over and
 * store a new best time.
 */
using UnityEngine;

//This script gets collision with obstacles and does the necessary actions
public class PlayerCollider : MonoBehaviour
{
    public static PlayerCollider instance;

    public GameObject ExplosionPrefab;
    public GameObject RevivePage;

    public SurfaceMovement moveSurface;

    public AudioClip gameOverClip;

    public bool PlayerCollision;
    
    void Awake()
    {
        instance = this;
        PlayerCollision     =   false;
        // Sets a fixed physics step of 0.02 s (50 per second) and caps the frame delta at a third
        // of a second.
        Time.fixedDeltaTime =   0.02f;
        Time.maximumDeltaTime = 0.33333f;
        // GameManager.instance must already be set when this Awake runs.
        moveSurface = GameManager.instance._SurfaceMovement;
    }

    public void GameoverCalled()
    {
		if (Application.loadedLevel == 2) 
		{
			instance.PlayerCollision = true;
			Debug.Log ("CloseButton....");
            Instantiate(ExplosionPrefab, ExplosionPrefab.transform.position, Quaternion.identity);
            StatusOfGame.instance.stateOfGame = StatusOfGame.gameState.GAMEOVER;
			// PlayerPrefs.GetFloat returns 0 for a missing key, so the first run with a positive
			// time sets the best time.
			if(PlayerPrefs.GetFloat("BestTime") < StatusOfGame.instance._GameTime)
			{
				PlayerPrefs.SetFloat("BestTime",StatusOfGame.instance._GameTime);
			}
		}
    }
    public void FentanorTimeCompleteGameOver()
    {
        if (Application.loadedLevel == 2)
        {
            instance.PlayerCollision = true;
            Debug.Log("CloseButton....");
            Instantiate(ExplosionPrefab, ExplosionPrefab.transform.position, Quaternion.identity);
            StatusOfGame.instance.stateOfGame = StatusOfGame.gameState.GAMEOVER;
            if (PlayerPrefs.GetFloat("BestTime") < StatusOfGame.instance._GameTime)
            {
                PlayerPrefs.SetFloat("BestTime", StatusOfGame.instance._GameTime);
            }
            moveSurface.enabled = false;

        }


    }

	void OnTriggerEnter(Collider other)
	{
		if(other.tag.Equals("Enemy"))
		{
            moveSurface.enabled = false;
            
                if (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Demo || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Premium
                || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.FreeWithOutIAP)
                {
                    // In build index 2 this always takes the else branch, because that path calls
                    // GameoverCalled, which acts only there.
                    if (!PlayerCollision && Application.loadedLevel != 2)
				    {
					    if(GameObject.Find("PauseButton(Clone)") != null)
					    {
						    GameObject.Find("PauseButton(Clone)").SetActive(false);
					    }
					    ReviveClone (other.transform);
				    }
				
				    else
				    {
					    createstone(other.transform);
					    GameoverCalled();
				    }
                 }   
                else
                {
                    createstone(other.transform);
                }

		}
	}

	public void createstone(Transform obj)
	{
        // Destroy takes effect at the end of the frame, so the explosion and state changes below
        // still run.
        Destroy(gameObject);
        GameObject Temp = Instantiate(ExplosionPrefab, obj.position, Quaternion.identity);
        Temp.transform.eulerAngles = obj.transform.eulerAngles;
        StatusOfGame.instance.stateOfGame = StatusOfGame.gameState.PAUSE;
        if (PlayerPrefs.GetFloat("BestTime") < StatusOfGame.instance._GameTime)
        {
            PlayerPrefs.SetFloat("BestTime", StatusOfGame.instance._GameTime);
        }
		

	}

	void ReviveClone(Transform obj)
	{
		obj.gameObject.SetActive(false);
		Destroy(obj.gameObject);
		// The touched enemy was just deactivated, so the tag search finds another active Enemy
		// object, if one exists.
		Destroy(GameObject.FindGameObjectWithTag("Enemy"));
		GameObject Temp = Instantiate(ExplosionPrefab, obj.position, Quaternion.identity);
		Temp.transform.eulerAngles = obj.transform.eulerAngles;
		CubeController.instance.UpdateState(CubeController.MovementState.Ground);
		
		StatusOfGame.instance.stateOfGame = StatusOfGame.gameState.GAMEOVER;
		
		
		Instantiate(RevivePage,RevivePage.transform.position, Quaternion.identity);
		// The player is hidden rather than destroyed, so its object stays in the scene.
		GameObject.Find("Player(Clone)").GetComponent<MeshRenderer>().enabled = false;
		

	}



    void disable()
    {
    }



}
