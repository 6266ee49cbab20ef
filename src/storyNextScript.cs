/*
 * On the next click, shows the game logo and moves the main camera to fixed x and y, keeping z.
 */
using UnityEngine;

public class storyNextScript : MonoBehaviour 
{
	public tk2dSprite gameLogo ;
	
	void onNextClick()
	{
		Debug.Log("OnNextClick");
		gameLogo.gameObject.SetActive(true);
		GameStateManagr.managerInstance.mainCamera.transform.position = new Vector3(7.49f,-0.1807375f, GameStateManagr.managerInstance.mainCamera.transform.position.z);

	}
}
