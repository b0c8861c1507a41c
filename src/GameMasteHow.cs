/*
 * Loads scene 6 while space is held, checked each physics step.
 */
using UnityEngine;

public class GameMasteHow : MonoBehaviour
{
	
	void FixedUpdate ()
	{

		if(Input.GetKey("space")){
			Application.LoadLevel(6);

		}
	}

}
