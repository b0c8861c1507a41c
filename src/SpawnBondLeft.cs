/*
 * Same chain as SpawnBond for BondLeft: one at Start, one each time a Bond-tagged body exits.
 */
using UnityEngine;

public class SpawnBondLeft : MonoBehaviour {
	public Rigidbody BondLeft;
	/// <summary>
	/// Per instance, unlike SpawnBond's static speed, so each spawner can be set separately.
	/// </summary>
	public Vector3 speed = new Vector3(0f, 0f, 1f);	
	
	// Use this for initialization
	void Start () {
		Rigidbody instantiatedProj = Instantiate(BondLeft, transform.position, transform.rotation) as Rigidbody;
		instantiatedProj.velocity = transform.TransformDirection(speed);	
	}
	
	void OnTriggerExit(Collider other) {
		if (other.gameObject.tag == "Bond") {
			Rigidbody instantiatedProj = Instantiate(BondLeft, transform.position, transform.rotation) as Rigidbody;
			instantiatedProj.velocity = transform.TransformDirection(speed);	
		}
	}
	
	
}
