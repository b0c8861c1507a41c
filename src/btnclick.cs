/*
 * When the player enters the trigger, halts the main belt and plays a sound.
 */
using UnityEngine;

public class btnClick : MonoBehaviour {

		public AudioClip click;

		void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") {
			BondMovement.halted = 1;
			audio.Play();
			
			}
			
		}
}
