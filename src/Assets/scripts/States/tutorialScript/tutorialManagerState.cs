/*
 * Runs the scripted tutorial as a game state. Each frame, StateUpdate picks one tutorial mode from
 * the shared game data and runs it. The main mode is a chain of phases held in boolean flags:
 * intro bar, timed letter fall, sideways swipe, fast drop, well done, a second phase of left
 * swipes, and the end screen. manageTutorialAnims runs the first enabled phase each frame. Letter
 * moves update the sprite position together with the shared lettersArray, gridArray, currentRow
 * and currentColumn, and animStartTime is the one timestamp that paces every timed step. When the
 * letter lands, control passes to WordFindingState with flags that the two-argument constructor
 * later reads to resume at the right phase.
 */
using System;
using System.Linq;
using Assets.scripts.Interface;
using UnityEngine;

namespace Assets.scripts.States.tutorialScript
{
public class tutorialManagerState : IStateBase
{
	/// <summary>
	/// Swipe tolerances in screen pixels, as measured against Touch.position. A sideways swipe may
	/// drift up to 150 vertically, and a downward swipe up to 60 horizontally.
	/// </summary>
	private float comfortZoneHorizontalSwipe = 150f;
	private float comfortZoneVerticalSwipe = 60f;
	/// <summary>
	/// A touch must travel more than 5 pixels and end less than 2 seconds after it began to count
	/// as a swipe.
	/// </summary>
	private float minSwipeDistance = 5f;
	private float maxSwipeTime = 2f;
	
	/// <summary>
	/// Start time and position of the current touch, recorded at TouchPhase.Began and read at
	/// TouchPhase.Ended.
	/// </summary>
	private float startTime;
	private Vector2 startPos;
	private bool couldBeSwipe;
	
	/// <summary>
	/// One-shot flags set by the single-argument constructor, so the matching pill or bomb tutorial
	/// places its arrow only on its first update.
	/// </summary>
	private bool initRightArrow=false;
	private bool initDownArrow = false;
	private bool initBombArrow= false;

	//variables for animating messages
	public IStateBase tutorialState;
	public IStateBase prevState;
	private GameStateManagr stateManager;
	/// <summary>
	/// Phase flags read by manageTutorialAnims. Only the first set flag in its else-if chain runs
	/// each frame, so the order there decides precedence.
	/// </summary>
	private bool bottomBar;
	private bool swipeHorizontal;
	private bool swipeVertical;
	private bool welldone;
	private bool swipeLeft;
	private bool swipeDown;
	/// <summary>
	/// Movement permissions for the falling letter, recomputed from gridArray at the start of each
	/// input check.
	/// </summary>
	private bool canMoveLeft;
	/// <summary>
	/// Set once the end overlay has slid into view; it drives the wait and slide-out in
	/// startTutorialEndAnim.
	/// </summary>
	private bool goodToGo;
	private bool canMoveRight;
	private bool canMoveDown;
	private bool tutorialEnd;
	public float animTimeInterval =3f;
	//Animation Time
	private bool isAnimRunning;
	private bool isSwiped;
	//variables for input proccessing
	private bool horizontlSwipeEnabled;
	private bool verticalSwipeEnabled;
	/// <summary>
	/// While true, the letter drops one row each time Time.time reaches animStartTime.
	/// </summary>
	private bool isLetterMoveable;
	/// <summary>
	/// Four preview slots for upcoming letters on one row, each 0.383564 world units to the right
	/// of the previous one.
	/// </summary>
	private Vector3 nextLetterOne = new Vector3(0.976351f,-0.0757134f,0);
	private Vector3 nextLetterTwo = new Vector3(1.359915f,-0.0757134f,0);
	private Vector3 nextLetterThree = new Vector3(1.743479f,-0.0757134f,0);
	private Vector3 nextLetterFour = new Vector3(2.127043f,-0.0757134f,0);
	
	private float jumpDistance;
	private bool showOverlay;
	/// <summary>
	/// Shared timestamp that every timed step waits for. A new instance starts at 0, so the first
	/// comparison with Time.time passes at once.
	/// </summary>
	private float animStartTime;
	/// <summary>
	/// Seconds between automatic one-row drops; after a down swipe, moveLetterDown uses 0.05
	/// seconds instead.
	/// </summary>
	public float letterMovementTimeInterval = 1f;
	/// <summary>
	/// Stays 0 until the end screen starts its wait; the zero value is how startTutorialEndAnim
	/// knows to schedule its 2-second pause only once.
	/// </summary>
	public float goodToGoInterval;
	
	public GameStatsDto stats;
	
	public tutorialManagerState()
	{
	}
	/// <summary>
	/// Resumes the tutorial when it is re-entered from another state, choosing the phase from flags
	/// that moveLetterDown wrote before switching away. Neither flag set means a new letter is
	/// about to fall. isVerticalDestruction without completion means the first drop reached the
	/// bottom, so the well-done phase follows. Completion means the end screen follows.
	/// </summary>
	public tutorialManagerState(GameStateManagr stateManager_ref,IStateBase currentState)
	{
		stateManager = stateManager_ref;
		jumpDistance = stateManager.gameDataRef.jumpDistance;
		Debug.Log("stateManager.gameDataRef.isPhaseTwo: "+stateManager.gameDataRef.isPhaseTwo);
		Debug.Log("stateManager.gameDataRef.isTutorialCompleted: "+ stateManager.gameDataRef.isTutorialCompleted);
		Debug.Log("stateManager.gameDataRef.isVerticalDestruction: "+ stateManager.gameDataRef.isVerticalDestruction);
		if (!stateManager.gameDataRef.isVerticalDestruction && !stateManager.gameDataRef.isTutorialCompleted) {
			prevState = currentState;
			initiateNewState (prevState);
		} else if (!stateManager.gameDataRef.isTutorialCompleted) {
			Debug.Log ("start WellDone Animation");
			swipeVertical = false;
			welldone = true;
		} else {
			tutorialEnd = true;
		}
	}
	/// <summary>
	/// Starts the tutorial from the beginning: it prepares the instantiate state, turns on the
	/// intro bar and its overlay, and spawns the preview letters. Only the first of the three pill
	/// and bomb modes that is set arms its arrow.
	/// </summary>
	public tutorialManagerState(GameStateManagr stateManager_ref)
	{
			//Setup the manager
		stateManager = stateManager_ref;
		InstantiateState.getInstance(stateManager).initStart();
		Debug.Log("Constructing Tutorial State");
		bottomBar = true;
		showOverlay = true;
		jumpDistance = stateManager.gameDataRef.jumpDistance;
			
		instantiateLetters ();
		
		Debug.Log("vertical: "+ stateManager.gameDataRef.isVericalPillTutorialMode);
		Debug.Log("horizontal: "+ stateManager.gameDataRef.isHorizontalPillTutorialMode);
		if (stateManager.gameDataRef.isVericalPillTutorialMode) {
			initRightArrow = true;
		} else if (stateManager.gameDataRef.isHorizontalPillTutorialMode) {
			initDownArrow = true;
		}else if (stateManager.gameDataRef.isBombTutorialMode) {
			initBombArrow = true;
		}
	}

	/// <summary>
	/// Clones the first four entries of nextLettersList into the preview slots and adds the clones
	/// to nextLettersGameObjectList in slot order. The list needs at least four entries, or the
	/// indexing throws.
	/// </summary>
	public void instantiateLetters()
	{
		GameObject instantiatedLetterGameObject;
		instantiatedLetterGameObject = (GameObject)UnityEngine.Object.Instantiate (stateManager.gameDataRef.nextLettersList [0].letterGameObject,nextLetterOne,Quaternion.identity);
		stateManager.gameDataRef.nextLettersGameObjectList.Add(instantiatedLetterGameObject);
		instantiatedLetterGameObject = (GameObject)UnityEngine.Object.Instantiate (stateManager.gameDataRef.nextLettersList [1].letterGameObject,nextLetterTwo,Quaternion.identity);
		stateManager.gameDataRef.nextLettersGameObjectList.Add(instantiatedLetterGameObject);
		instantiatedLetterGameObject = (GameObject)UnityEngine.Object.Instantiate (stateManager.gameDataRef.nextLettersList [2].letterGameObject,nextLetterThree,Quaternion.identity);
		stateManager.gameDataRef.nextLettersGameObjectList.Add(instantiatedLetterGameObject);
		instantiatedLetterGameObject = (GameObject)UnityEngine.Object.Instantiate (stateManager.gameDataRef.nextLettersList [3].letterGameObject,nextLetterFour,Quaternion.identity);
		stateManager.gameDataRef.nextLettersGameObjectList.Add(instantiatedLetterGameObject);
		
	}
	/// <summary>
	/// Dispatches on the mode flags in a fixed precedence, so if several are set only the first one
	/// runs.
	/// </summary>
	public void StateUpdate ()
	{
		if (stateManager.gameDataRef.isTutorialMode) {
			// Resets the down arrow's bob range every frame in the main tutorial, because the
			// horizontal pill and bomb modes move that arrow and give it other limits.
			stateManager.downArrow.gameObject.GetComponent<upDownArrowAnim> ().minVal = 0.0961444f;
			stateManager.downArrow.gameObject.GetComponent<upDownArrowAnim> ().maxVal = 0.1271444f;
			manageTutorialAnims ();
		} else if (stateManager.gameDataRef.isVericalPillTutorialMode) {
			manageVerticalPillTutorial ();
		}else if (stateManager.gameDataRef.isHorizontalPillTutorialMode) {
			manageHorizontalPillTutorial ();
		}else if (stateManager.gameDataRef.isBombTutorialMode) {
			manageBombTutorial ();
		}
	}
		/// <summary>
		/// Sets the message text every frame. The arrow placement, popup start and bob range happen
		/// only on the first call, after which initRightArrow stays false.
		/// </summary>
		private void manageVerticalPillTutorial()
		{
		
			stateManager.tutorialTextUp.text ="Tap the candy bar to remove the whole column";
			if (initRightArrow) {
				Debug.Log ("initRightArrow");
				stateManager.rightArrow.transform.position = new Vector3 (.96f, .72f, -3f);
				stateManager.tutorialMessageUp.gameObject.GetComponent<messagepopUpScript> ().isAnimationRunning = true;
				stateManager.tutorialMessageUp.gameObject.SetActive (true);
				stateManager.rightArrow.gameObject.GetComponent<leftArrowAnim> ().minVal = 0.96f;
				stateManager.rightArrow.gameObject.GetComponent<leftArrowAnim> ().maxVal = 1.007f;
				initRightArrow = false;
			
			}
		}
		/// <summary>
		/// Same one-shot setup as the vertical pill tutorial, using the down arrow pointed at a
		/// row.
		/// </summary>
		private void manageHorizontalPillTutorial()
		{
		
			stateManager.tutorialTextUp.text ="Tap the candy bar to remove the whole row";
			if (initDownArrow) {
				Debug.Log ("initDownArrow");
				stateManager.downArrow.transform.position  = new Vector3 (1.5f,.3459955f, -3f);
				stateManager.tutorialMessageUp.gameObject.GetComponent<messagepopUpScript> ().isAnimationRunning = true;
				stateManager.tutorialMessageUp.gameObject.SetActive (true);
				stateManager.downArrow.gameObject.GetComponent<upDownArrowAnim> ().minVal = 0.3045898f;
				stateManager.downArrow.gameObject.GetComponent<upDownArrowAnim> ().maxVal = 0.3459955f; 
				initDownArrow = false;
				Debug.Log ("downPos: "+stateManager.downArrow.transform.position);
			
			}
		}
		/// <summary>
		/// Same one-shot setup again, with the down arrow placed over the bomb.
		/// </summary>
		private void manageBombTutorial()
		{
		
			stateManager.tutorialTextUp.text ="Tap the bomb to clear surrounding bricks";
			if (initBombArrow) {
				Debug.Log ("initBombArrow");
				stateManager.downArrow.transform.position  = new Vector3 (1.481703f,.4510508f, -3f);
				stateManager.tutorialMessageUp.gameObject.GetComponent<messagepopUpScript> ().isAnimationRunning = true;
				stateManager.tutorialMessageUp.gameObject.SetActive (true);
				stateManager.downArrow.gameObject.GetComponent<upDownArrowAnim> ().minVal =  .4600000f;
				stateManager.downArrow.gameObject.GetComponent<upDownArrowAnim> ().maxVal =  .4800000f; 
				initBombArrow = false;
				Debug.Log ("downPos: "+stateManager.downArrow.transform.position);
			
			}
		}
		/// <summary>
		/// Advances the main tutorial by at most one phase step per frame, then passes the frame to
		/// tutorialState, which reverseBottomBarAnim sets once the intro bar has gone.
		/// </summary>
		private void manageTutorialAnims()
		{

		if (bottomBar && !isAnimRunning) {
			startBottomBarAnim (Time.time);
		} else if (isLetterMoveable) {
			if (Time.time >= animStartTime) {
				moveLetterDown ();
			}
		}else if(swipeHorizontal && !isAnimRunning){
			startSwipeHorizontalAnim(Time.time);
		}else if(swipeVertical && !isAnimRunning){
			startSwipeVerticalAnim();
		}else if(welldone && !isAnimRunning){
			startWelldoneAnim(Time.time);
		}else if(swipeLeft && !isAnimRunning){
			startSwipeLeftAnim();
		}else if(swipeDown && !isAnimRunning){
			startSwipeDownAnim();
		}else if(tutorialEnd && !isAnimRunning){
			startTutorialEndAnim(Time.time);
		}
		if(horizontlSwipeEnabled)
		{
			checkHorizontalSwipe();
		}else if(verticalSwipeEnabled)
		{
			checkVerticalSwipe();
		}
		// tutorialState is updated after the phase step, within the same frame.
		if(tutorialState != null)
		{
			tutorialState.StateUpdate();
		}
	}

	
//	This is the main method to handle Input from the Player 

	private void checkIfInputReceived()
	{
		// Permissions are refreshed before input is read, so a swipe is judged against the
		// letter's current cell and its neighbours.
		resetMovementPermissions ();

		if (Input.touchCount > 0) {

			// Only the first touch is tracked.
			Touch touch = Input.touches [0];

			switch (touch.phase) {

			case TouchPhase.Began:
				
				startPos = touch.position;
				startTime = Time.time;

				break;
		case TouchPhase.Ended:
			   
				// At touch end, a downward swipe is tested first, then left, then right. A touch
				// from (100,400) to (130,300) in 0.5 s has an x drift of 30, under 60, a falling y
				// and a length of about 104, so it counts as down. A touch from (300,200) to
				// (100,250) fails the down test on its x drift of 200; its y drift of 50 is under
				// 150 and x falls, so it counts as left.
				float swipeTime = Time.time - startTime;
				float swipeDist = (touch.position - startPos).magnitude;

				if (swipeDist > minSwipeDistance)
				{ 
					couldBeSwipe = true;
				}

				if (couldBeSwipe)
				{

						//check if it's a swipe down
					if (Mathf.Abs (touch.position.x - startPos.x) < comfortZoneVerticalSwipe
						&& (swipeTime < maxSwipeTime) && (swipeDist > minSwipeDistance)
						&& Mathf.Sign (touch.position.y - startPos.y) < 0)   // negative y swipe
					{
							// A down swipe ends the sideways and left phases and starts the fast
							// drop handled by startSwipeVerticalAnim.
							if (canMoveDown) {
								swipeHorizontal = false;
								swipeLeft = false;
							swipeVertical = true;
							}
					} else if (Mathf.Abs (touch.position.y - startPos.y) < comfortZoneHorizontalSwipe
						&& (swipeTime < maxSwipeTime) && (swipeDist > minSwipeDistance)
						&& Mathf.Sign (touch.position.x - startPos.x) < 0)  // negative x swipe
					{
							// Left moves are accepted in the sideways swipe phase, where they also
							// set isSwiped, or in phase two, where they do not.
							if (swipeHorizontal && canMoveLeft) {
								isSwiped = true;
								moveLetterLeft ();
							} else if (stateManager.gameDataRef.isPhaseTwo && canMoveLeft) {
								moveLetterLeft ();
							}
					} 
					else if (Mathf.Abs (touch.position.y - startPos.y) < comfortZoneHorizontalSwipe
						&& (swipeTime < maxSwipeTime) && (swipeDist > minSwipeDistance))
							{
						// Right moves are accepted only in the sideways swipe phase.
						if (Mathf.Sign (touch.position.x - startPos.x) > 0 && swipeHorizontal) {  // positive x swipe
							if (canMoveRight) {
									isSwiped = true;
									moveLetterRight ();
							}
						} 
						}
					// Cleared so the next touch is judged on its own distance.
					couldBeSwipe = false;
				} 
				break;
			}
		}


			//	keyboard inpus detection 
		if (Input.GetKeyDown ("down") && canMoveDown) {
			// Arrow keys mirror the swipe actions. Only the first matching branch runs per frame,
			// and a left key in phase two goes through the last branch.
			swipeHorizontal = false;
			swipeLeft = false;
			swipeVertical = true;

		} else if (Input.GetKeyDown ("left")&& swipeHorizontal &&canMoveLeft) {  
						isSwiped = true;
						moveLetterLeft ();
		} else if (Input.GetKeyDown ("right") && swipeHorizontal && canMoveRight) {  
						isSwiped = true;
						moveLetterRight ();
		}else if (Input.GetKeyDown ("left")&& stateManager.gameDataRef.isPhaseTwo && canMoveLeft) {  
				moveLetterLeft ();
		}		
	}
	
	/// <summary>
	/// Performs one drop step of the current letter and decides what happens when it stops. While
	/// the letter is still on automatic fall, row 2 is a scripted pause point: in phase one it
	/// opens the sideways swipe phase, and in phase two it opens the left-swipe phase. Otherwise
	/// the letter drops a row if the cell below exists and is empty. If not, it lands on another
	/// letter or on the bottom, which hands control to WordFindingState.
	/// </summary>
	public void moveLetterDown()
	{

		if (stateManager.gameDataRef.currentRow ==2 && !swipeVertical && !stateManager.gameDataRef.isPhaseTwo) {
			//show message to swipe for the first time and stop the animation
			isLetterMoveable = false;
			swipeHorizontal = true;
			showOverlay = true;
			GameStateManagr.managerInstance.tutorialTextUp.text ="swipe your finger across the screen to move the block to the left or right";
		} else if (stateManager.gameDataRef.currentRow ==2 && !swipeVertical && stateManager.gameDataRef.isPhaseTwo) {
			//show message to swipe for the first time and stop the animation
			isLetterMoveable = false;
			stateManager.tutorialMessageUp.gameObject.GetComponent<messagepopUpScript>().isAnimationRunning = true;
			swipeLeft = true;
		}
		else if (stateManager.gameDataRef.currentRow +1 <= stateManager.gameDataRef.totalRowsCount && !stateManager.gameDataRef.gridArray [stateManager.gameDataRef.currentRow + 1, stateManager.gameDataRef.currentColumn]) {
				
			// The sprite moves down by jumpDistance, and the letter reference and occupancy flag
			// move from row r to r+1 together, keeping lettersArray, gridArray and currentRow in
			// step. totalRowsCount is used as the index of the last row, so a letter on that row
			// is at the bottom.
			Vector3 currentPosition = stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow,stateManager.gameDataRef.currentColumn].letterGameObject.transform.position;
			currentPosition.y = stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow,stateManager.gameDataRef.currentColumn].letterGameObject.transform.position.y - jumpDistance;				
			stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow,stateManager.gameDataRef.currentColumn].letterGameObject.transform.position = currentPosition;
			stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow + 1,stateManager.gameDataRef.currentColumn] = stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow,stateManager.gameDataRef.currentColumn];
			stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow,stateManager.gameDataRef.currentColumn] = null;
			stateManager.gameDataRef.gridArray[stateManager.gameDataRef.currentRow,stateManager.gameDataRef.currentColumn] = false;
			stateManager.gameDataRef.gridArray[stateManager.gameDataRef.currentRow+1,stateManager.gameDataRef.currentColumn] = true;
			stateManager.gameDataRef.currentRow++;
		}else if (stateManager.gameDataRef.currentRow+1 <= stateManager.gameDataRef.totalRowsCount)
		{
						//word hits another letter
				Debug.Log ("another letter hits");
		// Landing on another letter always completes the tutorial in this branch; the drop sound
		// plays only when sound is enabled.
		if (GameStateManagr.managerInstance.gameDataRef.isSoundEnabled) {
		stateManager.au_dropMusic.Play ();
		}
				
				// Only letters tagged as pills or bombs play their first animation clip on
				// landing; any other tag just logs.
				if (stateManager.gameDataRef.lettersArray [stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn].letterGameObject.tag.Equals ("verticalPill") || 
					stateManager.gameDataRef.lettersArray [stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn].letterGameObject.tag.Equals ("horizontalPill") || 
					stateManager.gameDataRef.lettersArray [stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn].letterGameObject.tag.Equals ("bomb")){

					Debug.Log ("<><><><><><><><><><><><><><>bomb found<><><><><><><><><><><><><><>");
					tk2dSpriteAnimationClip[] clips = stateManager.gameDataRef.lettersArray [stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn].letterGameObject.GetComponent<tk2dSpriteAnimator> ().Library.clips;
					stateManager.gameDataRef.lettersArray [stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn].letterGameObject.GetComponent<tk2dSpriteAnimator> ().Play (clips [0]);

				}else{
					Debug.Log ("<><><><><><><><><><><><><><>bomb not found<><><><><><><><><><><><><><>");
				}
					// Clearing isVerticalDestruction and setting isTutorialCompleted makes the
					// next tutorialManagerState built with a previous state go straight to the end
					// screen.
					stateManager.gameDataRef.isVerticalDestruction = false;
					stateManager.gameDataRef.isTutorialCompleted = true;
					stateManager.SwitchState(new WordFindingState(stateManager));
		} else
		//the block reached the bottom border
				{
					Debug.Log ("bottom border hits");
		if (GameStateManagr.managerInstance.gameDataRef.isSoundEnabled) {
		stateManager.au_dropMusic.Play ();
		}
					if (stateManager.gameDataRef.lettersArray [stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn].letterGameObject.tag.Equals ("verticalPill") || 
						stateManager.gameDataRef.lettersArray [stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn].letterGameObject.tag.Equals ("horizontalPill") || 
						stateManager.gameDataRef.lettersArray [stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn].letterGameObject.tag.Equals ("bomb")){
					
						Debug.Log ("<><><><><><><><><><><><><><>bomb found<><><><><><><><><><><><><><>");
						tk2dSpriteAnimationClip[] clips = stateManager.gameDataRef.lettersArray [stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn].letterGameObject.GetComponent<tk2dSpriteAnimator> ().Library.clips;
						stateManager.gameDataRef.lettersArray [stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn].letterGameObject.GetComponent<tk2dSpriteAnimator> ().Play (clips [0]);
					
					}else{
						Debug.Log ("<><><><><><><><><><><><><><>bomb not found<><><><><><><><><><><><><><>");
					}
					// In phase one, a bottom landing sets isVerticalDestruction, which makes the
					// next tutorialManagerState built with a previous state start the well-done
					// phase. In phase two it completes the tutorial instead.
					if(!stateManager.gameDataRef.isPhaseTwo)
				stateManager.gameDataRef.isVerticalDestruction = true;
					else
					{
						stateManager.gameDataRef.isVerticalDestruction = false;
						stateManager.gameDataRef.isTutorialCompleted =true;
					}
					stateManager.SwitchState(new WordFindingState(stateManager));
				}
		// Schedules the next drop 1 second ahead by default, or 0.05 seconds ahead during the
		// swiped drop. This also runs after either SwitchState call above.
		if (!swipeVertical )
				animStartTime = Time.time + letterMovementTimeInterval;
			else
				animStartTime = Time.time + 0.05f;
	}
	
	/// <summary>
	/// Moves the letter one column right, in the sprite and in both grids. It does no bounds or
	/// occupancy check, so callers invoke it only when canMoveRight is true. The cell just vacated
	/// is free, which is why canMoveLeft becomes true.
	/// </summary>
	public void moveLetterRight()
	{

		Vector3 currentPosition = stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow,stateManager.gameDataRef.currentColumn].letterGameObject.transform.position;
		currentPosition.x = stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow,stateManager.gameDataRef.currentColumn].letterGameObject.transform.position.x + stateManager.gameDataRef.horizontalJumpDistance;				
		stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow,stateManager.gameDataRef.currentColumn].letterGameObject.transform.position = currentPosition;
		canMoveLeft = true;
		stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow,stateManager.gameDataRef.currentColumn+1] = stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow,stateManager.gameDataRef.currentColumn];
		stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow,stateManager.gameDataRef.currentColumn] = null;
		stateManager.gameDataRef.gridArray [stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn] = false;
		stateManager.gameDataRef.gridArray [stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn + 1] = true;
		stateManager.gameDataRef.currentColumn ++;
	}
	/// <summary>
	/// Mirror of moveLetterRight: one column left, with canMoveRight set because the cell just left
	/// is now empty.
	/// </summary>
	public void moveLetterLeft()
	{
		Vector3 currentPosition = stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow,stateManager.gameDataRef.currentColumn].letterGameObject.transform.position;
		currentPosition.x = stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow,stateManager.gameDataRef.currentColumn].letterGameObject.transform.position.x - stateManager.gameDataRef.horizontalJumpDistance;				
		stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow,stateManager.gameDataRef.currentColumn].letterGameObject.transform.position = currentPosition;
		canMoveRight = true;
		stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow,stateManager.gameDataRef.currentColumn-1] = stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow,stateManager.gameDataRef.currentColumn];
		stateManager.gameDataRef.lettersArray[stateManager.gameDataRef.currentRow,stateManager.gameDataRef.currentColumn] = null;

					stateManager.gameDataRef.gridArray [stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn] = false;
					stateManager.gameDataRef.gridArray [stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn - 1] = true;						
		stateManager.gameDataRef.currentColumn --;

	}
		
	/// <summary>
	/// Starts the automatic fall only when the previous state's ToString equals the
	/// InstantiateState type name, which object.ToString returns for that type unless overridden.
	/// The first drop comes letterMovementTimeInterval later.
	/// </summary>
	public void initiateNewState(IStateBase prevState)
	{
		if (prevState.ToString ().Equals ("Assets.scripts.States.InstantiateState")) {
						isLetterMoveable = true;
			animStartTime = Time.time + letterMovementTimeInterval;
		}
	}
	
	/// <summary>
	/// Recomputes canMoveLeft, canMoveRight and canMoveDown for the letter at currentRow and
	/// currentColumn. Two target cells switch the tutorial to the down-swipe step: row 2, column 1
	/// in phase one, and row 2, column 0 in phase two.
	/// </summary>
	private void resetMovementPermissions()
	{
		
		// Phase one target: sideways moves are locked, the left arrow is hidden and pushed back to
		// z 5, and the down arrow is brought forward to z -3. The early return stops the neighbour
		// checks below from re-enabling sideways moves.
		if (stateManager.gameDataRef.currentRow == 2 && stateManager.gameDataRef.currentColumn == 1 && !stateManager.gameDataRef.isPhaseTwo) {
						canMoveLeft = false;
						canMoveRight = false;
			Debug.Log("entering: "+stateManager.leftArrow.transform.position);
			stateManager.leftArrow.gameObject.SetActive(false);
			stateManager.leftArrow.transform.position = new Vector3 (stateManager.leftArrow.transform.position.x, stateManager.leftArrow.transform.position.y, 5);
			stateManager.downArrowUp.transform.position = new Vector3 (stateManager.downArrowUp.transform.position.x, stateManager.downArrowUp.transform.position.y, -3);
			stateManager.downArrowUp.gameObject.SetActive(true);
						stateManager.tutorialTextUp.text = "Swipe down to make the letter fall down";
						canMoveDown = true;
			Debug.Log("leaving: "+stateManager.leftArrow.transform.position);
			return;
		} else if (stateManager.gameDataRef.currentRow == 2 && stateManager.gameDataRef.currentColumn == 0 && stateManager.gameDataRef.isPhaseTwo) {
						canMoveLeft = false;
						canMoveRight = false;
			Debug.Log ("show leftArrow hiding");
			stateManager.leftArrow.transform.position = new Vector3 (stateManager.leftArrow.transform.position.x, stateManager.leftArrow.transform.position.y, 5);
						
			stateManager.downArrowUp.transform.position = new Vector3 (stateManager.downArrowUp.transform.position.x, stateManager.downArrowUp.transform.position.y, -3);
						stateManager.downArrowUp.gameObject.SetActive (true);
						stateManager.tutorialTextUp.text = "Swipe down to make the letter fall down";
						canMoveDown = true;
		}
	
		
		// totalColumnsCount is treated as the last column index: there is no right move from it,
		// and elsewhere a right move is allowed only if the cell to the right is free. The left
		// side is checked the same way against column 0.
		if (stateManager.gameDataRef.currentColumn == stateManager.gameDataRef.totalColumnsCount)
						canMoveRight = false;
		else if (stateManager.gameDataRef.currentColumn +1 <= stateManager.gameDataRef.totalColumnsCount) {
				if (stateManager.gameDataRef.gridArray [stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn + 1])
								canMoveRight = false;
						else
								canMoveRight = true;
		} else
						canMoveRight = true;
		
		if (stateManager.gameDataRef.currentColumn == 0)
						canMoveLeft = false;
		else if (stateManager.gameDataRef.currentColumn -1 >= 0) {
				if (stateManager.gameDataRef.gridArray [stateManager.gameDataRef.currentRow, stateManager.gameDataRef.currentColumn - 1])
								canMoveLeft = false;
						else
								canMoveLeft = true;
		} else
						canMoveLeft = true;
	}

	public void ShowIt ()
	{

	}
	
	public void checkHorizontalSwipe ()
	{
	
	}
	
	public void checkVerticalSwipe ()
	{
	
	}


	/// <summary>
	/// Intro bar: while showOverlay is set, the overlay slides down 0.2025 units per frame until y
	/// is at most 0.88. The message then appears and the bar stays for animTimeInterval plus 2
	/// seconds, 5 by default. After that the bar slides up 0.125 per frame until y reaches 3.24,
	/// and from then on reverseBottomBarAnim runs every frame.
	/// </summary>
	public void startBottomBarAnim (float time)
	{
		if (showOverlay) {
						if (stateManager.tutorialOverlay.transform.position.y > 0.88f)
								stateManager.tutorialOverlay.transform.Translate (new Vector3 (0, -0.2025f, 0));
						else {
								showOverlay = false;
								Debug.Log ("stateManager.tutorialMessage.active: " + stateManager.tutorialMessage.gameObject.activeSelf);
								stateManager.tutorialMessage.gameObject.SetActive (true);
								animStartTime = Time.time + animTimeInterval + 2f;
						}
				} else if (time >= animStartTime) {
						if (stateManager.tutorialOverlay.transform.position.y < 3.24f)
								stateManager.tutorialOverlay.transform.Translate (new Vector3 (0, 0.125f, 0));
						else
								reverseBottomBarAnim ();
				}
	}

	/// <summary>
	/// Hides the intro messages and slides the kid sprite right 0.05 units per frame. Once x
	/// reaches 3.75315, the intro ends and the InstantiateState instance becomes tutorialState,
	/// which manageTutorialAnims updates from then on.
	/// </summary>
	public void reverseBottomBarAnim ()
	{
		stateManager.tutorialMessage.gameObject.SetActive (false);
		stateManager.tutorialText.gameObject.SetActive (false);
		stateManager.downArrow.gameObject.SetActive (false);
		stateManager.tutorialMessage.scale = new Vector3 (0f, 0f, stateManager.tutorialMessage.scale.z);
		if (stateManager.kidSprite.transform.position.x < 3.75315f)
			stateManager.kidSprite.transform.position = new Vector3 (stateManager.kidSprite.transform.position.x + 0.05f, stateManager.kidSprite.transform.position.y, stateManager.kidSprite.transform.position.z);
		else {
			bottomBar = false;
			tutorialState = InstantiateState.getInstance (stateManager);
				
		}
	}
	
	/// <summary>
	/// Sideways swipe step: slides the hollow overlay in the same way as the intro bar, starts the
	/// popup, and waits while messagepopUpScript reports its animation running. Only after that is
	/// input read each frame. After the first sideways move, the overlay slides back up 0.125 per
	/// frame until y reaches 3.24.
	/// </summary>
	public void startSwipeHorizontalAnim (float time)
	{
		if (showOverlay) {
			if (stateManager.tutorialHollowOverlay.transform.position.y > 0.88f)
				stateManager.tutorialHollowOverlay.transform.Translate(new Vector3(0,-0.2025f,0));
			else
			{
				showOverlay = false;
				Debug.Log("stateManager.tutorialMessage.active: "+ stateManager.tutorialMessageUp.gameObject.activeSelf);
				stateManager.tutorialMessageUp.gameObject.GetComponent<messagepopUpScript>().isAnimationRunning = true;
				stateManager.tutorialMessageUp.gameObject.SetActive(true);
				animStartTime = Time.time + animTimeInterval;
				stateManager.tutorialMessageUp.gameObject.SetActive(true);
			}
				
		}else if(!stateManager.tutorialMessageUp.gameObject.GetComponent<messagepopUpScript>().isAnimationRunning)
		{
			checkIfInputReceived();
			if(isSwiped)
			{
				if(stateManager.tutorialHollowOverlay.transform.position.y < 3.24f)
					stateManager.tutorialHollowOverlay.transform.Translate(new Vector3(0,0.125f,0));
			}
		}
	}

	/// <summary>
	/// Drop loop after a down swipe; moveLetterDown spaces the steps 0.05 seconds apart while
	/// swipeVertical is set.
	/// </summary>
	public void startSwipeVerticalAnim ()
	{
		if (Time.time >= animStartTime)
			moveLetterDown ();
	}
	
	/// <summary>
	/// Well-done step: pushes the down arrow back to z 5 and shows the text, then slides the upper
	/// kid sprite right 0.05 per frame. At x 3.75315 it starts phase two: isPhaseTwo is set, the
	/// upper message is hidden and scaled to zero, and a new letter begins falling one interval
	/// later.
	/// </summary>
	public void startWelldoneAnim (float time)
	{
		stateManager.downArrowUp.transform.position = new Vector3(stateManager.downArrowUp.transform.position.x, stateManager.downArrowUp.transform.position.y,5);
		stateManager.tutorialTextUp.text = "Well done!";
		if (time >= animStartTime) {
			if (stateManager.kidSpriteUp.transform.position.x < 3.75315f)
				stateManager.kidSpriteUp.transform.position = new Vector3 (stateManager.kidSpriteUp.transform.position.x + 0.05f, stateManager.kidSpriteUp.transform.position.y, stateManager.kidSpriteUp.transform.position.z);
			else {
								stateManager.gameDataRef.isVerticalDestruction= false;
				stateManager.gameDataRef.isPhaseTwo = true;
								stateManager.tutorialTextUp.gameObject.SetActive (false);
								stateManager.tutorialMessageUp.gameObject.SetActive (false);
				stateManager.tutorialMessageUp.gameObject.GetComponent<messagepopUpScript>().isAnimationRunning = true;
								stateManager.tutorialMessageUp.scale = new Vector3 (0f, 0f, 0f);
								Debug.Log ("phase two");
								isLetterMoveable = true;
				welldone = false;
								animStartTime = Time.time + letterMovementTimeInterval;
						}
		}
	}
	
	/// <summary>
	/// Phase two step: keeps the instruction shown and reads input every frame. Left moves are
	/// accepted through the isPhaseTwo branches until resetMovementPermissions enables the down
	/// swipe at column 0.
	/// </summary>
	public void startSwipeLeftAnim ()
	{
		stateManager.tutorialTextUp.text = "swipe as the arrow says";
		stateManager.tutorialMessageUp.gameObject.SetActive (true);
		checkIfInputReceived ();
	}
	
	public void startSwipeDownAnim ()
	{

	}

	/// <summary>
	/// End screen: hides the upper message and slides the upper kid sprite right 0.05 per frame,
	/// then slides the good-to-go overlay down until y is at most 0.88 and sets goodToGo.
	/// </summary>
	public void startTutorialEndAnim (float time)
	{
		stateManager.downArrowUp.transform.position = new Vector3(stateManager.downArrowUp.transform.position.x, stateManager.downArrowUp.transform.position.y,5);
		stateManager.tutorialMessageUp.gameObject.SetActive (false);
		stateManager.tutorialMessageUp.gameObject.GetComponent<messagepopUpScript>().isAnimationRunning = true;
		stateManager.tutorialTextUp.gameObject.SetActive (false);
		stateManager.tutorialMessageUp.scale = new Vector3 (0f, 0f, stateManager.tutorialMessageUp.scale.z);
		if (stateManager.kidSpriteUp.transform.position.x < 3.75315f)
			stateManager.kidSpriteUp.transform.position = new Vector3 (stateManager.kidSpriteUp.transform.position.x + 0.05f, stateManager.kidSpriteUp.transform.position.y, stateManager.kidSpriteUp.transform.position.z);
		else {
				if (!goodToGo) {
					if (stateManager.goodToGoOverlay.transform.position.y > 0.88f)
						stateManager.goodToGoOverlay.transform.Translate (new Vector3 (0, -0.2025f, 0));
					else
						goodToGo = true;	
				}
		}
				
				// On the first frame with goodToGo, goodToGoInterval becomes 2 and the slide-out
				// is scheduled 2 seconds ahead. Later frames slide the overlay up 0.125 per frame
				// until y reaches 3.24; then the saved stats record IsTutorialShowed and
				// resetViews leaves the tutorial.
				if (goodToGo) {
					if (goodToGoInterval == 0) {
						goodToGoInterval = 2f;
						animStartTime = Time.time + goodToGoInterval;
					} else if (Time.time > animStartTime) {
						if (goodToGo) {
							if (stateManager.goodToGoOverlay.transform.position.y < 3.24f)
								stateManager.goodToGoOverlay.transform.Translate (new Vector3 (0, 0.125f, 0));
							else {
								Debug.Log ("main Tutorial Ended");
								stats = stateManager.statsManager.fetchGameStats ();
								stats.IsTutorialShowed = true;
								stateManager.statsManager.saveGameState (stats);
								resetViews (stateManager);
								return;
							}
						}
					}
				}
	}	
	/// <summary>
	/// Clears the four tutorial flags this class reads, parks the three overlays at y 3.44 using
	/// the main overlay's x, moves the down arrow back to z 5, and switches to GuidingState.
	/// </summary>
	public void resetViews(GameStateManagr stateManager_ref)
	{
		stateManager = stateManager_ref;
		Debug.Log ("reset Views and start GameEngine");
		stateManager.gameDataRef.isTutorialMode = false;
		stateManager.gameDataRef.isPhaseTwo = false;
		stateManager.gameDataRef.isVerticalDestruction = false;
		stateManager.gameDataRef.isTutorialCompleted = false;
		stateManager.tutorialOverlay.transform.position = new Vector3(stateManager.tutorialOverlay.transform.position.x,3.44f,stateManager.tutorialOverlay.transform.position.z);
		stateManager.tutorialHollowOverlay.transform.position =	new Vector3(stateManager.tutorialOverlay.transform.position.x,3.44f,stateManager.tutorialHollowOverlay.transform.position.z);
		stateManager.goodToGoOverlay.transform.position =	new Vector3(stateManager.tutorialOverlay.transform.position.x,3.44f,stateManager.goodToGoOverlay.transform.position.z);
		stateManager.downArrow.transform.position = new Vector3(0.9114327f,0.1261444f, 5);
		stateManager.SwitchState (new GuidingState (stateManager));
	}
}
}
