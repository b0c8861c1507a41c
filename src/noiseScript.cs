/*
 * Plays the attached audio source when the player enters this trigger.
 */
using UnityEngine;


public class noiseScript : MonoBehaviour
{
		AudioClip noise;


	void OnTriggerEnter (Collider other)
	{
		if (other.gameObject.tag == "Player") {
			audio.Play ();
			
			
				}
	}


}
