/*
 * Deactivates any object tagged "Bond" that enters this trigger.
 */
using UnityEngine;

public class DeleteBond : MonoBehaviour {
	public Rigidbody Bond;
	
    void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Bond") {
			other.gameObject.SetActive(false);
			
		}
	}

	
}
