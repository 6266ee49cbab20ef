/*
 * Drives the falling letter on the grid. Each frame it recomputes whether the cells to the left
 * and right are free, reads a swipe from the first touch, and on a timed deadline moves the letter
 * one row down; a downward swipe shortens the step period to 0.05 s. gridArray and lettersArray in
 * the shared game data are updated together with currentRow and currentColumn on every move. When
 * the letter can fall no further it plays the drop sound and any pill or bomb animation, then
 * switches to WordFindingState.
 */
using System;
using UnityEngine;
using Assets.scripts.Interface;

namespace Assets.scripts.States
{
	public class LetterMovementState:IStateBase
	{
		GameStateManagr stateManager;
		/// <summary>
		/// Seconds between automatic downward steps; setTimeInterval sets it, and a downward swipe
		/// cuts it to 0.05.
		/// </summary>
		float timeInterval;	
		float timeToMoveObject;//controls the time when the object moves to the next row
		float jumpDistance;//amount by which the object moves
		public bool canMoveRight =  true;//controls if letter movement is possible to the right of the grid
		public bool canMoveLeft = true;	//controls if letter movement is possible to the left of the grid	
		/// <summary>
		/// Set while the game is paused so that the first unpaused frame can be skipped.
		/// </summary>
		private bool isPausedEvent;
		float startTime;
		Vector2 startPos;
		private bool couldBeSwipe;
		/// <summary>
		/// Swipe thresholds are in screen pixels, since they are compared with differences of
		/// Touch.position; maxSwipeTime is in seconds.
		/// </summary>
		float comfortZoneHorizontalSwipe = 150f;
		float comfortZoneVerticalSwipe = 60f;
		float minSwipeDistance = 5f;
		float maxSwipeTime = 2f;
        public LetterMovementState(GameStateManagr stateManager_ref) {
			stateManager = stateManager_ref;
			setTimeInterval();
			jumpDistance = stateManager.gameDataRef.jumpDistance;
			// The first automatic step comes one interval after construction.
			timeToMoveObject = Time.time + timeInterval;
			Debug.Log("Constructing LetterMovement State");
		}
		
		private void setTimeInterval(){
			// Levels above 20 step every 0.5 s; all others every 1 s.
			if(stateManager.levelsRef.getLevelId() > 20)
				timeInterval = 0.5f;
			else
				timeInterval = 1f;
		}
		
		
		 public void StateUpdate(){
			
			if(stateManager.gameDataRef.isPaused){
				isPausedEvent =true;
				// While paused, the deadline is pushed forward one interval whenever it passes, so
				// it keeps up with real time and the letter does not drop at once on resume.
				if (Time.time >= timeToMoveObject){
					timeToMoveObject += timeInterval;
				}
				return;
			}else if(isPausedEvent){
				isPausedEvent = false;
				// The first frame after a pause does no input or movement; it only clears the
				// flag.
				return;
			}
			
			
			if (Time.time >= timeToMoveObject)
			{
				// The deadline advances by the interval rather than from now, so a late frame
				// keeps the rhythm: with interval 1 and deadline 10, a frame at 10.02 moves the
				// letter and sets the deadline to 11.
				timeToMoveObject += timeInterval;
				resetMovementPermissions();
                // Permissions are refreshed before the swipe so that swipe moves use the letter's
                // current neighbours.
                checkSwipe();
                moveObjectOneStepDown();
			}else
			{
				resetMovementPermissions();
                checkSwipe();
			}
             
		}
		
		 public void ShowIt(){}



        private void checkIfInputReceived() {

            if (Input.GetKeyDown("down") || stateManager.isDownPressed) {
                moveObjectOneStepDown();
                stateManager.isDownPressed = false;
            } else if ((Input.GetKeyDown("left") || stateManager.isLeftPressed) && canMoveLeft) {
                moveObjectOneStepLeft();
                stateManager.isLeftPressed = false;
            } else if (Input.GetKeyDown("right") || stateManager.isRightPressed) {
                if (canMoveRight) {
                    moveObjectOneStepRight();
                    stateManager.isRightPressed = false;
                }
            }

        }
		
		/// <summary>
		/// Reads only the first touch. Began stores the start point and time; Ended classifies the
		/// gesture and may move the letter or speed up its fall.
		/// </summary>
		void checkSwipe(){

            //touch input handling
            if (Input.touchCount > 0) {
					Touch touch = Input.touches[0];
					
					switch (touch.phase) {
						case TouchPhase.Began:
						//drag initialisation
						startPos = touch.position;
						startTime = Time.time;
						break;
						
						case TouchPhase.Ended:
						// Gestures that start at world y 1.5 or higher are ignored and leave the
						// method.
						if(Camera.main.ScreenToWorldPoint(new Vector3(startPos.x, startPos.y, 0)).y >= 1.5f){
						return;	
						}
						Vector2 end = touch.position;
						float swipeTime = Time.time - startTime;
						float swipeDistance = (end-startPos).magnitude;						

						// Movements of 5 pixels or less count as taps and do nothing.
						if(swipeDistance > minSwipeDistance){
							couldBeSwipe = true;	
						}else{
							couldBeSwipe = false;	
						}
						
						if(couldBeSwipe){
					
						//verticle swipe
						if(Mathf.Abs(end.x - startPos.x) < comfortZoneVerticalSwipe && swipeTime < maxSwipeTime && swipeDistance > minSwipeDistance && Mathf.Sign( end.y - startPos.y ) < 0){
							//downward movement -> end - start.y is less than zero
							timeToMoveObject = Time.time;
							// Together with the deadline set to now, this makes a step come every
							// 0.05 s until the letter lands. The vertical test wins over the
							// horizontal ones: a swipe from (300,800) to (290,500) in under 2 s
							// has |dx| 10 under 60 and a falling y, so it is a fast drop.
							timeInterval = 0.05f;
						}else if(Mathf.Abs(end.y - startPos.y) < comfortZoneHorizontalSwipe && swipeTime < maxSwipeTime && swipeDistance > minSwipeDistance && Mathf.Sign(end.x - startPos.x) < 0){
							//left movement -> end - start.x is less than zero -> canMoveLeft is true--> currentRow+1 value is equal or less than the totalRows -> 
							//the grid value of the current row + 1 is equal to zero meaning the grid is empty
								if(canMoveLeft && (stateManager.gameDataRef.currentRow+1)<=stateManager.gameDataRef.totalRowsCount && !stateManager.gameDataRef.gridArray[stateManager.gameDataRef.currentRow+1,stateManager.gameDataRef.currentColumn]){
																	// Sideways moves also need the cell below to be
																	// inside the grid and empty, so a letter resting on
																	// something can no longer slide. A swipe from
																	// (300,500) to (100,520) fails the vertical test
																	// with |dx| 200 and passes here with |dy| 20 under
																	// 150.
																	moveObjectOneStepLeft();
								}		
						}else if(Mathf.Abs(end.y - startPos.y) < comfortZoneHorizontalSwipe && swipeTime < maxSwipeTime && swipeDistance > minSwipeDistance){
						if(Mathf.Sign(end.x - startPos.x) > 0){
						//right movement -> end - start.x is more than zero -> canMoveRight is true->
						//the currentRow+1 value is equal or less than the totalRows -> the grid value of the current row + 1 is equal to zero meaning the grid is empty
							if(canMoveRight && (stateManager.gameDataRef.currentRow+1)<=stateManager.gameDataRef.totalRowsCount && !stateManager.gameDataRef.gridArray[stateManager.gameDataRef.currentRow+1,stateManager.gameDataRef.currentColumn]){	
																// Same rule as the left move, for a positive change
																// in x.
																moveObjectOneStepRight();
							}															
							}	
						}
						
						couldBeSwipe = false;
						}
						break;	
					}
				}
		}
		
		
		/// <summary>
		/// totalColumnsCount is treated as the last valid column index: at column 7 with
		/// totalColumnsCount 7 the letter cannot move right. A side is blocked when it is off the
		/// grid or its gridArray cell is filled.
		/// </summary>
		private void resetMovementPermissions(){

            // Is this the last column? or are there other filled grids on right of letter
         	if(stateManager.gameDataRef.currentColumn == stateManager.gameDataRef.totalColumnsCount ||
                    (stateManager.gameDataRef.currentColumn+1 <= stateManager.gameDataRef.totalColumnsCount && 
                    stateManager.gameDataRef.gridArray[stateManager.gameDataRef.currentRow , stateManager.gameDataRef.currentColumn + 1])){
               // Can't move right
                    canMoveRight = false;
            } else {
                // Can move right
                canMoveRight = true;
            }
			
						// Is this the first column? or are there other filled grids on left of letter
            if (stateManager.gameDataRef.currentColumn == 0  || 
                (stateManager.gameDataRef.currentColumn-1 >= 0 && 
                stateManager.gameDataRef.gridArray[stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn - 1])) {
                // Can't move left
                canMoveLeft = false;
            } else {
                // Can move left
                canMoveLeft = true;
            }
		}
		
		/// <summary>
		/// Three outcomes. If the cell below is inside the grid (totalRowsCount is used as the last
		/// row index) and empty, the letter moves one row. If that cell is filled, or the letter is
		/// on the last row, the letter lands and this state ends.
		/// </summary>
		public void moveObjectOneStepDown()
		{
            if (stateManager.gameDataRef.currentRow + 1 <= stateManager.gameDataRef.totalRowsCount && !stateManager.gameDataRef.gridArray[stateManager.gameDataRef.currentRow + 1, stateManager.gameDataRef.currentColumn])
			{
				// The sprite moves by jumpDistance, then the lettersArray entry and the gridArray
				// flag move from the current row to the next. currentRow is incremented last
				// because every index before it uses the old row.
				Vector3 tmpPos =  stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow,stateManager.gameDataRef.currentColumn].letterGameObject.transform.position;
                tmpPos.y = stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn].letterGameObject.transform.position.y - jumpDistance;
				stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow,stateManager.gameDataRef.currentColumn].letterGameObject.transform.position = tmpPos;
                stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow + 1, stateManager.gameDataRef.currentColumn] = stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn];
				stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow,stateManager.gameDataRef.currentColumn] = null;
				stateManager.gameDataRef.gridArray[stateManager.gameDataRef.currentRow,stateManager.gameDataRef.currentColumn] = false;
                stateManager.gameDataRef.gridArray[stateManager.gameDataRef.currentRow + 1, stateManager.gameDataRef.currentColumn] = true;
				stateManager.gameDataRef.currentRow++;
			}else if(stateManager.gameDataRef.currentRow+1 <= stateManager.gameDataRef.totalRowsCount){
				//letter is dropped and placed on the grid
				if(GameStateManagr.managerInstance.gameDataRef.isSoundEnabled){
					stateManager.au_dropMusic.Play();
				}
				
				//horizontal or vertical pill animaiton
				if(stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn].letterGameObject.tag.Equals("verticalPill") ||
                    stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn].letterGameObject.tag.Equals("horizontalPill") ||
				    stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn].letterGameObject.tag.Equals("bomb")){
					// Pills and bombs play their first animation clip when they land.
					tk2dSpriteAnimationClip[] animations= stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn].letterGameObject.GetComponent<tk2dSpriteAnimator>().Library.clips;
					stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn].letterGameObject.GetComponent<tk2dSpriteAnimator>().Play(animations[0]);
					}
				
				// Restores the level's interval, replacing any 0.05 s fast-drop value, before
				// WordFindingState takes over.
				setTimeInterval();
				stateManager.SwitchState(new WordFindingState(stateManager));
			}else {
                
				// Bottom row: the same landing steps as the branch above.
				if(GameStateManagr.managerInstance.gameDataRef.isSoundEnabled){
					stateManager.au_dropMusic.Play();
				}
				//horizontal or vertical pill animaiton
				if(stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn].letterGameObject.tag.Equals("verticalPill") ||
                    stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn].letterGameObject.tag.Equals("horizontalPill") ||
                    stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn].letterGameObject.tag.Equals("bomb")){
					tk2dSpriteAnimationClip[] animations= stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn].letterGameObject.GetComponent<tk2dSpriteAnimator>().Library.clips;
					stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn].letterGameObject.GetComponent<tk2dSpriteAnimator>().Play(animations[0]);
					}
				setTimeInterval();
				stateManager.SwitchState(new WordFindingState(stateManager));
			}
		}
		
		/// <summary>
		/// Does no bounds or occupancy check itself; callers test canMoveRight first. Moves the
		/// sprite by horizontalJumpDistance and shifts the entry and grid flag one column right;
		/// for example, column 3 to 4 clears [row,3] and sets [row,4]. canMoveLeft becomes true
		/// because the cell just left is empty.
		/// </summary>
		public void moveObjectOneStepRight()
		{
			Vector3 tmpPos =  stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow,stateManager.gameDataRef.currentColumn].letterGameObject.transform.position;
            tmpPos.x = stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn].letterGameObject.transform.position.x + stateManager.gameDataRef.horizontalJumpDistance;
			stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow,stateManager.gameDataRef.currentColumn].letterGameObject.transform.position = tmpPos;
			canMoveLeft = true;
                         
            stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn + 1] = stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn];
			stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow,stateManager.gameDataRef.currentColumn] = null;
			stateManager.gameDataRef.gridArray[stateManager.gameDataRef.currentRow,stateManager.gameDataRef.currentColumn] = false;
            stateManager.gameDataRef.gridArray[stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn + 1] = true;
			stateManager.gameDataRef.currentColumn++;
		}
		
		/// <summary>
		/// Mirror of moveObjectOneStepRight, relying on callers to check canMoveLeft; canMoveRight
		/// becomes true because the vacated cell is free.
		/// </summary>
		public void moveObjectOneStepLeft()
		{
			Vector3 tmpPos =  stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow,stateManager.gameDataRef.currentColumn].letterGameObject.transform.position;
            tmpPos.x = stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn].letterGameObject.transform.position.x - stateManager.gameDataRef.horizontalJumpDistance;
			stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow,stateManager.gameDataRef.currentColumn].letterGameObject.transform.position = tmpPos;
			canMoveRight = true;
            stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn - 1] = stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn];
			stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow,stateManager.gameDataRef.currentColumn] = null;
			stateManager.gameDataRef.gridArray[stateManager.gameDataRef.currentRow,stateManager.gameDataRef.currentColumn] = false;
            stateManager.gameDataRef.gridArray[stateManager.gameDataRef.currentRow,stateManager.gameDataRef.currentColumn - 1] = true;
			stateManager.gameDataRef.currentColumn--;
		}
	}
}
