/*
 * Grows this object's scale by 0.05 on every axis each timeInterval until x reaches 1, waits
 * destroyInterval, then shrinks it by 0.05 per interval until x is no longer above 0 and
 * deactivates it.
 */
using UnityEngine;

public class unlockPowerUpScript : MonoBehaviour 
{

	Transform unlockSprute;
	public float timeInterval = 0.5f;
	float timeToExpand;

	bool isDestructive ;
	public float destroyInterval = 3.0f;

	// Use this for initialization
	void Start () 
	{
		unlockSprute = gameObject.transform;
		timeToExpand = Time.time+timeInterval;
	}

	// Update is called once per frame
	void Update () 
	{
		if(Time.time >= timeToExpand)
		{
			timeToExpand = Time.time+timeInterval;
			if(isDestructive == false)
			{
				if(unlockSprute.localScale.x < 1.0f)
				{
					unlockSprute.localScale = new Vector3(unlockSprute.localScale.x + 0.05f, unlockSprute.localScale.y + 0.05f, unlockSprute.localScale.z+0.05f);
				}
				else
				{
					initDestroySequence();
				}
			}
			else
			{
				Debug.Log("destroying unlock Screen");
				if(unlockSprute.localScale.x > 0.0f)
				{
					unlockSprute.localScale = new Vector3(unlockSprute.localScale.x - 0.05f, unlockSprute.localScale.y - 0.05f, unlockSprute.localScale.z-0.05f);
				}
				else
				{
					// Cleared so a later reactivation starts in the growing phase.
					isDestructive = false;
					gameObject.SetActive(false);
				}
			}
		}
	}

	void initDestroySequence()
	{
		Debug.Log("inside initDestroySequence");
		// Sets the first shrink step destroyInterval away instead of timeInterval, giving the
		// pause at full size.
		timeToExpand = Time.time+destroyInterval;
		isDestructive = true;
	}

}
