/*
 * Deactivates each product reaching the trigger and counts it as sold in a static total GameMaster
 * reads.
 */
using UnityEngine;

public class deleteProducts : MonoBehaviour {

	public static int successfullySold;

    void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Product") {
			other.gameObject.SetActive(false);
			successfullySold = successfullySold + 1;
			Debug.Log(successfullySold);
		}
	}
	
	
}
