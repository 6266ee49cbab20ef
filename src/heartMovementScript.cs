using UnityEngine;

/// <summary>
/// Pulses the lives heart as the menu play button pulses: ten steps up, ten down, then it disables
/// itself until the menu Play enables it again.
/// </summary>
public class heartMovementScript : MonoBehaviour 
{
	bool reverseScale = false;
	int turns = 0;

	// Update is called once per frame
	void Update () 
	{
		if(turns < 10)
		{
			float step = reverseScale ? -0.0185f : 0.0185f;
			transform.localScale = new Vector3(transform.localScale.x + step, transform.localScale.y + step, transform.localScale.z);
			turns++;
		}
		else if(!reverseScale)
		{
			reverseScale = true;
			turns = 0;
		}
		else
		{
			reverseScale = false;
			turns = 0;
			enabled = false;
		}
	}
}
