/*
 * Confirmation dialog: Escape or No hides GameManager's AreYouSureScreen, while Yes loads the
 * MainManuScene scene.
 */
using UnityEngine;

public class AreYouSureScript : MonoBehaviour {
	public static AreYouSureScript instance;

	public static bool AreYouSureActive;
	void Start(){
		// Start sets the static instance and raises AreYouSureActive, which this script never
		// clears.
		instance = this;
		AreYouSureActive = true;
	}

	void Update () {
		//Back button
		if(Input.GetKeyDown(KeyCode.Escape)){
			GameManager.instance.AreYouSureScreen.SetActive(false);
		}
	}
	public void YesClicked(){
       
        Application.LoadLevel("MainManuScene");
	}
	public void NoClicked(){
		GameManager.instance.AreYouSureScreen.SetActive(false);
	}
}
