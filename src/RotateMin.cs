using UnityEngine;

public class RotateMin : MonoBehaviour
{
		private float TimeNow;
		private float TimeDifference;

	// Use this for initialization
	void Start ()
		{
				TimeNow = Time.realtimeSinceStartup;
		}
	
	// Update is called once per frame
	void Update ()
		{
		TimeDifference = Time.realtimeSinceStartup - TimeNow;
				// Real frame time times deltaTime times 1000. With 0.02 s frames, that is 0.4
				// degrees per frame.
				transform.Rotate (new Vector3 (0, TimeDifference*1000, 0) * Time.deltaTime);
		TimeNow = Time.realtimeSinceStartup;
		}

}
