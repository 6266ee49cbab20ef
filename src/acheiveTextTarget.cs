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
			if(acheiveText.activeSelf && textTarget == null)
			{
					float x = transform.position.x;
					float y = transform.position.y;
					float z = transform.position.z;
					// One copy is made while the template is active; the null check stops repeats.
					textTarget = Instantiate (acheiveText) as GameObject;
					textTarget.transform.position = new Vector3(x,y,z);
					Debug.Log("textTarget is active: "+textTarget.activeSelf);
			}
			else if(!acheiveText.activeSelf)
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
			// Back at 3.44, the copy is hidden and destroyed, so the next game-over makes a new one.
			if(textTarget!=null)
			{
				if(textTarget.activeSelf)
				{
					textTarget.SetActive(false);
					Destroy(textTarget);
					textTarget = null;
				}
			}
		}
	}
}
