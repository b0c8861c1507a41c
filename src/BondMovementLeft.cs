using UnityEngine;

public class BondMovementLeft : MonoBehaviour {
	public Rigidbody BondLeft;
	public Vector3 speed = new Vector3(0f, 0f, 1f);
	public static int halted = 0;

	// Update is called once per frame
	void Update () {
		// Acts only when halted is 1. A reset to 0 leaves this velocity unchanged.
		if (halted == 1) {
			speed = new Vector3(0f, 0f, 0f);
			BondLeft.velocity = transform.TransformDirection (speed);
			SpawnProdukter.setSpawning(0);
		}
	}


}
