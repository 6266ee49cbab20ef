using UnityEngine;

public class acheiveWordsByLetter : MonoBehaviour 
{
	public GameObject acheiveWords;
	GameObject wordsByLetter;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Makes one copy only while the game-over screen is exactly at this y.
		if(GameStateManagr.managerInstance.gameOverScreen.transform.position.y == 0.8074994f)
		{
			if(acheiveWords.activeSelf && wordsByLetter == null)
			{
					float x = transform.position.x;
					float y = transform.position.y;
					float z = transform.position.z;
					wordsByLetter = Instantiate (acheiveWords) as GameObject;
					wordsByLetter.transform.position = new Vector3(x,y,z);
					Debug.Log("wordsByLetter is active: "+wordsByLetter.activeSelf);
			}
		}
		else
		{
			if(wordsByLetter!=null)
			{
				if(wordsByLetter.activeSelf)
				{
					wordsByLetter.SetActive(false);
					// Destroying the copy and clearing the reference lets a fresh copy be made when
					// the screen returns.
					Destroy(wordsByLetter);
					wordsByLetter = null;
				}
			}
		}
	}
}
