/*
 * Defers sprite setup to the first frame: the first Update calls Init on an attached SpriteData
 * component, if one exists.
 */
using UnityEngine;

public class SpriteStartUpScript : MonoBehaviour {

	
   /// <summary>
   /// Set on the first Update, so Init runs only once.
   /// </summary>
   bool mbInitialized = false;
   


	// Use this for initialization
	void Start () {
	}
	
    void Init()
     {
         if (GetComponent<SpriteData>())
             GetComponent<SpriteData>().Init();
     }
     
     // Update is called once per frame
             void Update () {
                         if (mbInitialized == false)
                         {
                             // Init
                             mbInitialized = true;
                             Init();
                         }
                 }
 }
