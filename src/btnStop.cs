using UnityEngine;

public class btnStop : MonoBehaviour {
	public Rigidbody btnRed;

	void OnTriggerEnter(Collider other) {
		// Halts the main belt when the player touches it, as btnClick does.
		if (other.gameObject.tag == "Player") {
			BondMovement.halted = 1;
			
		}
	}
}
