/*
 * Lets a non-player object be dragged with the mouse while it sits in the left half of the screen.
 * The grab offset is kept so the object does not snap to the cursor.
 */
using UnityEngine;

public class DragScript : MonoBehaviour {
	
	private Vector3 screenPoint;
	private Vector3 offset;
	// Use this for initialization
	void Start () {
	}
	void OnGUI(){
	}
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){
		print ("In world"+transform.position);
		screenPoint = Camera.main.WorldToScreenPoint (transform.position);
		print ("screen"+screenPoint);
		offset = transform.position - Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
	}
	
	void OnMouseDrag(){
		if(GetComponent<Collider>().tag!= "Player"){

			screenPoint = Camera.main.WorldToScreenPoint (transform.position);
			// The check uses the position before this move, so one drag step can cross the
			// midline; after that the object stops following.
			if(screenPoint.x < (Screen.width/2)){
				
					Vector3 screenpointObj = new Vector3 (Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
					
					Vector3 objectPos = Camera.main.ScreenToWorldPoint (screenpointObj) + offset;
					transform.position = objectPos;
					
					
				
			}
		}
	}
}
