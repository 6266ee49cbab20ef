using UnityEngine;

/// <summary>
/// Puts the cart on the map at the saved level's button, driving it there after a new level is
/// reached.
/// </summary>
public class Pathing : MonoBehaviour 
{
	public static bool isCartMoveable;
	public float speed = 0.05f;
	bool isMoving;
	Vector3 target;

	/// <summary>
	/// The saved level's button, found by its tag as the menu Play finds it.
	/// </summary>
	void findTarget()
	{
		GameObject currentLevel = GameObject.FindGameObjectWithTag(GameStateManagr.managerInstance.statsManager.fetchGameStats().PlayerLevelId.ToString());
		target = new Vector3(currentLevel.transform.position.x, currentLevel.transform.position.y, transform.position.z);
	}

	public void setCartPosition()
	{
		findTarget();
		transform.position = target;
	}

	public void startCartMovement()
	{
		findTarget();
		if(!isCartMoveable)
		{
			transform.position = target;
		}
		isMoving = true;
	}

	// Update is called once per frame
	void Update () 
	{
		if(!isMoving)
		{
			return;
		}
		Vector3 gap = target - transform.position;
		if(Mathf.Abs(gap.x) > speed || Mathf.Abs(gap.y) > speed)
		{
			transform.Translate(new Vector3(Mathf.Clamp(gap.x, -speed, speed), Mathf.Clamp(gap.y, -speed, speed), 0f));
		}
		else
		{
			transform.position = target;
			isMoving = false;
			isCartMoveable = false;
			storyDragScript.isDragLocked = false;
		}
	}
}
