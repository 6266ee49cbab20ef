using UnityEngine;

/// <summary>
/// Bobs the story arrow between minVal and maxVal, shifting both bounds by however far the camera
/// moves, so the arrow scrolls with the story.
/// </summary>
public class storyArrowDownSprite : MonoBehaviour 
{
	Transform arrow;
	public float minVal = 1.77f;
	
	public float maxVal = 1.825632f;
	public float ratio = 0.005f;
	bool reverse = false;
	
	public Transform cam ;
	float difference ;
	float initialCamPos;
	// Use this for initialization
	void Start () 
	{
		arrow = transform;
		initialCamPos = cam.position.y;
	}
	
	// Update is called once per frame
	void Update () 
	{
		difference = initialCamPos - cam.transform.position.y;	
		// Rounding to three decimals makes tiny camera drift count as none for now, e.g. 0.0004
		// becomes 0 and the bounds stay put until the drift adds up.
		difference = System.Convert.ToSingle(System.Math.Round(difference,3));
		if(difference>0.0f)
		{
			minVal-=difference;
			maxVal-=difference;
			arrow.transform.position = new Vector3 (arrow.transform.position.x, minVal , arrow.position.z);
		}
		else if(difference<0.0f)
		{
			minVal-=difference;
			maxVal-=difference;
			arrow.transform.position = new Vector3 (arrow.transform.position.x,minVal ,arrow.position.z);
		}
		// Below 0.265 the arrow goes to depth 10; otherwise it returns to its usual depth.
		if(minVal<=0.265f)
		{
			arrow.transform.position = new Vector3 (arrow.transform.position.x, arrow.transform.position.y, 10);
		}
		else
		{
			arrow.transform.position = new Vector3 (arrow.transform.position.x, arrow.transform.position.y, -5.631185f);
		}
		// Moves the baseline by the shift applied, so movement rounded away here still counts later.
		initialCamPos -= difference;
		if(reverse == false)
		{
			if(arrow.position.y< maxVal)
			{
				arrow.position = new Vector3(arrow.position.x , arrow.position.y+ratio, arrow.position.z);
			}
			else if(arrow.position.y> minVal)
			{
				arrow.position = new Vector3(arrow.position.x, arrow.position.y-ratio, arrow.position.z);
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
				reverse = false;
			}
		}
	}
}
