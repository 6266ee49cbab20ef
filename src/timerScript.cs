/*
 * Counts play time in whole seconds and writes it as m:ss to the shared timer text. Each time
 * Time.time passes initialTime, Update bumps gameDataRef.currentTimerTime, but only while not
 * paused or in tutorial mode and while the quit, level-complete and game-over sprites all sit at y
 * 3.44. Once the level-complete sprite leaves 3.44, the timer stops counting.
 */
using UnityEngine;

public class timerScript : MonoBehaviour 
{
	float initialTime;
	float timeInterval = 1.0f ;
	
	public Transform GameOverSprite;
	public Transform levelCompleteSprite;
	public Transform quitGameSprite;

	public bool isLevelCompleted;

	// Use this for initialization
	void Start () 
	{	
		// The first tick falls one interval after start.
		initialTime = Time.time + timeInterval;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(levelCompleteSprite.position.y != 3.44f)
		{
			// Nothing here clears this flag, so the count stops from then on.
			isLevelCompleted = true;
		}

		if(isLevelCompleted)
		{
			return ;
		}

		if(GameStateManagr.managerInstance.gameDataRef.isPaused || GameStateManagr.managerInstance.gameDataRef.isVericalPillTutorialMode)
		{
			if(Time.time >= initialTime)
			{
				// Keeps the deadline moving during a pause so the clock does not catch up on
				// resume.
				initialTime += timeInterval;
			}
		}
		else
		{	
			if(quitGameSprite.position.y == 3.44f && levelCompleteSprite.position.y == 3.44f && GameOverSprite.position.y == 3.44f)
			{
				if(Time.time >= initialTime)
				{
				GameStateManagr.managerInstance.gameDataRef.currentTimerTime++;
				if(GameStateManagr.managerInstance.gameDataRef.currentTimerTime < 10.0f)
				{
					GameStateManagr.managerInstance.timerText.text = "0:"+"0"+GameStateManagr.managerInstance.gameDataRef.currentTimerTime;
				}
				else if(GameStateManagr.managerInstance.gameDataRef.currentTimerTime >= 10.0f && GameStateManagr.managerInstance.gameDataRef.currentTimerTime < 60.0f)
				{
					GameStateManagr.managerInstance.timerText.text = "0:"+GameStateManagr.managerInstance.gameDataRef.currentTimerTime;
				}
				else if(GameStateManagr.managerInstance.gameDataRef.currentTimerTime == 60.0f)		
				{
					GameStateManagr.managerInstance.timerText.text = "1:00";
				}
				else if(GameStateManagr.managerInstance.gameDataRef.currentTimerTime > 60.0f && GameStateManagr.managerInstance.gameDataRef.currentTimerTime < 120.0f)
				{
					if(GameStateManagr.managerInstance.gameDataRef.currentTimerTime - 60.0f < 10.0f)
					{
						// Pads seconds below ten, e.g. 65 shows as 1:05.
						GameStateManagr.managerInstance.timerText.text = "1:0"+(GameStateManagr.managerInstance.gameDataRef.currentTimerTime-60.0f);
					}
					else
					{
						GameStateManagr.managerInstance.timerText.text = "1:"+(GameStateManagr.managerInstance.gameDataRef.currentTimerTime-60.0f);
					}
				}
				initialTime += timeInterval;
				}
			}
		}
	}
}
