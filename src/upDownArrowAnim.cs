/*
 * Bobs this object's world y between minVal and maxVal, ratio units per frame, with reverse
 * marking the downward phase.
 */
using UnityEngine;

public class upDownArrowAnim : MonoBehaviour 
{
	Transform arrow;
	public float minVal = 0.0961444f;
	public float maxVal = 0.1271444f;
	public float ratio = 0.005f;
	bool reverse = false;

	// Use this for initialization
	void Start () 
	{
		arrow = transform;
	}
	
	// Update is called once per frame
	void Update () 
	{
			if(reverse == false)
			{
				if(arrow.position.y< maxVal)
				{
							arrow.position = new Vector3(arrow.position.x , arrow.position.y+ratio, arrow.position.z);
				}
				else if(arrow.position.y> minVal)
				{
					arrow.position = new Vector3(arrow.position.x, arrow.position.y-ratio, arrow.position.z);
					// At or above maxVal, the first step down also flips reverse, so later frames
					// keep descending.
					reverse = true;
				}
				else
				{
					reverse = false;
				}
			}
			else
			{
				if(arrow.position.y> minVal)
				{
					arrow.position = new Vector3(arrow.position.x , arrow.position.y-ratio, arrow.position.z);
				}
				else
				{
					// At or below minVal, rising resumes next frame.
					reverse = false;
				}
			}
	}

}
