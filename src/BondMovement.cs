/*
 * Each frame sets the belt's velocity from the static halted flag (1 stops it, otherwise it moves
 * along local z) and switches product spawning to match.
 */
using UnityEngine;

public class BondMovement : MonoBehaviour {
	public Rigidbody Bond;
	public Vector3 speed = new Vector3(0f, 0f, 1f);
	public static int halted = 0;
	
	// Update is called once per frame
	void Update () {
		if (halted == 1) {
		speed = new Vector3(0f, 0f, 0f);
		Bond.velocity = transform.TransformDirection(speed);
		SpawnProdukter.setSpawning(0);
		} else {
		speed = new Vector3(0f, 0f, 1f);
		Bond.velocity = transform.TransformDirection(speed);
		SpawnProdukter.setSpawning(1);
		}
	}

	
}
