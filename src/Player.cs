/*
 * Moves the player between lanes and into jumps from mouse swipes, using Rigidbody velocity.
 * Swipes are read only when the player is at its lane target and near a fixed resting height. A
 * right or left swipe shifts the target by 2 within the lane limits and launches a sideways jump.
 * An upward drag launches a forward jump. While airborne, the body is pitched by its forward
 * travel, and landing is detected by a downward ray once it falls.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
	public bool jump = false;
	public Transform mcam;
	public static Player instance;

	public float forwardSpeed;
	Vector3 previousMouse;
	public float leftX;
	public float rightX;
	public float midX = 0;
	public float targetX = 0;
	RaycastHit hit;
	public float PlayerStartZ, PlayerEndZ;
	public float PlayerStartRot, PlayerEndRot, PlayerCurrentRot, PlayerCurrentPos;

	public float RangeObject;
	public float maxpos, minpos;
	public float Vfactor;

	void Awake ()
	{
		Application.targetFrameRate = 50;
	}
	// Use this for initialization
	void Start ()
	{
		instance = this;
		forwardSpeed = 20;
	}
	
	// Update is called once per frame
	void Update ()
	{	
		if (jump) {
			// The denominator reduces to RangeObject, so the pitch is 360 degrees times the
			// fraction of the range covered. For example, half the range gives 180.
			PlayerCurrentRot = 360 * (transform.position.z - PlayerStartZ) / (PlayerStartZ + RangeObject - PlayerStartZ);
			GetComponent<Rigidbody>().transform.eulerAngles = new Vector3 (PlayerCurrentRot, 0, 0);
		}
		if (GetComponent<Rigidbody>().velocity.y < 0) {
			ResetValue ();
		}
		if (Mathf.Abs (transform.position.x - targetX) <= 0.05f) {
			if (Mathf.Abs (transform.position.y - 0.7038305f) <= 0.05) {
						
				GetComponent<Rigidbody> ().MovePosition (new Vector3 (targetX, transform.position.y, transform.position.z));
						
				if (Input.GetMouseButtonDown (0)) {
					previousMouse = Input.mousePosition;					
				}
						
				if (Input.GetMouseButton (0)) {
							
					// A swipe needs more than 10 pixels of travel. Zeroing previousMouse marks the
					// drag as used, so one press fires at most one move.
					if (((previousMouse - Input.mousePosition).magnitude) > 10 && (previousMouse != Vector3.zero)) {
						if (previousMouse.x < Input.mousePosition.x) {
							
							if (Vector2.Angle (Vector2.right, (new Vector2 (Input.mousePosition.x, Input.mousePosition.y) - new Vector2 (previousMouse.x, previousMouse.y))) <= 45) {
								print ("Jump right");
								if (targetX < rightX) {
									targetX += 2;
									JumpPlayer (new Vector3 (forwardSpeed / 6, forwardSpeed / 6, forwardSpeed / 6));
								}
								
								previousMouse = Vector3.zero;
								return;
							} 
						} else if (previousMouse.x > Input.mousePosition.x) {
							
							if (Vector2.Angle (-Vector2.right, (new Vector2 (Input.mousePosition.x, Input.mousePosition.y) - new Vector2 (previousMouse.x, previousMouse.y))) <= 45) {
								
								
								print ("Jump Left");
								if (targetX > leftX) {
									targetX -= 2;
									JumpPlayer (new Vector3 (-(forwardSpeed / 6), forwardSpeed / 6, forwardSpeed / 6));
								}
								
								previousMouse = Vector3.zero;
								return;
								
							} 	
						}
						
						if (previousMouse.y < Input.mousePosition.y) {
							// A drag that was not a clear left or right swipe falls through to
							// here and jumps forward if it moved upward.
							if (Vector2.Angle (-Vector2.up, (new Vector2 (Input.mousePosition.x, Input.mousePosition.y) - new Vector2 (previousMouse.x, previousMouse.y))) > 45) {
								Physics.IgnoreLayerCollision (8, 9);
								PlayerStartZ = transform.position.z;
								jump = true;
								print ("Jump Up");
								GetComponent<Rigidbody>().velocity = new Vector3 (0, forwardSpeed / 6.8f, forwardSpeed / Vfactor);
								// Range = v² sin(2θ) / g, the flat-ground projectile distance,
								// where θ is the angle between the velocity and forward. For
								// example, speed 5 at 45 degrees with g 9.81 gives about 2.55.
								RangeObject = (GetComponent<Rigidbody>().velocity.magnitude * GetComponent<Rigidbody>().velocity.magnitude) * Mathf.Sin (2 * Vector3.Angle (Vector3.forward, GetComponent<Rigidbody>().velocity) * Mathf.Deg2Rad) / (-Physics.gravity.y);
								previousMouse = Vector3.zero;
							} 
						}
					}
							
				}
					
			} 
		}

	}
	void JumpPlayer (Vector3 jumpdirection)
	{
		Physics.IgnoreLayerCollision (8, 9);
		PlayerStartZ = transform.position.z;
		jump = true;
		print ("Jump Up");
		GetComponent<Rigidbody>().velocity = jumpdirection;
		RangeObject = (GetComponent<Rigidbody>().velocity.magnitude * GetComponent<Rigidbody>().velocity.magnitude) * Mathf.Sin (2 * Vector3.Angle (Vector3.forward, GetComponent<Rigidbody>().velocity) * Mathf.Deg2Rad) / (-Physics.gravity.y);
		previousMouse = Vector3.zero;
	}

	/// <summary>
	/// Landing puts x exactly on the lane target and clears the pitch and the jump flag.
	/// </summary>
	void Reset ()
	{
		PlayerEndZ = transform.position.z;
		transform.position = new Vector3 (targetX, transform.position.y, transform.position.z);
		transform.rotation = Quaternion.identity;
		jump = false;
	}

	void ResetValue ()
	{
		
		// The ray reaches only half the player's height below its center, so it hits only near
		// contact. Collisions between layers 8 and 9, turned off at launch, are restored here.
		if (Physics.Raycast (transform.position, -Vector3.up, out hit, transform.localScale.y / 2)) {
			if (hit.collider.tag == "Base1") {
				Debug.DrawLine (transform.position, hit.point, Color.yellow);
				Physics.IgnoreLayerCollision (8, 9, false);
				Reset ();
			}
		}
	}
}
