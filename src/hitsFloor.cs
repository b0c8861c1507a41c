/*
 * Deactivates products touching the floor trigger and counts them in a static total GameMaster
 * reads.
 */
using UnityEngine;

public class hitsFloor : MonoBehaviour {
	
	public static int droppedItems;
	
    void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Product") {
			other.gameObject.SetActive(false);
			droppedItems = droppedItems + 1;
			Debug.Log(droppedItems);
		}
	}
	
	
}
