using UnityEngine;

public class Playermoves : MonoBehaviour {
	public float speed;
	public float rotationspeed;
	private float MousepointerX = 4, MousepointerY;

	public AudioClip thump;
	public AudioClip kantina;

	Transform HeleArm;

	private float Mousepositiony;
	private float Mousepositionx;	


	// Use this for initialization
	void Start () {
		// Seed the last mouse position so the first delta is zero rather than the whole position.
		Mousepositionx = Input.mousePosition.x;
		Mousepositiony = Input.mousePosition.y;		
	}
	
	void FixedUpdate () {

		Screen.showCursor = false;
		
		// Right button moves up and down, middle button rotates around world z, and otherwise the
		// hand slides in the world x-z plane. Each branch stores both axes, so no stale delta follows.
		if(Input.GetMouseButton(1)){	//Right mouse button
			MousepointerY = Input.mousePosition.y - Mousepositiony;
			Mousepositiony = Input.mousePosition.y;
			Mousepositionx = Input.mousePosition.x;
			// Larger speed means slower movement: 50 pixels with speed 100 moves 0.5 units.
			Vector3 forward = new Vector3(0 , MousepointerY/speed , 0);
			transform.Translate(forward, Space.World);

		}else if(Input.GetMouseButton(2)){  //Middle mouse button
			MousepointerX = Input.mousePosition.x - Mousepositionx;
			Mousepositionx = Input.mousePosition.x;
			Mousepositiony = Input.mousePosition.y;
			Vector3 left = new Vector3(0 , 0, MousepointerX * rotationspeed);
			transform.Rotate(left, Space.World);

		}else{
			MousepointerX = Input.mousePosition.x - Mousepositionx;
			MousepointerY = Input.mousePosition.y - Mousepositiony;
			Mousepositionx = Input.mousePosition.x;
			Mousepositiony = Input.mousePosition.y;
			Vector3 side =  new Vector3(MousepointerX/speed , 0 , MousepointerY/speed);
			transform.Translate(side, Space.World);
		}

     
	}

	void OnTriggerStay(Collider other){
				if (other.gameObject.tag == "Product" && Input.GetMouseButton(0)){ //and GRIP is PRESSED
						other.transform.parent = transform;
						other.rigidbody.useGravity = false;
						// Infinite drag keeps the held product from drifting while it follows the
						// hand.
						other.rigidbody.drag = float.PositiveInfinity; //Might seem like a weird way to do it, but whatever it gets the job done
				} else {
			// Releasing the button while still touching drops the product.
			TurnOffParenting(other);
				}
	}


	void OnTriggerExit(Collider other){

		if (Input.GetMouseButton (0)) {//and GRIP is PRESSED
				} else {
			TurnOffParenting(other);
				}
		}

	void TurnOffParenting(Collider other){
				// Only objects with a Rigidbody are released.
				if (other.GetComponent<Rigidbody>() != null){
							other.transform.parent = null;
							other.rigidbody.useGravity = true;
							other.rigidbody.drag = 0;
		}
		}

}
