/*
 * Plays the arm's "Take 001" clip forward while the left button is held and backward on release,
 * with Teller marking a forward play that still owes its reverse.
 */
using UnityEngine;

public class Arm : MonoBehaviour {
	
	int Teller = 0;

	float currentFrame = 0;
	public float animationSpeed = 7;	

	// Use this for initialization
	void Start () {
		animation.Stop("Take 001");		
	}
	
	// Update is called once per frame
	void Update () {
				if (Input.GetMouseButtonDown (0)) {			
						animation ["Take 001"].speed = animationSpeed;
						animation.Play ("Take 001");
			    		Teller ++;
				} else if (animation.isPlaying && Input.GetMouseButtonUp (0)) {
						currentFrame = animation ["Take 001"].time;
						animation ["Take 001"].speed = -animationSpeed;
						animation.Play ();
			    		Teller--;
				} else if (!animation.isPlaying && Teller == 1) {			
						animation.Stop ();
						animation ["Take 001"].speed = -animationSpeed;
						animation ["Take 001"].time = animation ["Take 001"].length;
			
						if (Input.GetMouseButtonUp (0)) {
								animation.Play ("Take 001");
				    			Teller--;
						}
					}
		}
}
