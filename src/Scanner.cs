/*
 * Counts products entering the trigger in a static total that GameMaster reads, and plays a sound.
 */
using UnityEngine;

public class Scanner : MonoBehaviour {


	public static int successfullyScanned;



	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Product") {
			successfullyScanned = successfullyScanned + 1;
	Debug.Log(successfullyScanned);			
			audio.Play();
		}
	}
	



}
