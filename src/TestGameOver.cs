/*
 * Draws a debug "GameOver" button that forces game over. During the countdown it loads
 * GameOverScreen and removes the countdown. With a live player it calls the player's timeout
 * game-over. Otherwise it loads GameOverScreen.
 */
using UnityEngine;

public class TestGameOver : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnGUI () {
		if (GUI.Button (new Rect(0,200,100,100),"GameOver")) {
			if(GameObject.Find("CountDown(Clone)")){
				GameObject.Find("MyScreenManager").GetComponent<ScreenManager>().LoadScreen("GameOverScreen");
				Destroy(GameObject.Find("CountDown(Clone)"));
			}else if(GameObject.Find("Player(Clone)")){
				GameObject.Find("Player(Clone)").GetComponent<PlayerCollider>().FentanorTimeCompleteGameOver();
			}else{
				GameObject.Find("MyScreenManager").GetComponent<ScreenManager>().LoadScreen("GameOverScreen");
			}
		}
	}
}
