using UnityEngine;

public class adjustRenderer : MonoBehaviour {
	public Rigidbody ticket;
	
	public static int activate = 0;
	

	
	// Use this for initialization
	void Start () {
		renderer.enabled = false;
	}

	// Update is called once per frame
	void Update () {
		// Hidden at start and shown once GameMaster sets activate to 1.
		if(activate == 1){
			renderer.enabled = true;
		}
	}

}
