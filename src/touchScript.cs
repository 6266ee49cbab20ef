using UnityEngine;

public class touchScript : MonoBehaviour {

	public GameObject particles;

	public Transform menuquitGameSprite ;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// All touch handling is skipped while the quit menu sprite is away from y 3.44.
		if(menuquitGameSprite.position.y != 3.44f)
		{
			return ;
		}
		if(Input.touchCount>0)
		{	Debug.Log("camera: "+GameStateManagr.managerInstance.mainCamera.transform.position.x);
			// Particles follow only the first touch, and only while the camera is at x 7.49.
			if(GameStateManagr.managerInstance.mainCamera.transform.position.x == 7.49f)
			{
				if(Input.GetTouch(0).phase == TouchPhase.Began||Input.GetTouch(0).phase == TouchPhase.Stationary||Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					particles.SetActive(true);
					particles.transform.position = Camera.main.ScreenToWorldPoint(Input.GetTouch(0).position);
					// Depth is forced to 0 because the converted point takes the camera's z.
					particles.transform.position = new Vector3(particles.transform.position.x, particles.transform.position.y, -0.0f);
				}
			}
			// Hiding on touch end or cancel happens at any camera position.
			if(Input.GetTouch(0).phase == TouchPhase.Ended||Input.GetTouch(0).phase == TouchPhase.Canceled)
			{
				particles.SetActive(false);
			}
		}
	}
}
