using UnityEngine;

/// <summary>
/// Grabbing products is handled in Playermoves.OnTriggerStay, not in this class.
/// </summary>
public class Grip : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {


		if(Input.GetMouseButtonUp(0)){
		}
	}

	void OnTriggerStay(Collider other){
				if (other.gameObject.tag == "Product") //and GRIP is PRESSED
				if (Input.GetMouseButton (0)) {
				}
		}
	
}
