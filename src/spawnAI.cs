/*
 * Spawns one ai body at Start moving slowly along local z, and spawningAI repeats that same spawn
 * when invoked.
 */
using UnityEngine;

public class spawnAI : MonoBehaviour {
	public Rigidbody ai;
	/// <summary>
	/// 0.3 on local z, under a third of the belt speed of 1 used elsewhere.
	/// </summary>
	public Vector3 speed = new Vector3(0f, 0f, .3f);	
	// Use this for initialization
	void Start () {
		Rigidbody instantiatedProj = Instantiate(ai, transform.position, transform.rotation) as Rigidbody;
		instantiatedProj.velocity = transform.TransformDirection(speed);	
	}

	void spawningAI(){

		Rigidbody instantiatedProj = Instantiate(ai, transform.position, transform.rotation) as Rigidbody;
		instantiatedProj.velocity = transform.TransformDirection(speed);	

	}
}
