/*
 * Shows the revive prompt: the player either watches a video ad to continue or closes the prompt
 * to end the run. Closing, by button or Escape, spawns an explosion, sets the state to GAMEOVER
 * and saves "BestTime" if it is beaten. "Video" sends a show-ad request whose reply arrives in
 * ShowVideoAds, which on success resumes play and restores the player.
 */
using UnityEngine;

public class ReviveScript : GUIItemsManager
{
	StatusOfGame mStatusOfGame;
	GameManager mGameManager;

	public GameObject ExplosionPrefab;
	public GameObject player;
	public GameObject Pause;

	// Use this for initialization
	void Start () 
	{
		mGameManager = GameManager.instance;
		mStatusOfGame = StatusOfGame.instance;

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKey(KeyCode.Escape))
		{
			// Escape only acts while the revive page clone exists in the scene, and then repeats
			// the close-button path.
			if( GameObject.Find("ReviVepage(Clone)") != null)
			{
				PlayerCollider.instance.PlayerCollision = true;
				Debug.Log("CloseButton....");
				Destroy(gameObject);
				Instantiate(ExplosionPrefab,ExplosionPrefab.transform.position,Quaternion.identity);
				StatusOfGame.instance.stateOfGame = StatusOfGame.gameState.GAMEOVER;
				// PlayerPrefs.GetFloat returns 0 for a missing key, so the first positive game
				// time is always saved.
				if(PlayerPrefs.GetFloat("BestTime") < StatusOfGame.instance._GameTime)
				{
					PlayerPrefs.SetFloat("BestTime",StatusOfGame.instance._GameTime);
				}
			}
		}
	}

	public override void OnSelectedEvent(GUIItem item)
	{
		if(item.name == "Video")
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Video_Ads,string.Empty,ShowVideoAds);
			
		}
		else if(item.name == "CloseButton")
		{
			PlayerCollider.instance.PlayerCollision = true;
			Debug.Log("CloseButton....");
			Destroy(gameObject);
			Instantiate(ExplosionPrefab,ExplosionPrefab.transform.position,Quaternion.identity);
			StatusOfGame.instance.stateOfGame = StatusOfGame.gameState.GAMEOVER;
			if(PlayerPrefs.GetFloat("BestTime") < StatusOfGame.instance._GameTime)
			{
				PlayerPrefs.SetFloat("BestTime",StatusOfGame.instance._GameTime);
			}
		}
	}

	void ShowVideoAds(eEXTERNAL_REQ_TYPE reqType,string requestedId,string receivedStatus)
	{
		Debug.Log("ShowVideoAds().....Data Received..." + receivedStatus);
		
		if(reqType != eEXTERNAL_REQ_TYPE.Show_Video_Ads)
		{
			Debug.Log("ShowVideoAds()....Invalid received Data");
			return;
		}
		
		// Only the exact string "true" counts as a watched ad, and any other reply leaves the
		// prompt open.
		if(receivedStatus == "true")
		{
			//Success Video Ads....
			CubeController.instance.UpdateState(CubeController.MovementState.Ground);
			Pause.SetActive(true);
			Debug.Log("Revive....");
			mStatusOfGame.OnGameResume();
			Destroy(gameObject);
			PlayerCollider.instance.PlayerCollision = true;
			Destroy(GameObject.Find("create_stone(Clone)"));
			GameObject.Find("Player(Clone)").GetComponent<MeshRenderer>().enabled = true;
		}
		else
		{
			//Fail....Video Ads
		}
	}

}
