/*
 * Ends a round after a loss. The constructor takes one life and saves a new life-refill time,
 * resets the spawn cell to row 0, column 3, destroys the board and the next-letter previews,
 * labels the game over board with the level id and unpauses. StateUpdate then slides that board
 * down a fixed step each frame until it reaches its resting height.
 */
using System;
using UnityEngine;
using Assets.scripts.Interface;

namespace Assets.scripts.States
{
    public class GameOverState:IStateBase
    {
		GameStateManagr stateManager;
		public tk2dSprite gameOverBoardSprite;
		public tk2dTextMesh gameOverTarget;
		public tk2dTextMesh gameOverLevel;
		bool showGameOverBoard;
		public tk2dTextMesh livesText;
		
		
		public GameOverState(GameStateManagr stateManager_ref) {
			stateManager = stateManager_ref;
			Debug.Log("Constructing GameOver State");
			
			PlayHaven.PlayHavenManager.instance.ContentRequest("level_end", true);
			stateManager.gameDataRef.currentRow = 0;
			stateManager.gameDataRef.currentColumn = 3;
			livesText = stateManager.gameDataRef.livesRemainingText;
			// Must run after livesText is assigned, since updateLives parses that text.
			updateLives();
            stateManager.destroyAll();

            for (int iterVal = 0; iterVal < stateManager.gameDataRef.nextLettersGameObjectList.Count;iterVal++ )
            {
                GameObject.Destroy(stateManager.gameDataRef.nextLettersGameObjectList[iterVal]);
            }
			gameOverBoardSprite = stateManager.gameOverScreen;
			gameOverLevel = stateManager.gameOverLevelText;
			gameOverTarget = stateManager.gameOverTargetText;
			gameOverLevel.text = "Level "+ stateManager.levelsRef.getLevelId();
			stateManager.gameDataRef.isPaused = false;
			showGameOverBoard = true;
		
		}
		
		public void StateUpdate(){
			
			if(showGameOverBoard){
				// Moves 0.2025 units down per frame while above y 0.88, so the board can stop up
				// to one step below 0.88; after that the flag stays false and nothing moves.
				if(gameOverBoardSprite.gameObject.transform.position.y > 0.88f){
					gameOverBoardSprite.gameObject.transform.Translate(new Vector3(0f, -0.2025f, 0f));
				}else{
					showGameOverBoard = false;	
				}
				
			}
		}
		
		
		public void updateLives(){
		int lives = Convert.ToInt32(livesText.text);
			if(lives > 0){
				lives--;	
				// Seconds since midnight. The refill target adds one lifeTimerTime per life
				// missing out of 5: text "3" becomes 2 lives and target = now + 3 × lifeTimerTime.
				// At 0 lives nothing is saved.
				double nowTime = DateTime.Now.Hour*3600 + DateTime.Now.Minute*60 + DateTime.Now.Second;
				GameStatsDto gameStatsDto = GameStateManagr.managerInstance.statsManager.fetchGameStats();
				gameStatsDto.targetDateTime = nowTime+(5-lives)*stateManager.gameDataRef.lifeTimerTime;
				gameStatsDto.PlayerLives = lives;
				GameStateManagr.managerInstance.statsManager.saveLives(gameStatsDto);
				GameStateManagr.managerInstance.livesSprite.GetComponent<LivesAndTimerScript>().updateGameStats();
			}
		}
		
		public void ShowIt(){
		
		}
	}
}
