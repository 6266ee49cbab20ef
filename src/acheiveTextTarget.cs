using UnityEngine;

public class acheiveTextTarget : MonoBehaviour 
{
	public GameObject acheiveText;
	GameObject textTarget;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Any game-over screen y other than 3.44 counts as shown.
		if(GameStateManagr.managerInstance.gameOverScreen.transform.position.y != 3.44f)
		{
			if(acheiveText.activeSelf)
			{
					float x = transform.position.x;
					float y = transform.position.y;
					float z = transform.position.z;
					// A new copy is made on each frame that the template is active.
					textTarget = Instantiate (acheiveText) as GameObject;
					textTarget.transform.position = new Vector3(x,y,z);
					Debug.Log("textTarget is active: "+textTarget.activeSelf);
			}
			else
			{
				if(textTarget!=null)
				{
					if(textTarget.activeSelf)
					{
						textTarget.SetActive(false);
					}
				}
			}
		}
		else
		{
			// Back at 3.44, only the most recently made copy is hidden.
			if(textTarget!=null)
			{
				if(textTarget.activeSelf)
				{
					textTarget.SetActive(false);
				}
			}
		}
	}
}
