/*
 * Spawns each new falling letter and the four next-letter previews from a sliding window over
 * nextLettersList. getInstance hands out a single shared instance, and the window bounds are
 * static, so they carry over between states until initStart resets them. Each StateUpdate either
 * spawns at cell [0,3] and passes control to LetterMovementState or the tutorial state, or ends
 * the game when that cell is taken or the timer is not below 90.
 */
using System;
using UnityEngine;
using Assets.scripts.Interface;
using Assets.scripts.States.tutorialScript;

namespace Assets.scripts.States
{
	public class InstantiateState:IStateBase
	{
		GameStateManagr stateManager;
		/// <summary>
		/// startIndex is the list index of the next letter to drop; getInstance sets endIndex to
		/// startIndex + 4, covering the active letter and four previews.
		/// </summary>
		public static int startIndex;
		public static int endIndex;
		Vector3 letterOrigin = new Vector3(1.47f, 1.45f, 0f);
		/// <summary>
		/// Same spot as letterOrigin but at z -2, used for the "^", "&lt;&gt;" and "()" entries.
		/// </summary>
		Vector3 letterpillnbombOrigin =  new Vector3(1.47f, 1.45f, -2f);
		/// <summary>
		/// Preview slots run left to right, about 0.3836 units apart on x.
		/// </summary>
		Vector3 nextLetterOne = new Vector3(0.976351f, -0.0757134f, 0f);
		Vector3 nextLetterTwo =  new Vector3(1.359915f, -0.0757134f, 0f);
		Vector3 nextLetterThree = new Vector3(1.743479f, -0.0757134f, 0f);
		Vector3 nextLetterFour = new Vector3(2.127043f, -0.0757134f, 0f);
        
		private InstantiateState (GameStateManagr stateManager_ref)
		// when instance is called
		{
			stateManager = stateManager_ref;
			Debug.Log("Constructing Instantiate State");
			
		}
		
		private static InstantiateState instance = null;
		
		public void initStart(){

		 startIndex = 0;
		 endIndex = 0;
        }
		/// <summary>
		/// Recomputes the window on every call, even when the instance exists. If the window would
		/// reach past the list end it restarts at 0: with 20 entries and startIndex 16, endIndex 20
		/// is not a valid index, so the window becomes 0..4. The manager argument becomes the
		/// stored manager only on first creation; later calls use it just for the list count.
		/// </summary>
		public static InstantiateState getInstance(GameStateManagr stateManager_ref){
			endIndex = startIndex + 4;//method used to get a refernce to the instantiate object
			
			 if(endIndex >= stateManager_ref.gameDataRef.nextLettersList.Count)
					{
						startIndex = 0;
						endIndex = startIndex + 4;
					}
			if(instance == null)
			{
				instance = new InstantiateState(stateManager_ref);
			}
			return instance;
		} 
		 public void StateUpdate(){
            // If the spawn cell [0,3] is empty and time remains, instantiate a new letter.
            if ((!stateManager.gameDataRef.gridArray[0, 3]) && (stateManager.gameDataRef.currentTimerTime < 90f)) {
                // In phase two no letter is spawned and the cell is not marked, yet control still
                // passes on to the movement or tutorial state.
                if (!stateManager.gameDataRef.isPhaseTwo) {
                    initNextLetters();
                    
                    instantiateLetter();
                    stateManager.gameDataRef.gridArray[0, 3] = true;
                    
                }

                if(!stateManager.gameDataRef.isTutorialMode){
				
                	stateManager.SwitchState(new LetterMovementState(stateManager));
                } else {
                	
					stateManager.SwitchState(new Assets.scripts.States.tutorialScript.tutorialManagerState(stateManager,this));
                }
            } else {
                // Reached when [0,3] is still filled or currentTimerTime is 90 or more.
                stateManager.SwitchState(new GameOverState(stateManager));
            }
		}
		
		 public void ShowIt(){}

        /// <summary>
        /// Destroys the preview objects from the previous spawn and empties the list before
        /// instantiateLetter adds the new four.
        /// </summary>
        private void initNextLetters()
        {

            for(int iterVal = 0; iterVal < stateManager.gameDataRef.nextLettersGameObjectList.Count;iterVal++ )
            {
                GameObject.Destroy(stateManager.gameDataRef.nextLettersGameObjectList[iterVal]);
            }
            stateManager.gameDataRef.nextLettersGameObjectList.Clear();
        }

		/// <summary>
		/// Instantiates entries startIndex..endIndex. The first becomes the active letter, stored
		/// in lettersArray at currentRow, currentColumn and in currentLetter; the next four become
		/// previews in the slots from left to right. startIndex then grows by one, so startIndex 0
		/// shows letter 0 with previews 1-4, and the next call shows 1 with previews 2-5.
		/// </summary>
		private void instantiateLetter(){
			stateManager.gameDataRef.isMovingBrickDestroyed = false;
			GameObject letter = null;
			for(int i = startIndex; i <= endIndex; i++){
				 
				if(i == startIndex){
					
					
					if(stateManager.gameDataRef.nextLettersList[i].name.Equals("^") || stateManager.gameDataRef.nextLettersList[i].name.Equals("<>") || stateManager.gameDataRef.nextLettersList[i].name.Equals("()")){
							
							letter = GameObject.Instantiate(stateManager.gameDataRef.nextLettersList[i].letterGameObject, letterpillnbombOrigin, Quaternion.identity) as GameObject;
							stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn] = 
							new GameData.letter { score = stateManager.gameDataRef.nextLettersList[i].score, name = stateManager.gameDataRef.nextLettersList[i].name, letterGameObject = letter};
							stateManager.gameDataRef.currentLetter = letter;
						
						}else{
							
							letter = GameObject.Instantiate(stateManager.gameDataRef.nextLettersList[i].letterGameObject, letterOrigin, Quaternion.identity) as GameObject;
							stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn] = 
							new GameData.letter { score = stateManager.gameDataRef.nextLettersList[i].score, name = stateManager.gameDataRef.nextLettersList[i].name, letterGameObject = letter};
							stateManager.gameDataRef.currentLetter = letter;
						}
				}else if (i==(startIndex+1)){
					letter = GameObject.Instantiate(stateManager.gameDataRef.nextLettersList[i].letterGameObject, nextLetterOne, Quaternion.identity) as GameObject;
					// The tk2dUIItem component is stripped from previews; the active letter keeps
					// its own.
					if(letter.GetComponent<tk2dUIItem>() != null){
						GameObject.Destroy(letter.GetComponent<tk2dUIItem>());
					}
					stateManager.gameDataRef.nextLettersGameObjectList.Add(letter);
				}else if (i==(startIndex+2)){
					letter = GameObject.Instantiate(stateManager.gameDataRef.nextLettersList[i].letterGameObject, nextLetterTwo, Quaternion.identity) as GameObject;
					if(letter.GetComponent<tk2dUIItem>() != null){
						GameObject.Destroy(letter.GetComponent<tk2dUIItem>());
					}
					stateManager.gameDataRef.nextLettersGameObjectList.Add(letter);
				}else if (i==(startIndex+3)){
					letter = GameObject.Instantiate(stateManager.gameDataRef.nextLettersList[i].letterGameObject, nextLetterThree, Quaternion.identity) as GameObject;
					if(letter.GetComponent<tk2dUIItem>() != null){
						GameObject.Destroy(letter.GetComponent<tk2dUIItem>());
					}
					stateManager.gameDataRef.nextLettersGameObjectList.Add(letter);
				}else if (i==(startIndex+4)){
					letter = GameObject.Instantiate(stateManager.gameDataRef.nextLettersList[i].letterGameObject, nextLetterFour, Quaternion.identity) as GameObject;
					if(letter.GetComponent<tk2dUIItem>() != null){
						GameObject.Destroy(letter.GetComponent<tk2dUIItem>());
					}
					stateManager.gameDataRef.nextLettersGameObjectList.Add(letter);

				}
			}
			startIndex++;
		}
	}
}
