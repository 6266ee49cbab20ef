using UnityEngine;

/// <summary>
/// A level button on the map: a tap on an unlocked level opens the score board with its goal.
/// </summary>
public class MapLevelsScript : MonoBehaviour 
{
	public static bool animationStarted;
	public scoreBoardAnim scoreBoard;
	bool showScoreBoard;

	void onLevelClicked()
	{
		tk2dSprite levelSprite = GetComponent<tk2dSprite>();
		if(levelSprite.spriteId == SpriteConst.levelLockedSpriteId || animationStarted)
		{
			return;
		}
		animationStarted = true;
		scoreBoardAnim.animationStopped = true;
		storyDragScript.isDragLocked = true;
		GameStateManagr.managerInstance.gameDataRef.mapLevelSprite = levelSprite;
		tk2dTextMesh targetText = GameStateManagr.managerInstance.targetScore;
		targetText.text = GameStateManagr.managerInstance.levelsRef.getLevelTarget(levelSprite, targetText);
		scoreBoard.scoreBoardSprite.gameObject.SetActive(true);
		showScoreBoard = true;
	}

	// Update is called once per frame
	void Update () 
	{
		if(!showScoreBoard)
		{
			return;
		}
		// The board slides down as the other boards do, then the goal text and the play button
		// come in, one unit a frame, from where scoreBoardAnim.initViews hides them: the text to
		// x -5.93 and the button to x -5.04.
		if(scoreBoard.scoreBoardSprite.transform.position.y > 0.88f)
		{
			scoreBoard.scoreBoardSprite.transform.Translate(new Vector3(0f, -0.2025f, 0f));
		}
		else if(scoreBoard.targetScore.transform.position.x < -6.43f)
		{
			scoreBoard.targetScore.transform.Translate(new Vector3(1, 0, 0));
		}
		else if(scoreBoard.playObject.transform.position.x > -4.54f)
		{
			scoreBoard.playObject.transform.Translate(new Vector3(-1, 0, 0));
		}
		else
		{
			showScoreBoard = false;
		}
	}
}
