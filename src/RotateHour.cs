using UnityEngine;

public class RotateHour : MonoBehaviour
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
		// Turns at 1/12 the rate of RotateMin. With 0.02 s frames, that is about 0.033 degrees per
		// frame.
		transform.Rotate(new Vector3(0, TimeDifference/12*1000, 0) * Time.deltaTime);
		TimeNow = Time.realtimeSinceStartup;
	}
}
