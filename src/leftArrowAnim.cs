/*
 * Moves the arrow back and forth along x by ratio a frame, between minVal and maxVal.
 */
using UnityEngine;

/// <summary>
/// upDownArrowAnim's bob, along x.
/// </summary>
public class leftArrowAnim : MonoBehaviour 
{
	Transform arrow;
	public float minVal = 0.96f;
	public float maxVal = 1.007f;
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
			// E.g. from x 1.0: 1.005, then 1.010, which is not below 1.007, so it steps back to
			// 1.005 and turns; it then falls to 0.96.
			if(reverse == false)
			{
				if(arrow.position.x< maxVal)
				{
							arrow.position = new Vector3(arrow.position.x+ratio , arrow.position.y, arrow.position.z);
				}
				else if(arrow.position.x> minVal)
				{
					arrow.position = new Vector3(arrow.position.x-ratio, arrow.position.y, arrow.position.z);
					reverse = true;
				}
				else
				{
					reverse = false;
				}
			}
			else
			{
				if(arrow.position.x> minVal)
				{
					arrow.position = new Vector3(arrow.position.x-ratio , arrow.position.y, arrow.position.z);
				}
				else
				{
					reverse = false;
				}
			}
	}

}
