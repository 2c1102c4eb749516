/*
 * Shows the PlayerPrefs "BestTime" to two decimals plus " Sec" in Awake.
 */
using UnityEngine;

public class MyHighScore : MonoBehaviour {

    void Start() {

    }

    void Awake() {

        GetComponent<GUIText>().text = PlayerPrefs.GetFloat("BestTime").ToString("f2") + " Sec";
    }

}
