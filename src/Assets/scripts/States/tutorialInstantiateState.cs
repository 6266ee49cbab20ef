/*
 * Spawns the next letter for the tutorial flow and refreshes the preview of upcoming letters,
 * using a five-entry window over nextLettersList held in static fields. getInstance moves the
 * window and returns the single shared instance. StateUpdate then either places the window's first
 * letter at the spawn position and hands over to the movement or tutorial state, or ends the game.
 * Each spawn advances startIndex by one, so successive calls step through the list and wrap back
 * to its start.
 */
using Assets.scripts.Interface;
using Assets.scripts.States.tutorialScript;
using UnityEngine;


namespace Assets.scripts.States
{
	public class tutorialInstantiateState : IStateBase
	{
        private GameStateManagr stateManager;

        /// <summary>
        /// Static, so the window position survives between calls and is shared by every use of the
        /// class. startIndex to endIndex is the inclusive range of five letters in use.
        /// </summary>
        private static int startIndex, endIndex;

        /// <summary>
        /// Spawn position for ordinary letters. letterpillnbombOrigin is the same point at z -2 for
        /// the '^', '&lt;&gt;' and '()' pieces, and the four nextLetter positions are the preview
        /// slots from left to right.
        /// </summary>
        private Vector3 letterOrigin = new Vector3(1.47f, 1.45f, 0);
        private Vector3 letterpillnbombOrigin = new Vector3(1.47f, 1.45f, -2);
        private Vector3 nextLetterOne = new Vector3(0.976351f, -0.0757134f, 0);
        private Vector3 nextLetterTwo = new Vector3(1.359915f, -0.0757134f, 0);
        private Vector3 nextLetterThree = new Vector3(1.743479f, -0.0757134f, 0);
        private Vector3 nextLetterFour = new Vector3(2.127043f, -0.0757134f, 0);

        private tutorialInstantiateState(GameStateManagr stateManager_ref)
		{
			stateManager = stateManager_ref;

            Debug.Log ("Constructing Instantiate State");
		}

		/// <summary>
		/// Created on the first getInstance call only, so the stateManager passed at that point is
		/// the one used afterwards.
		/// </summary>
		private static tutorialInstantiateState instance = null;
		

		public static tutorialInstantiateState getInstance(GameStateManagr stateManager_ref)
		{
            // Recomputes the window on each call and restarts at 0 if the window would run past
            // the list. Example: with 10 letters, startIndex 5 gives 5 to 9, while startIndex 6
            // gives endIndex 10 and wraps to 0 to 4. This must run before each StateUpdate, since
            // instantiateLetter reads these bounds.
            endIndex = startIndex + 4;
            if(endIndex >= stateManager_ref.gameDataRef.nextLettersList.Count)
            {
                startIndex = 0;
                endIndex = startIndex + 4;
            }
            if(instance == null)
            {
                instance = new tutorialInstantiateState(stateManager_ref);
            }
            Debug.Log ("startIndex: " + startIndex+" , endIndex: "+endIndex);
            return instance;
		}
		
		public void StateUpdate ()
		{
            // Spawns only when cell [0,3] is free and currentTimerTime is below 90. Otherwise the
            // game moves to GameOverState.
            if (!stateManager.gameDataRef.gridArray[0, 3] && stateManager.gameDataRef.currentTimerTime < 90)
            {
                initNextLetters();

                instantiateLetter();
                // Marks the spawn cell occupied. The flag always goes to [0,3], while the letter
                // record goes to currentRow and currentColumn.
                stateManager.gameDataRef.gridArray[0, 3] = true;
                if (!stateManager.gameDataRef.isTutorialMode)
                {
                    stateManager.SwitchState(new LetterMovementState(stateManager));
                }else{
                    stateManager.SwitchState(new tutorialManagerState(stateManager));
                }
            }
            else
            {
                Debug.Log("Game Over! " + stateManager.gameDataRef.currentTimerTime + " grid: " + stateManager.gameDataRef.gridArray[0, 3]);
                stateManager.SwitchState(new GameOverState(stateManager));
            }
		}
		
		public void ShowIt ()
		{
			
		}

        /// <summary>
        /// Destroys the preview objects made by the previous spawn before new ones are created.
        /// </summary>
        private void initNextLetters() {
            for (int i = 0; i < stateManager.gameDataRef.nextLettersGameObjectList.Count; i++) {
                Object.Destroy(stateManager.gameDataRef.nextLettersGameObjectList[i]);
            }
            stateManager.gameDataRef.nextLettersGameObjectList.Clear();
        }
        /// <summary>
        /// Creates the window's first letter at the spawn point as the current letter and the next
        /// four as previews. It then advances startIndex so the next window starts one letter
        /// later.
        /// </summary>
        private void instantiateLetter(){
            Debug.Log ("????????????++++++++++++++inside instantiateLetter");
            stateManager.gameDataRef.isMovingBrickDestroyed = false;
            GameObject obj = null;
            for(int i=startIndex;i<=endIndex;i++){
                if (i == startIndex)
                {
                    Debug.Log("i==startIndex");
                    Debug.Log ("Letter: "+ stateManager.gameDataRef.nextLettersList[i].name);
                    if (stateManager.gameDataRef.nextLettersList[i].name.Equals("^") || stateManager.gameDataRef.nextLettersList[i].name.Equals("<>") || stateManager.gameDataRef.nextLettersList[i].name.Equals("()")) {
                        // The '^', '<>' and '()' pieces are placed at z -2 instead of z 0;
                        // otherwise this branch matches the ordinary-letter one.
                        obj = Object.Instantiate(stateManager.gameDataRef.nextLettersList[i].letterGameObject, letterpillnbombOrigin, Quaternion.identity) as GameObject;
                        stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn] =
                                        new GameData.letter() { score = stateManager.gameDataRef.nextLettersList[i].score,
                                                                name = stateManager.gameDataRef.nextLettersList[i].name,
                                                                letterGameObject = obj};
                        stateManager.gameDataRef.currentLetter=obj;
                    }
                    else
                    {
                        obj = Object.Instantiate(stateManager.gameDataRef.nextLettersList[i].letterGameObject, letterOrigin, Quaternion.identity) as GameObject;
                        stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn] =
                                         new GameData.letter() { score = stateManager.gameDataRef.nextLettersList[i].score,
                            name = stateManager.gameDataRef.nextLettersList[i].name,
                            letterGameObject = obj
                        };
                        stateManager.gameDataRef.currentLetter = obj;
                    }
                }
                else if (i == startIndex + 1)
                {
                    obj = Object.Instantiate(stateManager.gameDataRef.nextLettersList[i].letterGameObject, nextLetterOne, Quaternion.identity) as GameObject;
                    // Previews lose their tk2dUIItem component, so only the spawned letter keeps
                    // one.
                    if (null != obj.GetComponent<tk2dUIItem>()) {
                        Object.Destroy (obj.GetComponent<tk2dUIItem> ());
                    }
                    // Tracked so that initNextLetters can destroy it on the next spawn.
                    stateManager.gameDataRef.nextLettersGameObjectList.Add(obj);
                }
                else if (i == startIndex + 2)
                {
                    obj = Object.Instantiate(stateManager.gameDataRef.nextLettersList[i].letterGameObject, nextLetterTwo, Quaternion.identity) as GameObject;
                    if (null != obj.GetComponent<tk2dUIItem>()) {
                        Object.Destroy (obj.GetComponent<tk2dUIItem> ());
                    }
                    stateManager.gameDataRef.nextLettersGameObjectList.Add(obj);
                }
                else if (i == startIndex + 3)
                {
                    obj = Object.Instantiate(stateManager.gameDataRef.nextLettersList[i].letterGameObject, nextLetterThree, Quaternion.identity) as GameObject;
                    if (null != obj.GetComponent<tk2dUIItem>()) {
                        Object.Destroy (obj.GetComponent<tk2dUIItem> ());
                    }
                    stateManager.gameDataRef.nextLettersGameObjectList.Add(obj);
                }
                else if (i == startIndex + 4)
                {
                    obj = Object.Instantiate(stateManager.gameDataRef.nextLettersList[i].letterGameObject, nextLetterFour, Quaternion.identity) as GameObject;
                    if (null != obj.GetComponent<tk2dUIItem>()) {
                        Object.Destroy (obj.GetComponent<tk2dUIItem> ());
                    }
                    stateManager.gameDataRef.nextLettersGameObjectList.Add(obj);
                }
            }
            startIndex++;
        }
	}

}
