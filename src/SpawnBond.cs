/*
 * Spawns one Bond at Start and another each time a Bond-tagged body leaves this trigger, so
 * segments follow one another.
 */
using UnityEngine;

public class SpawnBond : MonoBehaviour {
	public Rigidbody Bond;
	/// <summary>
	/// Static, so every spawner shares it and the inspector doesn't show it.
	/// </summary>
	public static Vector3 speed = new Vector3(0f, 0f, 1f);
	// Use this for initialization
	void Start () {
		Rigidbody instantiatedProj = Instantiate(Bond, transform.position, transform.rotation) as Rigidbody;
		instantiatedProj.velocity = transform.TransformDirection(speed);

	}

	void OnTriggerExit(Collider other) {
				if (other.gameObject.tag == "Bond") {
						Rigidbody instantiatedProj = Instantiate (Bond, transform.position, transform.rotation) as Rigidbody;
						instantiatedProj.velocity = transform.TransformDirection (speed);
				}
	}

	
}
