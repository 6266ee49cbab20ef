using UnityEngine;

public class acheiveLetterCount : MonoBehaviour 
{
	public GameObject acheiveLetter;
	GameObject letterCount;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Makes one copy, and only while the game-over screen is exactly at this y; the null check
		// stops repeats.
		if(GameStateManagr.managerInstance.gameOverScreen.transform.position.y == 0.8074994f)
		{
			if(acheiveLetter.activeSelf && letterCount == null)
			{
					float x = transform.position.x;
					float y = transform.position.y;
					float z = transform.position.z;
					letterCount = Instantiate (acheiveLetter) as GameObject;
					letterCount.transform.position = new Vector3(x,y,z);
					Debug.Log("wordsByLetter is active: "+letterCount.activeSelf);
			}
		}
		else
		{
			// The copy is hidden and destroyed, so the next game-over makes a new one.
			if(letterCount!=null)
			{
				if(letterCount.activeSelf)
				{
					letterCount.SetActive(false);
					Destroy(letterCount);
					letterCount = null;
				}
			}
		}
	}
}
