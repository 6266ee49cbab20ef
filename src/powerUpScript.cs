/*
 * Finds which board cell holds this tile, then pauses the board, plays a sound and hands the blast
 * to BombDestructionState with the tile's cell and blast type.
 */
using UnityEngine;

/// <summary>
/// On the pill and bomb tiles: a tap on a landed one clears its column ("^"), its row ("&lt;&gt;")
/// or the block around it ("()").
/// </summary>
public class powerUpScript : MonoBehaviour 
{
	void onPowerUpClicked()
	{
		GameStateManagr manager = GameStateManagr.managerInstance;
		GameData gameData = manager.gameDataRef;
		// A tap while paused, or on the tile held in currentLetter, does nothing.
		if(gameData.isPaused || gameObject == gameData.currentLetter)
		{
			return;
		}
		// The bounds are inclusive, as in Show, and the first matching cell wins.
		for(int row = 0; row <= gameData.totalRowsCount; row++)
		{
			for(int column = 0; column <= gameData.totalColumnsCount; column++)
			{
				if(gameData.lettersArray[row, column] != null && gameData.lettersArray[row, column].letterGameObject == gameObject)
				{
					blast(manager, gameData.lettersArray[row, column].name, row, column);
					return;
				}
			}
		}
	}

	void blast(GameStateManagr manager, string name, int row, int column)
	{
		GameData gameData = manager.gameDataRef;
		// With isPaused set, further power-up taps stop at the check above.
		gameData.isPaused = true;
		gameData.isBomb = true;
		gameData.wavesAnimator = GetComponent<tk2dSpriteAnimator>();
		gameData.wavesClip = gameData.wavesAnimator.Library.clips[0];
		if(gameData.isSoundEnabled)
		{
			if(name.Equals("()"))
			{
				manager.au_bombMusic.Play();
			}
			else
			{
				manager.au_pillMusic.Play();
			}
		}
		// Any name other than "^" or "<>" gets the block blast.
		int type = gameData.BOMB_TYPE_BLOCK;
		if(name.Equals("^"))
		{
			type = gameData.BOMB_TYPE_FULL_COLUMN;
		}
		else if(name.Equals("<>"))
		{
			type = gameData.BOMB_TYPE_FULL_ROW;
		}
		manager.SwitchState(new Assets.scripts.States.BombDestructionState(manager, row, column, type));
	}
}
