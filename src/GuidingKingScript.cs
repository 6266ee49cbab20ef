using UnityEngine;

/// <summary>
/// Slides the guiding board down to y 0.88 while showGuidingBoard is set, and back up to where it
/// started when it is cleared.
/// </summary>
public class GuidingKingScript : MonoBehaviour 
{
	public bool showGuidingBoard;
	float hiddenY;

	// Use this for initialization
	void Start () 
	{
		hiddenY = transform.position.y;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(showGuidingBoard)
		{
			if(transform.position.y > 0.88f)
			{
				transform.Translate(new Vector3(0f, -0.2025f, 0f));
			}
		}
		else if(transform.position.y < hiddenY)
		{
			transform.Translate(new Vector3(0f, 0.125f, 0f));
		}
	}
}
