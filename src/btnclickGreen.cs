/*
 * When the player enters the trigger, restarts the main belt and plays a sound.
 */
using UnityEngine;

public class btnClickGreen : MonoBehaviour {
	
	public AudioClip click;
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			BondMovement.halted = 0;
			audio.Play();
			
		}
		
	}
}
