using UnityEngine;

public class btnStop : MonoBehaviour {
	public Rigidbody btnRed;

	void OnTriggerEnter(Collider other) {
		// The tag comparison is case-sensitive, so only objects tagged "player" stop the belt.
		if (other.gameObject.tag == "player") {
			BondMovement.testing = 1;
			
		}
	}
}
