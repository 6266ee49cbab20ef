using UnityEngine;

public class sphereRotate : MonoBehaviour {

	public float smooth = 2.0f;
	public float tiltAngle = 30.0f;

	// Update is called once per frame
	void Update () 
	{
			// Input of ±1 on an axis maps to ±tiltAngle degrees about Z or X.
			float tiltAroundZ = Input.GetAxis("Horizontal") * tiltAngle;
		    float tiltAroundX = Input.GetAxis("Vertical") * tiltAngle;

		    Quaternion target = Quaternion.Euler(tiltAroundX, 0, tiltAroundZ);

		    // Dampen towards the target rotation
		    transform.rotation = Quaternion.Slerp(transform.rotation, target,Time.deltaTime * smooth);

		Debug.Log("rotating: "+transform.rotation);
	}
}
