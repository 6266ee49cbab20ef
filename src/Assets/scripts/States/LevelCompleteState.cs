/*
 * Ends a won level. The constructor resets the spawn cell to row 0, column 3, unpauses, fills the
 * share board texts and starts its slide, unlocks a level on the map data, destroys the board,
 * clears the completed flag and removes the next-letter previews. StateUpdate slides the share
 * board down 0.2025 units per frame until it is at or below y 0.88.
 */
using UnityEngine;
using Assets.scripts.Interface;

namespace Assets.scripts.States
{
	public class LevelCompleteState:IStateBase
	{
		GameStateManagr stateManager;
		public bool showShareBoard;
        public LevelCompleteState(GameStateManagr stateManager_ref){
			stateManager = stateManager_ref;
			Debug.Log("Constructing LevelCompleteState State");
			PlayHaven.PlayHavenManager.instance.ContentRequest("level_end", true);
			stateManager.gameDataRef.currentRow = 0;
			stateManager.gameDataRef.currentColumn = 3;
			stateManager.gameDataRef.isPaused = false;
			
			// Runs before destroyAll, so the share score is copied from scoreText first.
			initLevelCompleteAnimation();
			stateManager.mapDataRef.unlockLevel(stateManager.levelsRef.getLevelId());
            stateManager.destroyAll(); 
			stateManager.levelsRef.setIsCompleted(false);
			
			for(int iterVal = 0; iterVal < stateManager.gameDataRef.nextLettersGameObjectList.Count;iterVal++ ){
                GameObject.Destroy(stateManager.gameDataRef.nextLettersGameObjectList[iterVal]);
            }
            stateManager.gameDataRef.nextLettersGameObjectList.Clear();
		}
		
		public void StateUpdate(){
			if(showShareBoard){
				if(GameStateManagr.managerInstance.gameDataRef.shareBoardSprite.gameObject.transform.position.y > 0.88f){
					GameStateManagr.managerInstance.gameDataRef.shareBoardSprite.gameObject.transform.Translate(new Vector3(0f, -0.2025f, 0f));
				}else{
					showShareBoard = false;	
				}
				
			}
		}
		
		
		public void ShowIt(){}
		
		public void initLevelCompleteAnimation(){
			
			// The label uses getLevelId() minus one: an id of 8 shows "Level 7", and the share
			// description uses the same number.
			GameStateManagr.managerInstance.gameDataRef.textShareLevelId.text = "Level "+ (stateManager.levelsRef.getLevelId() - 1);
			GameStateManagr.managerInstance.gameDataRef.textLevelCompleted.text = "Goal completed.";
			GameStateManagr.managerInstance.gameDataRef.textShareScore.text = GameStateManagr.managerInstance.gameDataRef.scoreText.text;
			SpriteConst.fbDescription = "Yay! I have completed Level "+ (stateManager.levelsRef.getLevelId() - 1)+" in Skitrix. Want to try and beat my score?";
			showShareBoard = true;
		}
		
	}
}
